/*
 * Runs the app's sync queue end to end against a local CXApi server fixture on the shared
 * database. Each test's constructor registers the app services, starts the queue, points the proxy
 * at the server URL and logs in. It then copies the chosen project's name and title onto the
 * session's user, makes that session current and sets the device online. Dispose sets the device
 * offline and waits up to 30 seconds for both processors to go idle. ChooseProject queues a full
 * sync and a project download, then polls until their data is stored. Because queued work runs on
 * the queue's own threads, tests poll the server or the database with SpinWait.
 */
using System.IO;
using System.Linq;
using System.Threading;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.Core.Project;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync;
using LORDAVIO.Stubs.CXApiServer;
using LORDAVIO.Tests.Database;
using Xunit;

namespace LORDAVIO.Tests.Server
{
    /// <summary>
    /// The sync queue (started as MyApplication starts it, on the shared database) against the stand-in: the proxy is
    /// pointed at it and the user logged in as LoginActivity does, and the device is online for the test.
    /// </summary>
    [Collection("Database")]
    public class ServerSyncTests : IClassFixture<CXApiServerFixture>, IDisposable
    {
        /// <summary>
        /// Project 1 is the one picked from the login's project list. Folder, form and attachment
        /// queries use 101 as the user id.
        /// </summary>
        const int ProjectId = 1, PrjUserId = 101;

        public ServerSyncTests(DatabaseFixture database, CXApiServerFixture server)
        {
            DatabaseFixture.UseAppServices();
            DatabaseFixture.StartQueue();
            // The proxy points at the fixture's URL before the login call, which is made through
            // the service client.
            CXApplication.ServiceManager.InitializeProxy(new WinsMutiRequestProxyInitializer(server.Url));
            var login = CXApplication.ServiceManager.serviceClient.LoginUserByEmailToProject("anna.field@site.example", Store.EncodePassword("Field#2026"), ApiClientType.AndroidMobile, false, "NORTHWHARF");
            // As MyApplication.ChangeProjectInfo, for the project chosen from the login's list.
            var project = login.Session.UserProjects.Single(x => x.ProjectId == ProjectId);
            // The chosen project's name and title are copied onto the session's user before that
            // session becomes current.
            login.Session.PrjUser.ProjectName = project.ProjectName;
            login.Session.PrjUser.ProjectTitle = project.ProjectTitle;
            CXApplication.Current.Session = login.Session;
            // Set last, once the session is current.
            DatabaseFixture.Network.Online = true;
        }

        public void Dispose()
        {
            DatabaseFixture.Network.Online = false;
            // The SpinUntil result is ignored, so after 30 seconds Dispose returns even if a
            // processor is still running.
            SpinWait.SpinUntil(() => !SyncManager.Current.RequestProcessor.IsRunning && !SyncManager.Current.TaskProcessor.IsRunning, 30000);
        }

        /// <summary>What MyApplication.ChangeProjectInfo queues once the project is chosen, online; waits for it to land.</summary>
        static void ChooseProject()
        {
            // Both calls queue work rather than running it. The poll below waits up to 60 seconds
            // for its results to appear in the database.
            FullSyncHelper.FullSync();
            SyncFactory.DownloadProject(null, ProjectId);
            // All three must hold in time: user 102 is stored, project 1 is stored, and user 101
            // sees exactly three simple form settings.
            Assert.True(SpinWait.SpinUntil(() => Ioc.Resolve<IPrjUserService>().GetPrjUser(102) != null && Ioc.Resolve<IProjectService>().GetProject(ProjectId) != null
                && Ioc.Resolve<IDocumentSettingService>().GetSimplePrjDocSettings(ProjectId, PrjUserId).Count == 3, 60000));
        }

        /// <summary>
        /// Each direct server call carries the current session, so it runs as the logged-in user.
        /// </summary>
        static RequestItem Request() => new RequestItem { Session = CXApplication.Current.Session };

        [Fact]
        public void ChoosingAProjectSyncsItsUsersFoldersAndFormsIntoTheDatabase()
        {
            ChooseProject();

            // These values come from the server's data for project 1: user 102's code, folder 73's
            // name and form 302's setting code.
            Assert.Equal("ACM-BSITE", Ioc.Resolve<IPrjUserService>().GetPrjUser(102).PrjUserCode);
            Assert.Equal("Site forms", Ioc.Resolve<IFolderService>().GetFolder(ProjectId, PrjUserId, 73).Name);
            Assert.Equal("RFI", Ioc.Resolve<IDocumentSettingService>().GetPrjDocSetting(302).DocumentSetting.Code);
        }

