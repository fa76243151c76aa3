/*
 * Keeps a process-wide map from sync request id to the object that asked for the request, so other
 * code can look that object up with GetUiObjectByRequestId. Request<T> builds a SyncRequest,
 * stamps it with its splitter's timestamp and saves it through SyncManager, then records the
 * source under the saved request's id. RequestFinished removes the entry, either by the request
 * itself or by the registered object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync.QueueManagers;

namespace LORDAVIO.Client.Sync
{
	public static class RequestHelper
	{
		/// <summary>
		/// Holds one object per request id, but the same object may be registered under several
		/// ids.
		/// </summary>
		private static Dictionary<int, object> _requestIdUiObjectDictionary = new Dictionary<int, object>();

		private static readonly object _syncRoot = new object();

		/// <summary>
		/// A SyncRequest removes its own id entry, and nothing happens if that id was never
		/// registered. Any other object removes the first entry whose value is that same reference.
		/// </summary>
		public static void RequestFinished(this object source)
		{
			if (source is SyncRequest)
			{
				SyncRequest syncRequest = source as SyncRequest;
				if (_requestIdUiObjectDictionary.ContainsKey(syncRequest.Id))
				{
					lock (_syncRoot)
					{
						_requestIdUiObjectDictionary.Remove(syncRequest.Id);
					}
					return;
				}
			}
			else if (_requestIdUiObjectDictionary.ContainsValue(source))
			{
				lock (_syncRoot)
				{
					// First picks the earliest matching pair, so an object registered for two
					// requests loses only one entry per call.
					_requestIdUiObjectDictionary.Remove(_requestIdUiObjectDictionary.First((KeyValuePair<int, object> t) => t.Value == source).Key);
				}
			}
		}

		/// <summary>
		/// Returns null for an id that was never registered or has already been removed by
		/// RequestFinished.
		/// </summary>
		public static object GetUiObjectByRequestId(int requestId)
		{
			if (_requestIdUiObjectDictionary.ContainsKey(requestId))
			{
				return _requestIdUiObjectDictionary[requestId];
			}
			return null;
		}

		/// <summary>
		/// A prjUserId of 0 falls back to the current session's user, or stays 0 when there is no
		/// session. An authorizedSyncTimes of 0 falls back to the configured RequestRedoTimes.
		/// </summary>
		public static void Request<T>(int prjUserId, object source, string requestDescription = null, Type uiResponseType = null, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Sync, int priority = 5, string timestampProperty = null, Action<SyncRequest> beforeSave = null, ISyncRequestComparable syncRequestComparable = null, int authorizedSyncTimes = 0) where T : SyncRequestSplitter
		{
			if (uiResponseType != null && !uiResponseType.IsSubclassOf(typeof(UiResponseBase)))
			{
				throw new Exception("uiResponseType is not UiResponseBase");
			}
			if (prjUserId == 0)
			{
				prjUserId = ((CXApplication.Current.Session != null) ? CXApplication.Current.Session.PrjUserId : 0);
			}
			SyncRequest syncRequest = new SyncRequest
			{
				PrjUserId = prjUserId,
				RequestSourceType = syncRequestSourceType,
				UiResponseObjectType = ((uiResponseType == null) ? null : uiResponseType.AssemblyQualifiedName),
				Description = requestDescription,
				Priority = priority,
				Status = SyncRequestStatusType.Created,
				RequestDate = DateTime.Now,
				SplitterObjectType = typeof(T).AssemblyQualifiedName,
				AuthorizedSyncTimes = ((authorizedSyncTimes == 0) ? SyncManager.Current.SyncSetting.RequestRedoTimes : authorizedSyncTimes)
			};
			if (beforeSave != null)
			{
				// Runs before the splitter is built, so any changes the caller makes here are
				// reflected in the timestamp and in what is saved.
				beforeSave(syncRequest);
			}
			// The splitter is built without caching and is used here only to compute the request
			// timestamp.
			global::LORDAVIO.Client.QueueManager.SyncRequestSplitter syncRequestSplitter = QueueManagerUtilities.BuildRequest(syncRequest, isRequestSplitterCached: false);
			syncRequest.RequestTimestamp = syncRequestSplitter.GetTimeStamp();
			// The id used to register the source is read after this save.
			bool flag = SyncManager.Current.SaveRequest(syncRequest, syncRequestComparable);
			if (source != null)
			{
				// Registering an id that is already present replaces its object instead of calling
				// Add, which would throw on a duplicate key.
				if (_requestIdUiObjectDictionary.ContainsKey(syncRequest.Id))
				{
					_requestIdUiObjectDictionary[syncRequest.Id] = source;
					return;
				}
				lock (_syncRoot)
				{
					_requestIdUiObjectDictionary.Add(syncRequest.Id, source);
				}
			}
		}
	}
}
