/*
 * Storage contract for sync requests and the tasks split from them. It covers saving, fetching,
 * deleting and status queries, plus bulk upkeep: resetting failed items, clearing taken task ids
 * and deleting items not owned by the given active users.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace LORDAVIO.Client.QueueManager
{
    public interface ISyncRepository
    {
        void SaveRequest(SyncRequest request);

        SyncRequest GetRequest(int id);

        SyncRequest GetNextRequest();

        void DeleteRequest(SyncRequest request);

        void UnDispatchRequest(SyncRequest request);

        IList<SyncRequest> GetRequests();

        void SaveTask(SyncTask task);

        SyncTask GetTask(int id);

        SyncTask GetNextTask();

        IList<SyncTask> GetTasks(int requestId);

        void DeleteTask(SyncTask task);

        void UnDispatchTask(SyncTask task);

        /// <summary>
        /// Unlike ISyncService, updateCache has no default value here, so every caller must pass an
        /// argument, even if it is null.
        /// </summary>
        void AuthorizeRequestSyncTimes(int requestId, int times, int priority, Action updateCache);

        bool IsRequestFinished(SyncRequest request);

        bool IsExist(SyncRequest request);

        bool IsExistByList(SyncRequest request);

        void InitalRequest();

        void InitalTask();

        void MaintainRequestStatus();

        IList<SyncRequest> GetFailedRequests();

        IList<SyncTask> GetFailedTasks();

        /// <summary>
        /// The params array lists the active owners, and a call with no arguments passes a
        /// zero-length array.
        /// </summary>
        void DeleteOwnerlessTask(params int[] currentAcitvitePrjUsers);

        void DeleteOwnerlessRequest(params int[] currentAcitvitePrjUsers);

        bool IsExistUnFinishedTask();

        SyncRequest GetSingleUnFinishedRequest();

        IList<int> GetUserIdsByUnFinishTask();

        void ResetFailedRequestsOrTastsToOriginal();

        /// <summary>
        /// Each expression picks one property to write, as ISyncService's UpdateTask(task, x =&gt;
        /// x.IsTaken) does when SyncTaskProcessor saves only the taken flag.
        /// </summary>
        void UpdateRequest(SyncRequest request,
            params Expression<Func<SyncRequest, object>>[] updateValues);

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
