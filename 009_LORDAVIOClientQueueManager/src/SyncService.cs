/*
 * Implements ISyncService by handing each call straight to the injected ISyncRepository. Only
 * DeleteRequestWithTask and DeleteRequestCompletedWithError add logic of their own, and that logic
 * is built from other repository calls.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions; 

namespace LORDAVIO.Client.QueueManager
{
    public class SyncService: ISyncService
    {
        /// <summary>
        /// Every operation ends up on this repository; the constructor stores it without a null
        /// check, so a null repository fails on first use.
        /// </summary>
        private readonly ISyncRepository _repository;

        public SyncService(ISyncRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// SyncRequestSplitter calls this for each status change of a request, inside a transaction
        /// that the caller opens.
        /// </summary>
        public void SaveRequest(SyncRequest request)
        {
            _repository.SaveRequest(request);
        }

        public IList<SyncRequest> GetRequests()
        {
            return _repository.GetRequests();
        }

        public SyncRequest GetRequest(int id)
        {
            return _repository.GetRequest(id);
        }

        public SyncRequest GetNextRequest()
        {
            return _repository.GetNextRequest();
        }

        /// <summary>
        /// SyncRequestSplitter calls this on success outside PDFBackup mode; unlike
        /// DeleteRequestWithTask, this method does not delete tasks itself.
        /// </summary>
        public void DeleteRequest(SyncRequest request)
        {
            _repository.DeleteRequest(request);
        }

		/// <summary>
		/// SyncRequestSplitter calls this after an unexpected error in GenerateTasks, having
		/// already raised FailedTimes on the object it passes in.
		/// </summary>
		public void UnDispatchRequest(SyncRequest request)
		{
			_repository.UnDispatchRequest(request);
		}

        /// <summary>
        /// GenerateTasks calls this once per generated task, in the same transaction as the request
        /// save.
        /// </summary>
        public void SaveTask(SyncTask task)
        {
            _repository.SaveTask(task);
        }

        public SyncTask GetTask(int id)
        {
            return _repository.GetTask(id);
        }

        /// <summary>
        /// SyncRequestSplitter counts the items of the tasks returned here to work out DoneTotal
        /// for a request that had task errors.
        /// </summary>
        public IList<SyncTask> GetTasks(int requestId)
        {
            return _repository.GetTasks(requestId);
        }

        public SyncTask GetNextTask()
        {
            return _repository.GetNextTask();
        }

        public void ClearTakenTaskIds()
        {
            _repository.ClearTakenTaskIds();
        }

        public void DeleteTask(SyncTask task)
        {
            _repository.DeleteTask(task);
        }

		public void UnDispatchTask(SyncTask task)
		{
			_repository.UnDispatchTask(task);
		}

		[Obsolete]
		public void AuthorizeRequestSyncTimes(int requestId, int times, int priority, Action updateCache)
		{
			// The updateCache callback is passed to the repository unchanged.
			_repository.AuthorizeRequestSyncTimes(requestId, times, priority, updateCache);
		}

		public bool IsRequestFinished(SyncRequest request)
        {
            return _repository.IsRequestFinished(request);
        }

        /// <summary>
        /// SyncRequestComparable answers through this method.
        /// </summary>
        public bool IsExist(SyncRequest request)
        {
            return _repository.IsExist(request);
        }

        public bool IsExistByList(SyncRequest request)
        {
            return _repository.IsExistByList(request);
        }

        public void InitalRequest()
        {
            _repository.InitalRequest();
        }

        public void InitalTask()
        {
            _repository.InitalTask();
        }

        public void MaintainRequestStatus()
        {
            _repository.MaintainRequestStatus();
        }

        public IList<SyncRequest> GetFailedRequests()
        {
            return _repository.GetFailedRequests();
        }

        public IList<SyncTask> GetFailedTasks()
        {
            return _repository.GetFailedTasks();
        }

        /// <summary>
        /// Deletes each task of the request before the request itself, with no transaction opened
        /// here. If an exception occurs part way, the deletions already made stay unless a
        /// transaction opened by the caller is rolled back.
        /// </summary>
        public void DeleteRequestWithTask(SyncRequest request)
        {
            var tasks = _repository.GetTasks(request.Id);
            foreach (var t in tasks) {
                _repository.DeleteTask(t);
            }
            _repository.DeleteRequest(request);
        }

        /// <summary>
        /// Does nothing for null or for any status other than CompletedWithError, which is the
        /// status OnRequestCompleted gives to requests that had task errors.
        /// </summary>
        public void DeleteRequestCompletedWithError(SyncRequest request)
        {
            if(request != null && request.Status == SyncRequestStatusType.CompletedWithError) {
                DeleteRequestWithTask(request);
            }
        }

        /// <summary>
        /// params lets callers pass any number of active user ids, including none, which reaches
        /// the repository as an empty array.
        /// </summary>
        public void DeleteOwnerlessTask(params int[] currentAcitvitePrjUsers)
        {
            _repository.DeleteOwnerlessTask(currentAcitvitePrjUsers);
        }

        public void DeleteOwnerlessRequest(params int[] currentAcitvitePrjUsers)
        {
            _repository.DeleteOwnerlessRequest(currentAcitvitePrjUsers);
        }
        
        public bool IsExistUnFinishedTask()
        {
            return _repository.IsExistUnFinishedTask();
        }

        public SyncRequest GetSingleUnFinishedRequest()
        {
            return _repository.GetSingleUnFinishedRequest();
        }

        public IList<int> GetUserIdsByUnFinishTask()
        {
            return _repository.GetUserIdsByUnFinishTask();
        }

        public void ResetFailedRequestsOrTastsToOriginal()
        {
            _repository.ResetFailedRequestsOrTastsToOriginal();
        }

		/// <summary>
		/// Each expression selects a property of the request, for example r =&gt; r.Status, and the
		/// whole array is passed on unchanged.
		/// </summary>
		public void UpdateRequest(SyncRequest request, params Expression<Func<SyncRequest, object>>[] updateValues)
		{
			_repository.UpdateRequest(request, updateValues);
		}

		public void UpdateTask(SyncTask task, params Expression<Func<SyncTask, object>>[] updateValues)
		{
			_repository.UpdateTask(task, updateValues);
		}

		/// <summary>
		/// The defaults are includeSubRequest true and requestId 0; both values are passed through
		/// as given.
		/// </summary>
		public void StopRequest(SyncRequest request, bool includeSubRequest = true, int requestId = 0)
		{
			_repository.StopRequest(request, includeSubRequest, requestId);
		}

		public SyncRequest GetRequestByTypeAndObjId(string objType, int objId)
		{
			return _repository.GetRequestByTypeAndObjId(objType, objId);
		}

		public IList<SyncRequest> GetRequestByType(string objType)
		{
			return _repository.GetRequestByType(objType);
		}
	}
}
