/*
 * Service contract for requests and tasks. It repeats ISyncRepository's members and adds
 * DeleteRequestWithTask and DeleteRequestCompletedWithError. SyncTaskProcessor reaches it through
 * SyncManager.Current.SyncService to fetch, claim and hand back tasks, and ISyncServiceFactory
 * creates instances of it.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace LORDAVIO.Client.QueueManager
{
    public interface ISyncService
    {
        void SaveRequest(SyncRequest request);

        SyncRequest GetRequest(int id);

        IList<SyncRequest> GetRequests();

        SyncRequest GetNextRequest();

        void DeleteRequest(SyncRequest request);

        void UnDispatchRequest(SyncRequest request);

        bool IsRequestFinished(SyncRequest request);

        bool IsExist(SyncRequest request);

        bool IsExistByList(SyncRequest request);

        void SaveTask(SyncTask task);

        SyncTask GetTask(int id);

        IList<SyncTask> GetTasks(int requestId);

        /// <summary>
        /// SyncTaskProcessor treats a null result as an empty queue, and it marks each returned
        /// task taken at once through UpdateTask.
        /// </summary>
        SyncTask GetNextTask();

        void DeleteTask(SyncTask task);

        /// <summary>
        /// SyncTaskProcessor uses this to hand back a task it has claimed but will not run before
        /// it restarts.
        /// </summary>
        void UnDispatchTask(SyncTask task);

        /// <summary>
        /// updateCache may be left out here, and null is passed, whereas ISyncRepository requires
        /// the argument.
        /// </summary>
        void AuthorizeRequestSyncTimes(int requestId, int times, int priority, Action updateCache = null);

        void InitalRequest();

        void InitalTask();

        void MaintainRequestStatus();

        IList<SyncRequest> GetFailedRequests();

        IList<SyncTask> GetFailedTasks();

        void DeleteRequestWithTask(SyncRequest request);

        void DeleteRequestCompletedWithError(SyncRequest request);

        void DeleteOwnerlessTask(params int[] currentAcitvitePrjUsers);

        void DeleteOwnerlessRequest(params int[] currentAcitvitePrjUsers);

        bool IsExistUnFinishedTask();

        SyncRequest GetSingleUnFinishedRequest();

        IList<int> GetUserIdsByUnFinishTask();

        void ResetFailedRequestsOrTastsToOriginal();

        void UpdateRequest(SyncRequest request,
            params Expression<Func<SyncRequest, object>>[] updateValues);

        /// <summary>
        /// Each expression names one property to persist, as in x =&gt; x.IsTaken.
        /// </summary>
        void UpdateTask(SyncTask task,
            params Expression<Func<SyncTask, object>>[] updateValues);

        void ClearTakenTaskIds();

        void StopRequest(SyncRequest request, bool includeSubRequest = true, int requestId = 0);

        /// <summary>
        /// Gets the request.
        /// </summary>
        /// <param name="objType">Type of the object.</param>
        /// <param name="objId">The object id.</param>
        /// <returns></returns>
        SyncRequest GetRequestByTypeAndObjId(string objType, int objId);

        /// <summary>
        /// Gets the requests.
        /// </summary>
        /// <param name="objType">Type of the object.</param>
        /// <returns></returns>
        IList<SyncRequest> GetRequestByType(string objType);
    }
}
