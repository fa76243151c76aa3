/*
 * Fetches a single project from the server and saves it locally. SaveProject first fills in the
 * week start and end days from the project's Setting, then writes the project in one transaction
 * and returns its Timestamp as the sync high-water mark.
 */
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Project;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using System;


namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class ProjectSyncHelper : SyncHelperBase, IDisposable
    {
        IProjectService service = Ioc.Resolve<IProjectService>();

        public ProjectSyncHelper(RequestItem requestItem) : base(requestItem) { }

        public SyncResultItem GetProject(int projectId)
        {
            // A projectId of 0 or less skips the server call. That case and a null response both
            // return a result that keeps the request's LastSyncTimestamp and leaves the item
            // counts at their defaults.
            var item = projectId > 0 ? CXApplication.ServiceManager.GetProject(_requestItem, projectId) : null;
            var sync = new SyncResultItem();
            if (item == null)
            {
                sync.HighTimestamp = _requestItem.LastSyncTimestamp;
                return sync;
            }

            sync.ActuallySyncedItems = 1;
            sync.FinshedItems = 1;
            sync.HighTimestamp = SaveProject(item);
            return sync;
        }

        /// <summary>
        /// Setting must be non-null. A missing WeekStartDay defaults to 1 and a missing WeekEndDay
        /// defaults to 5.
        /// </summary>
        long SaveProject(CxProject project)
        {
            project.WeekStartDay = project.Setting.WeekStartDay.HasValue ? project.Setting.WeekStartDay.Value : 1;
            project.WeekEndDay = project.Setting.WeekEndDay.HasValue ? project.Setting.WeekEndDay.Value : 5;
            using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                service.SaveProject(project);
                transaction.Commit();
            }

            // Returns the Timestamp the project arrived with, which GetProject reports as
            // HighTimestamp.
            return project.Timestamp;
        }

        #region base
        public void Dispose() { }
        #endregion
    }
}