        [Fact]
        public void ADocumentSavedOnTheClientUploadsAndTheServerGivesItBack()
        {
            ChooseProject();
            // Records the ids already on the server for form 302, so the upload can be recognised
            // as the one id not among them.
            var before = CXApplication.ServiceManager.GetDocumentIds(Request(), 302).Select(x => x.Id).ToList();
            var setting = Ioc.Resolve<IDocumentSettingService>().GetPrjDocSetting(302);
            var manager = new DocumentManager();
            var document = manager.InitialiseNewDocument(setting);
            document.Title = "Door schedule for level 2?";
            document.PrjDocSetting = setting;
            // The new document takes the form's first status, set both as the object and as its
            // id.
            document.PrjDocSettingDocStatus = setting.PrjDocSettingDocStatusList.First();
            document.PrjDocSettingDocStatusId = document.PrjDocSettingDocStatus.Id;

            // The poll that follows waits for the upload, which the queue performs after this call
            // returns.
            manager.SaveDocument(document);

            ItemSync uploaded = null;
            Assert.True(SpinWait.SpinUntil(() => (uploaded = CXApplication.ServiceManager.GetDocumentIds(Request(), 302).FirstOrDefault(x => !before.Contains(x.Id))) != null, 30000));
            // Asks for updates of the new id with a known timestamp of 0 and expects exactly one
            // document back.
            var back = Assert.Single(CXApplication.ServiceManager.GetUpdatedDocuments(Request(), new Dictionary<long, long> { [uploaded.Id] = 0 }));
            Assert.Equal("Door schedule for level 2?", back.Title);
            // The test never sets the author code, so the value comes from the logged-in user.
            Assert.Equal("LDV-AFIELD", back.AuthorPrjUserCode);
        }

        [Fact]
        public void AnAttachmentGoesUpInChunksAndComesBackDownWhole()
        {
            ChooseProject();
            // 1,228,800 bytes is more than two of the 512,000-byte chunks used in the one-chunk
            // test, so the upload takes several parts.
            var photo = new byte[1200 * 1024];
            // The fixed seed makes the content the same on every run.
            new Random(6).NextBytes(photo);
            var files = CXApplication.Current.FileService;
            var attachments = Ioc.Resolve<IAttachmentService>();
            var document = new CxDocument { Id = 502 };

            // As the attachment tab keeps a new file, then DocumentManager saves and queues it.
            var path = files.SaveNewAttachment(PrjUserId, document.Id, "slab-crack.jpg", new MemoryStream(photo));
            new DocumentManager().SaveAnnotationAttachment(path, document);

            CxAttachment uploaded = null;
            // Polls the server for up to 30 seconds until document 502 lists an attachment with
            // this name.
            Assert.True(SpinWait.SpinUntil(() => (uploaded = CXApplication.ServiceManager.GetDocument(Request(), document.Id).Attachments.SingleOrDefault(x => x.Name == "slab-crack.jpg")) != null, 30000));
            // The client keeps the uploaded file under the server's id; without it, the download brings it back.
            CxAttachment local = null;
            // Waits until the local row is stored under the server's id, then deletes its file so
            // that only the download can restore it.
            Assert.True(SpinWait.SpinUntil(() => (local = attachments.GetAttachment(uploaded.Id)) != null, 30000));
            files.DeleteFile(files.GetAttachmentPath(PrjUserId, document.Id, local.Name, false));

            SyncFactory.DownloadAttachmentByID(null, uploaded.Id);

            // Waits for both processors to go idle, then compares the downloaded file byte for
            // byte with the original.
            Assert.True(SpinWait.SpinUntil(() => !SyncManager.Current.RequestProcessor.IsRunning && !SyncManager.Current.TaskProcessor.IsRunning, 30000));
            Assert.Equal(photo, files.GetAttachment(PrjUserId, document.Id, local.Name, false));
        }

        [Fact]
        public void AnAnnotationDownloadKeepsAMarkupNotYetSent()
        {
            // The server holds a markup on revision 911; one drawn on the device is not sent yet.
            var rectangle = new List<PointF> { new PointF { x = 2, y = 2 }, new PointF { x = 4, y = 4 } };
            // Puts a rectangle directly on the server for revision 911.
            CXApplication.ServiceManager.AddAnnotationOnRevision(Request(), 911, new List<CxAnnotation> { new CxAnnotation { Type = AnnotationType.RECTANGLE, Points = rectangle, ContainerSize = new SizeF { height = 12, width = 16 } } });
            // Stores a matching rectangle locally, marked as created on the device, without
            // sending it.
            new DocumentManager().SaveAnnotation(new List<CxAnnotation> { new CxAnnotation { RevisionId = 911, Type = AnnotationType.RECTANGLE, Points = rectangle, CreatedType = AnnotationCreatedType.Mobile } });

            // As the drawing screen asks for its revision's annotations when it opens.
            SyncFactory.DownloadAnnotationByRevIds(null, new[] { new ItemSync { Id = 911 } });

            var annotations = Ioc.Resolve<IUserfieldService>();
            // Downloaded annotations have positive ids. Once one is stored, the unsent local one
            // with a negative id must still be present.
            Assert.True(SpinWait.SpinUntil(() => annotations.GetAnnotations(911).Any(x => x.Id > 0), 30000));
            Assert.Contains(annotations.GetAnnotations(911), x => x.Id < 0);
        }
    }
}
