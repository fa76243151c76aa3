/*
 * Turns queued sync requests into tasks using a fixed set of workers. Start prepares the stored
 * requests, marks the processor running and launches SyncRequestProcessorWorkerTotal tasks. Each
 * task fetches requests one at a time, marks each as taken under a shared lock, and hands it to
 * its splitter to generate tasks. When every worker has ended, a continuation clears the running
 * flag and restarts the processor if a request is still waiting.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.QueueManager.RunTime
{
	public class SyncRequestProcessor : SyncProcessor
	{
		public event EventHandler<SyncRequestEventArgs> RequestBegin;

		public event EventHandler<SyncRequestEventArgs> RequestCompleted;

		public event EventHandler<SyncRequestEventArgs> TasksGenerated;

		public override void Start()
		{
			if (IsRunning)
				return;

			// Before Sync at Background GroupRequest Initialized and Executed. 

			SyncManager.Current.InitializeRequest();

			IsRunning = true;

			// Example: a worker total of 3 gives three unstarted tasks in slots 0 to 2; none of
			// them starts until the continuation below is attached.
			Task[] tasks = new Task[SyncManager.Current.SyncSetting.SyncRequestProcessorWorkerTotal];

			System.Threading.Tasks.Parallel.For(0,
												SyncManager.Current.SyncSetting.SyncRequestProcessorWorkerTotal,
												i =>
													{
														tasks[i] = new Task(ThreadWork);
													});

			Task.Factory.ContinueWhenAll(tasks, (task) =>
				{
					// As in the task processor: a request saved while the workers were ending
					// found the processor running and did not start it.
					var drained = IsRunning;
					IsRunning = false;
					// A request is fetched only if the workers ended while the flag was still set,
					// not after Stop. Fetching marks the request as taken, so it is undispatched
					// before Start fetches it again.
					var pending = drained ? GetNextRequest() : null;
					if (pending != null)
					{
						SyncManager.Current.SyncService.UnDispatchRequest(pending);
						Start();
					}
				});

			System.Threading.Tasks.Parallel.ForEach(tasks,
													task =>
													{
														task.Start();
													});
		}

		private void ThreadWork()
		{
			SyncRequest request = GetNextRequest();

			// Stop ends a worker after its current request, and a worker also ends when the
			// service has no request left.
			while (request != null && IsRunning)
			{
				ProcessRequest(request);
				if (IsRunning)
				{
					request = GetNextRequest();
				}
			}
		}

		private void ProcessRequest(SyncRequest request)
		{
			// The splitter is cached by request id, so the same instance comes back while the
			// request stays in the cache.
			var requestSplitter = QueueManagerUtilities.BuildRequest(request, true);

			if (requestSplitter == null)
				return;

			requestSplitter.RequestCompleted += (sender, e) =>
				{
					LoggerUtility.Log(SyncManager.Current.Logger, string.Format("Complete Request [Id:{0}] - {1}", requestSplitter.SyncRequest.Id, requestSplitter.GetDetails()));
					SyncManager.Current.Logger.PrintLog("Finished SyncRequest: " + requestSplitter.SyncRequest.Description);
					if (RequestCompleted != null)
					{
						this.TryCatch(() => RequestCompleted(sender, e));
					}
				};

			// Only requests that are still Queued generate tasks; for other requests the splitter
			// is still built and its completion handler attached.
			if (requestSplitter != null && request.Status == SyncRequestStatusType.Queued)
			{
				if (requestSplitter.UiResponse != null)
				{
					this.TryCatch(() => requestSplitter.UiResponse.OnRequestBegin(requestSplitter));
				}

				LoggerUtility.Log(SyncManager.Current.Logger, string.Format("Start Request [Id:{0}] - {1}", requestSplitter.SyncRequest.Id, requestSplitter.GetDetails()));

				if (RequestBegin != null)
				{
					this.TryCatch(() => RequestBegin(requestSplitter,
								   new SyncRequestEventArgs()
								   {
									   SyncRequest = requestSplitter.SyncRequest
								   }));
				}

				// Tasks are generated on this worker thread, after UiResponse and RequestBegin
				// have been notified.
				requestSplitter.GenerateTasks();
				SyncManager.Current.Logger.PrintLog(
				$"Start SyncRequest: {requestSplitter.SyncRequest.Description} (total = {requestSplitter.SyncRequest.TodoTotal})");

				if (TasksGenerated != null)
				{
					this.TryCatch(() => TasksGenerated(requestSplitter,
								   new SyncRequestEventArgs()
								   {
									   SyncRequest = requestSplitter.SyncRequest
								   }));
				}
			}
		}


		private SyncRequest GetNextRequest()
		{
			SyncRequest request = null;

			// The static lock shared by all processors keeps two workers from fetching the same
			// request before it is marked taken; the flag is written in its own transaction.
			lock (_syncRoot) // locking
			{
				request = SyncManager.Current.SyncService.GetNextRequest();
				if (request != null)
				{
					using (var trans = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
					{
						request.IsTaken = true;
						SyncManager.Current.SyncService.UpdateRequest(request, x => x.IsTaken);
						trans.Commit();
					}
				}
			}
			return request;
		}

		public override string GetDetails()
		{
			return string.Format("This is RequestProcessor");
		}
	}
}
