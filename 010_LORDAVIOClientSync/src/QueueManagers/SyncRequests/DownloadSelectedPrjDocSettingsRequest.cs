using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    /// <summary>
    /// Create the set of seleced document settings to be synchronized.
    /// </summary>
    public class DownloadSelectedPrjDocSettingsRequest : UserTimestampSyncRequestSplitter
    {
        /// <summary>
        /// This shares the "PrjDocSetting" key with DownloadPrjDocSettingsRequest.
        /// </summary>
        public override string TimeStampPropertyName => "PrjDocSetting";

        /// <summary>
        /// Generate a set of synchronization tasks.
        /// </summary>
        /// <returns>The generated information.</returns>
        /// <remarks>This method is a virtual method and it must be called to create the sync tasks which will be excuted by the queue manager. If this method is not overrided by sub classes, an empty set will be returned.</remarks>
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            var taskList = new List<SyncTaskExecuter>();
            // Without a session there is no project or user to look up, so no tasks are returned.
            if (CXApplication.Current.Session == null)
            {
                return taskList;
            }
            var selecedDocCodes = Ioc.Resolve<Core.Contact.IPrjUserService>().GetSelectedDocCodes(CXApplication.Current.Session.ProjectId, CXApplication.Current.Session.PrjUserId);
            // Each selected document code becomes its own task with one id.
            selecedDocCodes.ForEach(x => taskList.Add(new DownloadPrjDocSettingByCodeTask { RequestSplitter = this, ItemSyncs = new List<ItemSync> { new ItemSync { Id = x.Id } } }));
            return taskList;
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
