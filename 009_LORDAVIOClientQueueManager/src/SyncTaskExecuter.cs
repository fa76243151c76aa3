/*
 * Base for a unit of sync work: a subclass implements DoSync, and Execute runs it and records the
 * result against the task and its request. A normal result adds the item count to the request's
 * DoneTotal and deletes the task; a safe failure marks the request done and deletes all its tasks;
 * a failure counts against the task's authorized attempts. Network errors retry by calling Execute
 * again until the attempts run out or the connection is lost, and a lost connection takes the
 * processors offline. Completion is serialized by one static lock across all executers, and the
 * request's completed event is raised once the service reports the request finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager.RunTime;

namespace LORDAVIO.Client.QueueManager
{
	public abstract class SyncTaskExecuter
	{
		public abstract string TaskName { get; }

		public abstract int TaskPriority { get; }

		public SyncRequestSplitter RequestSplitter { get; set; }

		public bool IsPositive { get; set; }

		public SyncTask SyncTask { get; set; }

		public SyncTask ParentSyncTask { get; set; }

		public SyncTaskExecuter Parent { get; set; }

		public IEnumerable<SyncItem> SyncItems { get; set; }

		public event EventHandler<SyncTaskEventArgs> TaskCompleted;

		public abstract SyncResultItem DoSync();

		public string GetDetails()
		{
			// Needs SyncItems to be set; ItemsCount, by contrast, treats null as zero.
			return string.Format("{0} ({1})", TaskName,
				string.Join(",", SyncItems.Select(t => t.ObjectId).ToArray()));
		}

		internal int ItemsCount
		{
			get { return SyncItems != null ? SyncItems.Count() : 0; }
		}

		public virtual void DoAfterTaskFinished(SyncResultItem syncResult)
		{

		}

		/// <summary>
		/// Static, so completions from every executer of every request run one at a time, which
		/// keeps DoneTotal updates and the finished check consistent.
		/// </summary>
		private static readonly object _CompletetaskLockObj = new object();

		internal void OnTaskCompleted(object sender, SyncTaskEventArgs e)
		{
			if (e.SyncResult.IsFailed)
			{
				RequestSplitter.SyncRequest.Status = SyncRequestStatusType.TaskErrorOccured;

				using (var trans = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
				{
					// Always Save Request before Task 
					SyncManager.Current.SyncService.SaveRequest(RequestSplitter.SyncRequest);

					SyncTask.IsTaken = false;
					// A task already at its limit is clamped to AuthorizedSyncTimes instead of
					// being incremented. Example: with 3 authorized, FailedTimes 2 becomes 3, and
					// 5 is set back to 3.
					if (QueueManagerUtilities.HasReachedMaxFailedTimes(SyncTask))
					{
						SyncTask.FailedTimes = SyncTask.AuthorizedSyncTimes;
					}
					else
					{
						SyncTask.FailedTimes += 1;
					}
					SyncManager.Current.SyncService.SaveTask(SyncTask);

					trans.Commit();
				}

			}
			else if (e.SyncResult.IsSafeFailed)
			{
				// Tasks whose name contains "Set Non-accessible" leave the done count unchanged.
				if (!TaskName.Contains("Set Non-accessible"))
					RequestSplitter.SyncRequest.DoneTotal = RequestSplitter.SyncRequest.TodoTotal;

				using (var trans = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
				{
					// Always Save Request before Task 
					SyncManager.Current.SyncService.SaveRequest(RequestSplitter.SyncRequest);

					// Deletes every stored task of the request in the same transaction as the
					// request save.
					var tasks = SyncManager.Current.SyncService.GetTasks(RequestSplitter.SyncRequest.Id);

					foreach (var item in tasks)
					{
						SyncManager.Current.SyncService.DeleteTask(item);
					}

					trans.Commit();
				}
			}
			else
			{

				// Example: with DoneTotal 40 and 10 items in this task, DoneTotal becomes 50
				// before the request is saved.
				if (!TaskName.Contains("Set Non-accessible"))
					RequestSplitter.SyncRequest.DoneTotal += ItemsCount;

				// Runs only for splitters that save timestamps on each positive task, and only
				// when this task is positive; the timestamp is saved before the transaction below.
				if (RequestSplitter.SaveTimestampType == SaveTimestampType.OnPositiveTaskCompleted && SyncTask.IsPositive)
				{
					RequestSplitter.SaveTimestamp(e.SyncResult);
				}

				using (var trans = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
				{
					// Always Save Request before Task 
					SyncManager.Current.SyncService.SaveRequest(RequestSplitter.SyncRequest);

					SyncTask.SyncRequest = RequestSplitter.SyncRequest;
					SyncManager.Current.SyncService.DeleteTask(SyncTask);
					trans.Commit();
				}
			}

			// Failed results skip the UI notification but still raise TaskCompleted.
			if (!e.SyncResult.IsFailed && RequestSplitter.UiResponse != null)
			{
				this.TryCatch(() => RequestSplitter.UiResponse.OnTaskCompleted(sender as SyncTaskExecuter));
			}

			if (TaskCompleted != null)
			{
				this.TryCatch(() => TaskCompleted.Invoke(sender, e));
			}


		}

		private void CompleteSyncTask(SyncResultItem syncResult)
		{
			try
			{
				var isLastTask2Complete=false;

				lock(_CompletetaskLockObj)
				{					
					OnTaskCompleted(this, new SyncTaskEventArgs()
					{
						SyncRequest = RequestSplitter.SyncRequest,
						SyncTask = SyncTask,
						SyncResult = syncResult
					});

				 	// Checked inside the same lock as the update, so no other completion can
				 	// change the request between the two steps.
				 	isLastTask2Complete = SyncManager.Current.SyncService.IsRequestFinished(RequestSplitter.SyncRequest);
				}

				if (isLastTask2Complete)
				{
					// The request's completed event is raised outside the lock, so its handlers do
					// not hold up other completions.
					RequestSplitter.OnRequestCompleted(RequestSplitter,
						new SyncRequestEventArgs()
						{
						SyncRequest = RequestSplitter.SyncRequest,
						SyncResult = syncResult
					 	});

				}

				
			}
			catch (Exception ex)
			{
				ErrorHandlerHelper.HandleOtherError(this,
					new OtherExceptionEventArgs()
					{
						Exception = ex,
						SyncTask = SyncTask,
						SyncRequest = RequestSplitter.SyncRequest,
						SyncResult = new SyncResultItem() { IsFailed = true }
					});
			}
		}

		internal void Execute()
		{
			try
			{
				SyncResultItem resultItem = DoSync();
				DoAfterTaskFinished(resultItem);

				CompleteSyncTask(resultItem);
			}
			catch (TimeoutException ex)
			{
				// Timeouts and most communication errors take the network path, which may retry.
				DealWithNetworkException(ex);
			}
			catch (CommunicationException ex)
			{
				var errMsg = ex.Message;
				// These two messages mark the API access as unusable; the task is neither retried
				// nor counted as failed here.
				if (errMsg.Contains("Password Expire") || errMsg.Contains("API not Enabled for this Project"))
				{
					SyncManager.Current.HandleApiCommunicationInvalidated(ex);
				}
				else
				{
					DealWithNetworkException(ex);
				}
			}
			catch (Exception ex)
			{
				string itemIdsStr = (SyncItems != null && SyncItems.Any()) ? string.Join(",", SyncItems.Select(x => x.ObjectId)) : "";
				SyncManager.Current.Logger.PrintLog($"SyncTask Execute exception:{ex.Message}, {RequestSplitter.GetDetails()}\r\n Object id:{RequestSplitter.SyncRequest.ObjectId}  ; items ids:{itemIdsStr}");

				ErrorHandlerHelper.HandleOtherError(this,
					new OtherExceptionEventArgs()
					{
						Exception = ex,
						SyncTask = SyncTask,
						SyncRequest = RequestSplitter.SyncRequest,
						SyncResult = new SyncResultItem() { IsFailed = true }
					});

				using (
					var trans =
						CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
				{
					// If error occurs, need to reset SyncTask to taken=false to prevent SyncTask never been executed in the future
					SyncTask.FailedTimes += 1;
					SyncManager.Current.SyncService.UnDispatchTask(SyncTask);
					trans.Commit();
				}

				// if we don't complete this task, it will lead to the Request null 
				if (SyncTask.HasReachedMaxFailedTimes())
				{
					// Only a task that has used all its attempts is completed as failed, which
					// lets its request still reach a finished state; otherwise the undispatched
					// task is left for a later attempt.
					CompleteSyncTask(new SyncResultItem() { FinshedItems = ItemsCount, IsFailed = true });
				}
			}
		}

		private void DealWithNetworkException(Exception ex)
		{
			ErrorHandlerHelper.HandleNetworkError(this,
				new NetworkExceptionEventArgs()
				{
					Exception = ex,
					SyncTask = SyncTask,
					SyncRequest = RequestSplitter.SyncRequest,
					SyncResult = new SyncResultItem() { IsFailed = true }
				});

			// Losing the network or failing the online test stops both processors through
			// SetOffline and leaves the task unchanged.
			if (!SyncManager.Current.NetworkDetector.IsNetworkAvailable() || !SyncManager.Current.NetworkDetector.TestIsOnline())
			{
				SyncConnectionManager.SetOffline();

				return;
			}
			else if (!SyncTask.HasReachedMaxFailedTimes())
			{
				using (
						var trans =
							CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
				{
					SyncTask.FailedTimes += 1;
					SyncManager.Current.SyncService.SaveTask(SyncTask);
					trans.Commit();
				}
				// Retries at once on the same thread. Each retry increments FailedTimes first, so
				// the recursion ends once the limit is reached. Example: with 3 authorized and
				// FailedTimes 0, up to three retries run before the task completes as failed.
				Execute();
			}
			else
			{
				CompleteSyncTask(new SyncResultItem() { FinshedItems = ItemsCount, IsFailed = true });
			}
		}
	}
}
