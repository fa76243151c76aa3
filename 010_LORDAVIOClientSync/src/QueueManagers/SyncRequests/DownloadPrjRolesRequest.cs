using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    /// <summary>
    /// Create the set of project roles to be synchronized.
    /// </summary>
    public class DownloadPrjRolesRequest : UserTimestampSyncRequestSplitter
    {
        /// <summary>
        /// This key is saved as a user timestamp for roles.
        /// </summary>
        public override string TimeStampPropertyName => "PrjRole";

        /// <summary>
        /// Generate a set of synchronization tasks.
        /// </summary>
        /// <returns>
        /// The synchronization tasks set.
        /// </returns>
        /// <remarks>This method is a virtual method and it must be called to create the sync tasks which will be excuted by the queue manager. If this method is not overrided by sub classes, an empty set will be returned.</remarks>
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            var requestItem = QueueManagerHelper.GetRequestItem(this);
            var itemSyncs = CXApplication.ServiceManager.GetPrjRoles(requestItem);

            // An empty server list skips the comparison, so the related timestamps are not reset.
            if (itemSyncs.Any())
            {
                var localRoleIds = Ioc.Resolve<Core.Contact.IPrjRoleService>().GetPrjRoleIds(requestItem.Session.ProjectId, requestItem.Session.PrjUserId, true);
                // The role set has changed when the counts differ or an id is found on only one
                // side; for example, a local set {1,2} and a server set {1,3} trigger the reset.
                if ((localRoleIds.Count != itemSyncs.Count()) ||
                    (itemSyncs.FirstOrDefault(x => !localRoleIds.Contains(x.Id)) != null) ||
                    (localRoleIds.Any(x => !itemSyncs.Any(y => y.Id == x)))) // Reset high timestamp and download db when project role changed   
                {
                    //New roles make the assigned roles are maybe incorrect, must redownload all relate projects, contacts anf userlogin names.
                    SaveTimestamp(new DownloadPrjUsersRequest().TimeStampPropertyName, TimestampDirectionType.Download, 1);
                    // A timestamp of 1 instead of 0 makes the next company sync fetch nearly
                    // everything.
                    SaveTimestamp(new DownloadPrjCompaniesRequest().TimeStampPropertyName, TimestampDirectionType.Download, 1);
                    SaveTimestamp(new DownloadExternalUserRequest().TimeStampPropertyName, TimestampDirectionType.Download, 1);
                }
            }

            //Load necessary data for contact select control in project role management page
            SyncFactory.DownloadPrjCompanies(null);
            // These downloads are queued on every call, whether or not the roles changed.
            SyncFactory.DownloadPrjUsers(null);
            SyncFactory.DownloadExternalUser(null);

            return new[] { new DownloadPrjRolesTask() };
        }

        /// <summary>
        /// Generates the negtive tasks.
        /// </summary>
        /// <returns>
        /// An enumberation of syncronization task.
        /// </returns>
        public override IEnumerable<SyncTaskExecuter> GenerateNegtiveTasks()
        {
            // The name reads "accessible" but the ids are the roles the server reports as not
            // accessible.
            var accessiblePrjRoleIds = CXApplication.ServiceManager.GetNotAccessiblePrjRoleIds(QueueManagerHelper.GetRequestItem(this));
            // A null entry is returned when there are no inaccessible roles.
            return new[] { accessiblePrjRoleIds.Any() ? new SetNotAccessiblePrjRolesTask { RequestSplitter = this, ItemSyncs = accessiblePrjRoleIds } : null };
        }

        /// <summary>
        /// Gets the timestamp direction type before sending requests to the cx server.
        /// </summary>
        /// <value>The type of the timestamp direction.</value>
        public override TimestampDirectionType TimestampDirectionType => TimestampDirectionType.Download;

        #region Priority
        /// <summary>
        /// Gets the type of the save timestamp.
        /// </summary>
        /// <value>The type of the save timestamp.</value>
        public override SaveTimestampType SaveTimestampType => SaveTimestampType.OnRequestSent;
        #endregion
    }
}
