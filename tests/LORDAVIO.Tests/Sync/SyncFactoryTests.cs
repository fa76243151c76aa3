/*
 * Tests the queue's request splitting, download file naming, a single-chunk attachment download
 * and concurrent timestamp saves. The device is offline, so queued tasks do not reach the server.
 * The constructor registers the app services, sets a session for user 9 on project 5, and then
 * starts the queue. Only the attachment test starts a server, and it disposes that server in a
 * finally block.
 */
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers.SyncRequests;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.Sync.SyncHelpers;
using Xunit;

namespace LORDAVIO.Tests.Sync
{
    /// <summary>
    /// The queue started as 011's MyApplication starts it (the shared set-up's StartQueue), over 006's SQLite sync
    /// store; the device is offline, so no task reaches the server.
    /// </summary>
    [Collection("Database")]
    public class SyncFactoryTests
    {
        public SyncFactoryTests(LORDAVIO.Tests.Database.DatabaseFixture database)
        {
            LORDAVIO.Tests.Database.DatabaseFixture.UseAppServices();
            CXApplication.Current.Session = new CxSession { ProjectId = 5, PrjUserId = 9, PrjUser = new PrjUser { Id = 9, PrjUserCode = "QA-9" } };
            LORDAVIO.Tests.Database.DatabaseFixture.StartQueue();
        }

        [Fact]
        public void Comments_queued_through_SyncFactory_are_saved_as_a_request_and_split_into_tasks()
        {
            // Thirty documents with ids 1 to 30 and timestamps 501 to 530.
            var documents = Enumerable.Range(1, 30).Select(i => new ItemSync { Id = i, Timestamp = 500 + i }).ToArray();
            var store = Ioc.Resolve<ISyncService>();

            SyncFactory.DownloadComments(null, documents);

            SyncRequest request = null;
            // Waits up to 10 seconds for the single comment-download request to reach
            // TasksGenerated with both processors idle.
            Assert.True(SpinWait.SpinUntil(() => (request = store.GetRequests().SingleOrDefault(r => r.SplitterObjectType == typeof(DownloadCommentRequest).AssemblyQualifiedName)) != null
                && request.Status == SyncRequestStatusType.TasksGenerated && !SyncManager.Current.RequestProcessor.IsRunning && !SyncManager.Current.TaskProcessor.IsRunning, 10000));

            var tasks = store.GetTasks(request.Id);
            Assert.Equal(30, request.TodoTotal);
            Assert.All(tasks, t => Assert.Equal(typeof(DownloadCommentTask).AssemblyQualifiedName, t.ExecuterType));
            // The 30 items split into tasks of 25 and 5, compared in ascending size.
            Assert.Equal(new[] { 5, 25 }, tasks.Select(t => t.SyncItems.Count).OrderBy(n => n));
            // Every document id appears in exactly one task. ObjectId is a string, so ordering by
            // long.Parse puts "10" after "9".
            Assert.Equal(documents.Select(d => d.Id.ToString()), tasks.SelectMany(t => t.SyncItems).Select(i => i.ObjectId).OrderBy(long.Parse));
        }

        [Fact]
        public void A_file_whose_first_name_is_taken_keeps_its_dotted_name_with_a_numbered_suffix()
        {
            var root = Path.Combine(LORDAVIO.Tests.Database.TestSqliteManager.Folder, "names");
            Directory.CreateDirectory(root);
            // Takes the id-suffixed name "plan.rev2_7.pdf", so the helper must choose another.
            File.WriteAllText(Path.Combine(root, "plan.rev2_7.pdf"), "already downloaded");
            var response = new FileResponse { FileInfo = new CxFileInfo { Id = 7, Name = "plan.rev2.pdf" } };

            var path = FileDownloadHelper.GetFileFullPath(root, response, false);

            // The expected name puts _1 before the id: "plan.rev2" plus "_1_7" plus ".pdf",
            // keeping the dot inside the base name.
            Assert.Equal(Path.Combine(root, "plan.rev2_1_7.pdf"), path);
        }

        [Fact]
        public async Task An_attachment_of_exactly_one_chunk_downloads_and_the_download_ends()
        {
            // Created here and disposed in finally, so the server is shut down even when an
            // assertion fails.
            var server = new LORDAVIO.Tests.Server.CXApiServerFixture();
            await server.InitializeAsync();
            try
            {
                var (client, request) = server.StandIn();
                var documentId = client.GetDocumentIds(request, 302).First().Id;
                // A single part of 512,000 bytes, with PartNumber and TolatParts both set to 1.
                var id = client.SaveAttachment(request, new AttachmentInfo { DocumentId = documentId, FileName = "survey.bin", PartNumber = 1, TolatParts = 1, Content = new byte[512000] }, false);
                // Points the proxy at the server only after the direct calls, for the helper's
                // download.
                CXApplication.ServiceManager.InitializeProxy(new WinsMutiRequestProxyInitializer(server.Url));
                var attachment = new CxAttachment { Id = id, DocumentId = documentId, Name = "survey.bin" };

                // Runs on another task, so Wait(30000) can fail the test instead of hanging if the
                // download never ends.
                var download = Task.Run(() => new AttachmentSyncHelper(request).InternalDownloadAttachment(attachment, false, false));

                Assert.True(download.Wait(30000));
                Assert.True(download.Result);
            }
            finally
            {
                await server.DisposeAsync();
            }
        }

        /// <summary>Two requests saving their own timestamps of one user at once: neither writes back the other's old value.</summary>
        [Fact]
        public void Timestamps_saved_by_two_requests_at_once_each_keep_their_value()
        {
            var stamps = Ioc.Resolve<LORDAVIO.Client.Core.TimeStamp.ITimeStampService>();
            // Builds the request for SyncNotificationRequest and casts it; the cast throws if the
            // built splitter is of another type.
            var splitter = (UserTimestampSyncRequestSplitter)QueueManagerUtilities.BuildRequest(new SyncRequest { PrjUserId = 9, SplitterObjectType = typeof(SyncNotificationRequest).AssemblyQualifiedName }, false);
            int lost = 0;
            // Two threads each write a different property of user 9's timestamps, 298 values each,
            // from 2 to 299.
            Parallel.ForEach(new[] { "LatestNotification", "PrjUser" }, name =>
            {
                var property = typeof(LORDAVIO.Client.Connector.ClientObjects.UserTimestamp).GetProperty(name);
                for (long value = 2; value < 300; value++)
                {
                    splitter.SaveTimestamp(name, TimestampDirectionType.Up, value);
                    // Reads back the property just saved. Any other value counts as lost, such as
                    // an older copy written back by the other thread.
                    if ((long)property.GetValue(stamps.GetTimeStamp(9)) != value)
                        Interlocked.Increment(ref lost);
                }
            });
            Assert.Equal(0, lost);
        }
    }
}
