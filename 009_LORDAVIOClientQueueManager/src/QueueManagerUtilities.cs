/*
 * Turns stored sync requests and tasks into runnable objects by reflection. BuildRequest creates
 * the splitter type named on a request, fills it from the request, and caches it by request id
 * until RequestFinished removes it. BuildTask creates a task's executer and attaches the splitter
 * built for its request, which may come from that cache. All cache access here goes through
 * _syncRoot, which SyncManager also takes when it reads the cache. The extension methods compare
 * failure counts with authorized counts, and TryCatch runs an action with any exception sent to
 * the error handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using WhereExpression = System.Linq.Expressions.Expression<System.Func<LORDAVIO.Client.QueueManager.SyncTask, bool>>;

namespace LORDAVIO.Client.QueueManager
{
	public static class QueueManagerUtilities
	{
		internal static object _syncRoot = new object();

		/// <summary>
		/// Keyed by SyncRequest.Id; a cached value may be null when no splitter type could be
		/// created for that request.
		/// </summary>
		public static Dictionary<int, SyncRequestSplitter> RequestSplittersDictionary = new Dictionary<int, SyncRequestSplitter>();

		public static SyncRequestSplitter BuildRequest(SyncRequest request, bool isRequestSplitterCached = true)
		{
			// The lookup takes the lock that additions and removals take.
			lock (_syncRoot)
			{
				if (RequestSplittersDictionary.ContainsKey(request.Id))
				{
					return RequestSplittersDictionary[request.Id];
				}
			}

			// An empty splitter type name returns null before anything is cached, so a later call
			// with the same id tries again.
			if (string.IsNullOrEmpty(request.SplitterObjectType))
			{
				return null;
			}

			Sync.QueueManagers.UiResponseBase uiResponse = null;
			if (!string.IsNullOrEmpty(request.UiResponseObjectType))
			{
				Type respType = Type.GetType(request.UiResponseObjectType);
				if (respType != null)
				{
					uiResponse = Activator.CreateInstance(respType) as Sync.QueueManagers.UiResponseBase;
				}
			}

			SyncRequestSplitter result = null;

			// Type.GetType returns null for a name it cannot resolve, and the 'as' cast gives null
			// for a type not derived from SyncRequestSplitter; in either case result stays null.
			var type = Type.GetType(request.SplitterObjectType);
			if (type != null)
			{
				result = Activator.CreateInstance(type) as SyncRequestSplitter;
			}

			if (result != null)
			{
				result.UiResponse = uiResponse;
				result.SyncRequest = request;
				result.Description = request.Description;
				result.Priority = request.Priority;
				result.ObjectId = request.ObjectId;
				result.folderOffset = request.folderOffset;
				result.revOffset = request.revOffset;
				result.searchString = request.searchString;
			}


			lock (_syncRoot)
			{
				if (isRequestSplitterCached)
				{
					// A null result is cached as well. If another thread cached the same id first,
					// its splitter is the one shared.
					if (!RequestSplittersDictionary.TryAdd(request.Id, result)) result = RequestSplittersDictionary[request.Id];
				}
			}

			return result;
		}

		public static void RequestFinished(SyncRequest request)
		{
			lock (_syncRoot)
			{
				RequestSplittersDictionary.Remove(request.Id);
			}
		}

		public static SyncTaskExecuter BuildTask(SyncTask task)
		{
			if (string.IsNullOrEmpty(task.ExecuterType))
			{
				return null;
			}

			SyncTaskExecuter result = null;

			var type = Type.GetType(task.ExecuterType);
			if (type != null)
			{
				result = Activator.CreateInstance(type) as SyncTaskExecuter;
			}

			if (result == null) return result;

			// A request that is already being processed gets its splitter from the cache, so
			// executers of one request share one splitter and one SyncRequest object.
			result.RequestSplitter = BuildRequest(SyncManager.Current.SyncService.GetRequest(task.SyncRequestId));
			result.SyncTask = task;
			result.ParentSyncTask = SyncManager.Current.SyncService.GetTask(task.ParentSyncTaskId);
			result.SyncItems = task.SyncItems.ToArray();

			return result;
		}

		public static bool HasReachedMaxFailedTimes(this SyncTask task)
		{
			// Example: with AuthorizedSyncTimes 3, a FailedTimes of 3 or more counts as reached.
			return task.FailedTimes >= task.AuthorizedSyncTimes;
		}

		public static bool HasReachedMaxFailedTimes(this SyncRequest request)
		{
			return request.FailedTimes >= request.AuthorizedSyncTimes;
		}

		public static void TryCatch(this object source, Action action)
		{
			try
			{
				if (action != null)
				{
					action();
				}
			}
			catch (Exception ex)
			{
				// The handler call is wrapped too, so a failure while reporting never leaves
				// TryCatch.
				try
				{
					ErrorHandlerHelper.HandleOtherError(source, ex);
				}
				catch
				{
					//NOTE, if cannot log, nothing can do
				}
			}
		}
	}
}
