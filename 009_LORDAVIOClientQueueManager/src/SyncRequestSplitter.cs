using System;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.QueueManager
{
    using QueueManager.RunTime;
    using Sync.QueueManagers;
    using QueueManager;
    using LORDAVIO.Client.Database;
    using System.ServiceModel;

    public abstract class SyncRequestSplitter
    {
        public SyncRequest SyncRequest { get; protected internal set; }
        public UiResponseBase UiResponse { get; protected internal set; }
        protected internal long ObjectId { get; set; }

        protected internal int folderOffset { get; set; }
        protected internal int revOffset { get; set; }
        protected internal string searchString { get; set; }

        public int Priority { get; set; }
        public string Description { get; protected internal set; }
        /// <summary>
        /// Subclasses choose when SaveTimestamp runs; GenerateTasks calls it only when
        /// SaveTimestampType is OnTasksGenerated.
        /// </summary>
        public abstract TimestampDirectionType TimestampDirectionType { get; }
        public abstract SaveTimestampType SaveTimestampType { get; }
        public abstract long GetTimeStamp();
        public abstract void SaveTimestamp(SyncResultItem syncResult);
        /// <summary>
        /// Formats the request description, a space, and the object id in parentheses, or an empty
        /// string in place of the parentheses when ObjectId is 0. For example, "Sync folder" with
        /// id 42 gives "Sync folder (42)", and with id 0 it gives "Sync folder " with a trailing
        /// space.
        /// </summary>
        public string GetDetails()
        {
            return string.Format("{0} {1}", this.SyncRequest.Description, this.SyncRequest.ObjectId == 0 ? string.Empty : string.Format("({0})", this.SyncRequest.ObjectId));
        }

        /// <summary>
        /// Raised at the end of OnRequestCompleted for both failed and successful outcomes, inside
        /// TryCatch with this splitter as source.
        /// </summary>
        public event EventHandler<SyncRequestEventArgs> RequestCompleted;
        /// <summary>
        /// Settles the request from e.SyncResult. On failure it stores a failed status and a raised
        /// failure count. On success it stores CompletedWithError with a recomputed DoneTotal,
        /// stores Completed in PDFBackup mode, or deletes the request, and then calls
        /// RequestFinished and the UI hook.
        /// </summary>
        internal void OnRequestCompleted(object sender, SyncRequestEventArgs e)
        {
            if (e.SyncResult.IsFailed) {
                // A request already marked TaskErrorOccured becomes CompletedWithError; any other
                // failed request becomes Failed.
                this.SyncRequest.Status = (this.SyncRequest.Status == SyncRequestStatusType.TaskErrorOccured) ? SyncRequestStatusType.CompletedWithError : SyncRequestStatusType.Failed;
                this.SyncRequest.IsTaken = false;
                // Once the limit is reached, the count is set to AuthorizedSyncTimes rather than
                // incremented, so it ends equal to that value.
                if (QueueManagerUtilities.HasReachedMaxFailedTimes(this.SyncRequest)) {
                    this.SyncRequest.FailedTimes = this.SyncRequest.AuthorizedSyncTimes;
                } else {
                    this.SyncRequest.FailedTimes++;
                }

                using (var t = CXDatabaseApplication.Current.TransactionScope.BeginTransaction()) {                    
                    SyncManager.Current.SyncService.SaveRequest(this.SyncRequest);
                    t.Commit();
                }                
            } else {
                if (this.SyncRequest.Status == SyncRequestStatusType.TaskErrorOccured) {
                    this.SyncRequest.Status = SyncRequestStatusType.CompletedWithError;
                    var tasks = SyncManager.Current.SyncService.GetTasks(this.SyncRequest.Id);
                    var items = tasks.SelectMany(task => task.SyncItems, (task, syncItem) => syncItem).Count();
                    this.SyncRequest.DoneTotal = this.SyncRequest.TodoTotal - items;
                    this.SyncRequest.IsTaken = false;
                    using (var t = CXDatabaseApplication.Current.TransactionScope.BeginTransaction()) {
                        SyncManager.Current.SyncService.SaveRequest(this.SyncRequest);                        
                        t.Commit();
                    }
                }
                else {
                    using (var t = CXDatabaseApplication.Current.TransactionScope.BeginTransaction()) {
                        if (SyncManager.Current.QueueMode == QueueMode.PDFBackup) {
                            this.SyncRequest.DoneTotal = this.SyncRequest.TodoTotal;
                            this.SyncRequest.Status = SyncRequestStatusType.Completed;
                            SyncManager.Current.SyncService.SaveRequest(this.SyncRequest);
                        }
                        else {
                            SyncManager.Current.SyncService.DeleteRequest(this.SyncRequest);
                        }
                        t.Commit();
                    }
                }

                // Reached only on success, after the store has been updated; the failure branch
                // skips both this call and the UI hook.
                QueueManagerUtilities.RequestFinished(this.SyncRequest);

                if (this.UiResponse != null) {
                    // The hook receives sender cast to SyncRequestSplitter, which is null when
                    // sender is of another type.
                    QueueManagerUtilities.TryCatch(this, () => UiResponse.OnRequestCompleted(sender as SyncRequestSplitter, e.SyncResult));
                }
            }
            
            if (this.RequestCompleted == null) {
                return;
            }
            QueueManagerUtilities.TryCatch(this, () => RequestCompleted.Invoke(sender, e));
        }

        /// <summary>
        /// Entry point that expands this request into stored tasks. The catch blocks decide between
        /// a retry, offline handling, API invalidation, or counting a failure.
        /// </summary>
        public void GenerateTasks()
        {
            try {
                var tasks = this.Split();
                // An empty list also passes All. A splitter that yields no tasks, or only nulls,
                // therefore completes at once with zero items and writes no task rows.
                if (tasks.All(t => t == null)) {
                    this.SyncRequest.Status = SyncRequestStatusType.Completed;
                    this.OnRequestCompleted(this, new SyncRequestEventArgs() { SyncRequest = this.SyncRequest, SyncResult = new SyncResultItem() { FinshedItems = 0, ActuallySyncedItems = 0, IsFailed = false } });
                    return;
                }
                foreach (var task in tasks) {
                    if (task == null) {
                        continue;
                    }
                    // The parent's SyncTask must be built before the child's, because its Id is
                    // read here; with no parent the id is 0. ExecuterType stores the executer's
                    // assembly-qualified type name, and AuthorizedSyncTimes comes from the
                    // TaskRedoTimes setting.
                    task.SyncTask = new SyncTask() { 
                        Priority = task.TaskPriority, 
                        SyncRequestId = this.SyncRequest.Id,
                        ExecuterType = task.GetType().AssemblyQualifiedName,
                        IsPositive = task.IsPositive, 
                        SyncItems = task.SyncItems != null ? task.SyncItems.ToList() : null,
                        ParentSyncTaskId = task.Parent == null ? 0 : task.Parent.SyncTask.Id,
                        IsTaken = false,
                        AuthorizedSyncTimes = SyncManager.Current.SyncSetting.TaskRedoTimes,
                        PrjUserId = this.SyncRequest.PrjUserId
                    };

                    if (!task.TaskName.Contains("Set Non-accessible")) {
                        this.SyncRequest.TodoTotal += task.ItemsCount;
                    }
                }
                this.SyncRequest.IsTaken = false;
                this.SyncRequest.Status = SyncRequestStatusType.TasksGenerated;
                // All task rows and the updated request are written in one transaction; Commit is
                // reached only if every save succeeds.
                using (var t = CXDatabaseApplication.Current.TransactionScope.BeginTransaction()) {
                    tasks.Where(x => x != null).ForEach(task => SyncManager.Current.SyncService.SaveTask(task.SyncTask));
                    SyncManager.Current.SyncService.SaveRequest(this.SyncRequest);
                    t.Commit();
                }
                // Started only after the commit, so the tasks are already stored when the
                // processor begins.
                if (!SyncManager.Current.TaskProcessor.IsRunning) {
                    SyncManager.Current.TaskProcessor.Start();
                }
                // The timestamp range comes from the items of the positive tasks.
                if (this.SaveTimestampType == LORDAVIO.Client.QueueManager.SaveTimestampType.OnTasksGenerated) {
                    this.SaveTimestamp(GetTimestampFromSyncItemList(tasks));
                }
            }
            catch (System.TimeoutException e) {
                DealWithNetworkException(e);                
            }
            catch (CommunicationException e) {
                var msg = e.Message;
                // Either of these two message texts goes to SyncManager's API-invalidation
                // handling instead of the network retry path.
                if (msg.Contains("Password Expire") || msg.Contains("API not Enabled for this Project")) {
                    SyncManager.Current.HandleApiCommunicationInvalidated(e);
                }
                else
                {
                    DealWithNetworkException(e);
                }
            }
            catch (Exception e) {
                // Any other exception is reported, FailedTimes is raised, and the request is
                // passed to UnDispatchRequest. The request is completed as failed only once the
                // failure limit is reached.
                ErrorHandlerHelper.HandleOtherError(this, new OtherExceptionEventArgs() { Exception = e, SyncRequest = this.SyncRequest, SyncResult = new SyncResultItem() { IsFailed = true} });
                using (var t = CXDatabaseApplication.Current.TransactionScope.BeginTransaction()) {
                    this.SyncRequest.FailedTimes++;
                    SyncManager.Current.SyncService.UnDispatchRequest(this.SyncRequest);
                    t.Commit();
                }
                if (QueueManagerUtilities.HasReachedMaxFailedTimes(this.SyncRequest)) {
                    this.OnRequestCompleted(this, new SyncRequestEventArgs() { SyncRequest = this.SyncRequest, SyncResult = new SyncResultItem() { IsFailed = true } });
                }
            }            
        }

        /// <summary>
        /// Union drops repeated entries under the executers' default equality, keeping first-seen
        /// order, and several nulls collapse into one.
        /// </summary>
        public IList<SyncTaskExecuter> Split()
        {
            return this.GeneratePositiveTasks().Union(GenerateNegtiveTasks()).ToList();
        }

        public abstract IEnumerable<SyncTaskExecuter> GeneratePositiveTasks();

        /// <summary>
        /// By default no negative tasks are produced; subclasses override this to add them.
        /// </summary>
        public virtual IEnumerable<SyncTaskExecuter> GenerateNegtiveTasks()
        {
            return new SyncTaskExecuter[0];
        }

        /// <summary>
        /// Takes every ObjectTimestamp from the items of non-null positive tasks. For example,
        /// timestamps 5, 9 and 2 give LowTimestamp 2 and HighTimestamp 9, and no items at all give
        /// a SyncResultItem with both values at 0.
        /// </summary>
        protected SyncResultItem GetTimestampFromSyncItemList(IList<SyncTaskExecuter> tasks)
        {
            var lowTimestampList = tasks.Where(t => t != null && t.IsPositive && t.SyncItems != null).SelectMany(task => task.SyncItems,
                                                                                                                (task, syncItem) => syncItem.ObjectTimestamp).ToList();
            if (lowTimestampList.Count <= 0) {
                return new SyncResultItem();
            }
            else {
                return new SyncResultItem() { HighTimestamp = lowTimestampList.Max(), 
                                              LowTimestamp = lowTimestampList.Min()};
            }
        }

		/// <summary>
		/// Reports the network error, then checks connectivity. When online and under the failure
		/// limit, it saves a raised FailedTimes and calls GenerateTasks again, which can come back
		/// here on another network error, raising the count each time. At the limit the request
		/// completes as failed. When offline it only calls SyncConnectionManager.SetOffline and
		/// leaves the request stored as it is.
		/// </summary>
		private void DealWithNetworkException(Exception ex)
        {
            ErrorHandlerHelper.HandleNetworkError(this, new NetworkExceptionEventArgs() { Exception = ex, SyncRequest = this.SyncRequest, SyncResult = new SyncResultItem() { IsFailed = true } });
            if (SyncManager.Current.NetworkDetector.IsNetworkAvailable() &&
                SyncManager.Current.NetworkDetector.TestIsOnline()) 
            {

				if (!QueueManagerUtilities.HasReachedMaxFailedTimes(this.SyncRequest)) 
                {
					using (var t = CXDatabaseApplication.Current.TransactionScope.BeginTransaction()) 
                    {						
                        this.SyncRequest.FailedTimes++;
                        SyncManager.Current.SyncService.SaveRequest(this.SyncRequest);                        
                        t.Commit();
                    }
                    this.GenerateTasks();
                } 
                else 
                {
                    this.OnRequestCompleted(this, new SyncRequestEventArgs() { SyncRequest = this.SyncRequest, SyncResult = new SyncResultItem() { IsFailed = true } });
                }
            }
            else 
            {
                SyncConnectionManager.SetOffline();
            }
        }
    }
}
