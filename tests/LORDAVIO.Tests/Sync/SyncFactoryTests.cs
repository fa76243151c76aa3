using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers.SyncRequests;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using Xunit;

namespace LORDAVIO.Tests.Sync
{
    /// <summary>
    /// The queue started as 011's MyApplication starts it: SyncManager.Startup with 010's SyncServiceFactory, which
    /// resolves one SyncService through Ioc (AndroidIOC's singleton). An in-memory store takes the place of 006's
    /// SQLite SyncRepository; transactions run on the shared "Database" set-up. The device is offline, so no task
    /// reaches the server.
    /// </summary>
    [Collection("Database")]
    public class SyncFactoryTests
    {
        class MemorySyncRepository : ISyncRepository
        {
            public readonly List<SyncRequest> Requests = new();
            public readonly List<SyncTask> Tasks = new();
            public void SaveRequest(SyncRequest r) { lock (this) if (r.Id == 0) { r.Id = Requests.Count + 1; Requests.Add(r); } }
            public SyncRequest GetRequest(int id) { lock (this) return Requests.FirstOrDefault(r => r.Id == id); }
            public SyncRequest GetNextRequest()
            {
                lock (this) return Requests.Where(r => r.Status == SyncRequestStatusType.WaitingForProcess && !r.IsTaken && r.FailedTimes < r.AuthorizedSyncTimes)
                    .OrderByDescending(r => r.RequestSourceType).ThenByDescending(r => r.Priority).FirstOrDefault();
            }
            public void SaveTask(SyncTask t) { lock (this) if (t.Id == 0) { t.Id = Tasks.Count + 1; Tasks.Add(t); } }
            public SyncTask GetTask(int id) { lock (this) return Tasks.FirstOrDefault(t => t.Id == id); }
            public IList<SyncTask> GetTasks(int requestId) { lock (this) return Tasks.Where(t => t.SyncRequestId == requestId).ToList(); }
            public SyncTask GetNextTask() { lock (this) return Tasks.Where(t => !t.IsTaken && t.FailedTimes < t.AuthorizedSyncTimes).OrderByDescending(t => t.Priority).FirstOrDefault(); }
            // The store holds the objects themselves, so an update has nothing left to write.
            public void UpdateRequest(SyncRequest request, params Expression<Func<SyncRequest, object>>[] updateValues) { }
            public void UpdateTask(SyncTask task, params Expression<Func<SyncTask, object>>[] updateValues) { }
            public void InitalRequest() { }
            public void InitalTask() { }
            public void MaintainRequestStatus() { }
            public void ClearTakenTaskIds() { }
            public void DeleteRequest(SyncRequest request) => throw new NotSupportedException();
            public void UnDispatchRequest(SyncRequest request) => throw new NotSupportedException();
            public IList<SyncRequest> GetRequests() => throw new NotSupportedException();
            public void DeleteTask(SyncTask task) => throw new NotSupportedException();
            public void UnDispatchTask(SyncTask task) => throw new NotSupportedException();
            public void AuthorizeRequestSyncTimes(int requestId, int times, int priority, Action updateCache) => throw new NotSupportedException();
            public bool IsRequestFinished(SyncRequest request) => throw new NotSupportedException();
            public bool IsExist(SyncRequest request) => throw new NotSupportedException();
            public bool IsExistByList(SyncRequest request) => throw new NotSupportedException();
            public IList<SyncRequest> GetFailedRequests() => throw new NotSupportedException();
            public IList<SyncTask> GetFailedTasks() => throw new NotSupportedException();
            public void DeleteOwnerlessTask(params int[] currentAcitvitePrjUsers) => throw new NotSupportedException();
            public void DeleteOwnerlessRequest(params int[] currentAcitvitePrjUsers) => throw new NotSupportedException();
            public bool IsExistUnFinishedTask() => throw new NotSupportedException();
            public SyncRequest GetSingleUnFinishedRequest() => throw new NotSupportedException();
            public IList<int> GetUserIdsByUnFinishTask() => throw new NotSupportedException();
            public void ResetFailedRequestsOrTastsToOriginal() => throw new NotSupportedException();
            public void StopRequest(SyncRequest request, bool includeSubRequest = true, int requestId = 0) => throw new NotSupportedException();
            public SyncRequest GetRequestByTypeAndObjId(string objType, int objId) => throw new NotSupportedException();
            public IList<SyncRequest> GetRequestByType(string objType) => throw new NotSupportedException();
        }

        class AppIoc : IIoc
        {
            public readonly ISyncService SyncService = new SyncService(Store);
            public T Resolve<T>() => (T)(typeof(T) == typeof(ISyncService) ? SyncService
                : typeof(T) == typeof(ISessionService) ? (object)new SessionService(null) // CXApplication's SessionManager
                : throw new NotImplementedException(typeof(T).Name));
            public void Release(object component) { }
        }

        class Offline : INetworkDetector
        {
            public event EventHandler<ReachabilityEventArgs> ReachabilityUpdated { add { } remove { } }
            public bool IsNetworkAvailable() => false;
            public bool TestIsOnline() => false;
        }

        class Log : ILogger
        {
            public void Write(string message) { }
            public void Error(string message, Exception e) { }
            public void PrintLog(string message, bool isError = false) { }
        }

        static readonly MemorySyncRepository Store = new();

        public SyncFactoryTests(LORDAVIO.Tests.Database.DatabaseFixture database)
        {
            var ioc = new AppIoc();
            CXApplication.StartUp(ApiClientType.Other, ioc, new WinsSingleProxyInitializer(), null, null, new ErrorRequest());
            Ioc.Set(ioc);
            SyncManager.Startup(new StartupOption
            {
                SyncServiceFactory = new SyncServiceFactory(),
                SyncSetting = new SyncSetting { SyncRequestProcessorWorkerTotal = 3, SyncTaskProcessorWorkerTotal = 3, TaskRedoTimes = 3, RequestRedoTimes = 3 },
                NetworkDetector = new Offline(),
                Logger = new Log(),
            });
        }

        [Fact]
        public void Comments_queued_through_SyncFactory_are_saved_as_a_request_and_split_into_tasks()
        {
            var documents = Enumerable.Range(1, 30).Select(i => new ItemSync { Id = i, Timestamp = 500 + i }).ToArray();

            SyncFactory.DownloadComments(null, documents);

            var request = Assert.Single(Store.Requests);
            Assert.Equal(typeof(DownloadCommentRequest).AssemblyQualifiedName, request.SplitterObjectType);
            Assert.Equal(30, request.SyncTaskObjectIds.Count);
            Assert.True(SpinWait.SpinUntil(() => request.Status == SyncRequestStatusType.TasksGenerated
                && !SyncManager.Current.RequestProcessor.IsRunning && !SyncManager.Current.TaskProcessor.IsRunning, 10000));

            var tasks = Store.GetTasks(request.Id);
            Assert.Equal(30, request.TodoTotal);
            Assert.All(tasks, t => Assert.Equal(typeof(DownloadCommentTask).AssemblyQualifiedName, t.ExecuterType));
            Assert.Equal(new[] { 5, 25 }, tasks.Select(t => t.SyncItems.Count).OrderBy(n => n));
            Assert.Equal(documents.Select(d => d.Id.ToString()), tasks.SelectMany(t => t.SyncItems).Select(i => i.ObjectId).OrderBy(long.Parse));
        }
    }
}
