/*
 * Runs queued sync tasks on a configured number of parallel workers, and each worker pulls tasks
 * until the queue is empty or the processor stops. Workers get work only through GetNextTask,
 * which fetches a task under _syncRoot and marks it taken in a transaction. For each task,
 * ProcessTask raises the begin and completion notifications and executes it, or stops the
 * processor when the network is down. Once all workers end, a continuation clears IsRunning, runs
 * the unsynced-task check, and restarts if a task arrived after the queue drained.
 */
using System;
using System.Threading.Tasks;

namespace LORDAVIO.Client.QueueManager.RunTime
{
    public class SyncTaskProcessor : SyncProcessor
    {
        public event EventHandler<SyncTaskEventArgs> TaskBegin;
        public event EventHandler<SyncTaskEventArgs> TaskCompleted;

        public override void Start()
        {
            // A second Start while workers are active does nothing, so only one set of workers
            // runs at a time.
            if (IsRunning)
                return;
            SyncManager.Current.InitializeTask();
            IsRunning = true;
            var tasks = new Task[SyncManager.Current.SyncSetting.SyncTaskProcessorWorkerTotal];
            Parallel.For(0, SyncManager.Current.SyncSetting.SyncTaskProcessorWorkerTotal,
                i =>
                {
                    tasks[i] = new Task(ThreadWork);
                });
            Parallel.ForEach(tasks,
                task =>
                {
                    task.Start();
                });
            Task.Factory.ContinueWhenAll(tasks,
                _ =>
                {
                    // Workers that ended with IsRunning still set found the queue empty; a task
                    // saved since then saw the processor running and did not start it.
                    var drained = IsRunning;
                    // IsRunning is cleared before the re-fetch so that the Start call below is not
                    // turned away by the IsRunning guard.
                    IsRunning = false;
                    QueueManagerUtilities.TryCatch(this, () =>
                    {
                        if (SyncManager.Current.UnsynedTaskChecker != null)
                            SyncManager.Current.UnsynedTaskChecker.DoCheck();
                    });
                    // GetNextTask marks the task taken, so it is handed back with UnDispatchTask
                    // before Start lets a worker fetch it again. After a stop, drained is false
                    // and no restart happens.
                    var pending = drained ? GetNextTask() : null;
                    if (pending != null)
                    {
                        SyncManager.Current.SyncService.UnDispatchTask(pending);
                        Start();
                    }
                });
        }

        private void ThreadWork()
        {
            var task = GetNextTask();
            // Each worker exits when GetNextTask returns null or when IsRunning has been cleared.
            while (task != null && IsRunning)
            {
                ProcessTask(task);
                // Skipping the fetch after a stop avoids marking another task taken that this
                // worker would never run.
                if (IsRunning)
                    task = GetNextTask();
            }
        }
        private void ProcessTask(SyncTask task)
        {
            var syncTaskExecuter = QueueManagerUtilities.BuildTask(task);
            // Without a network the processor stops, and this task, already marked taken, is not
            // executed.
            if (SyncManager.Current.NetworkDetector.IsNetworkAvailable())
            {
                // The handler is attached before Execute, so a completion raised during Execute is
                // still logged and passed on.
                syncTaskExecuter.TaskCompleted += (sender, e) =>
                {
                    LoggerUtility.Log(SyncManager.Current.Logger,
                        $"Complete Task [RequestId:{syncTaskExecuter.RequestSplitter.SyncRequest.Id},TaskId:{syncTaskExecuter.SyncTask.Id}] - {syncTaskExecuter.GetDetails()}");
                    if (TaskCompleted != null)
                        QueueManagerUtilities.TryCatch(this, () =>
                        {
                            TaskCompleted(sender, e);
                        });
                };
                if (syncTaskExecuter.RequestSplitter.UiResponse != null)
                {
                    QueueManagerUtilities.TryCatch(this, () =>
                    {
                        syncTaskExecuter.RequestSplitter.UiResponse.OnTaskBegin(syncTaskExecuter);
                    });
                }
                LoggerUtility.Log(SyncManager.Current.Logger,
                    $"Start Task [RequestId:{syncTaskExecuter.RequestSplitter.SyncRequest.Id},TaskId:{syncTaskExecuter.SyncTask.Id}] - {syncTaskExecuter.GetDetails()}");
                if (TaskBegin != null)
                {
                    QueueManagerUtilities.TryCatch(this, () =>
                    {
                        // Subscribers receive the executor itself as sender, not the processor.
                        TaskBegin(syncTaskExecuter, new SyncTaskEventArgs
                        {
                            SyncRequest = syncTaskExecuter.RequestSplitter.SyncRequest,
                            SyncTask = syncTaskExecuter.SyncTask
                        });

                    });
                }
                syncTaskExecuter.Execute();
            }
            else
                Stop();
        }
        private SyncTask GetNextTask()
        {
            SyncTask syncTask=null;
            // The lock stops two workers from fetching and taking the same task.
            lock (_syncRoot)
            {
                syncTask = SyncManager.Current.SyncService.GetNextTask();
                if (syncTask != null)
                {
                    using (var transactionMgr = Database.CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                    {
                        syncTask.IsTaken = true;
                        // Only IsTaken is passed as the property to update, inside the transaction
                        // committed below.
                        SyncManager.Current.SyncService.UpdateTask(syncTask, x => x.IsTaken);
                        transactionMgr.Commit();
                    }
                }
            }
            return syncTask;
        }
        public override string GetDetails()
        {
            return $"This is TaskProcessor";
        }
    }
}
