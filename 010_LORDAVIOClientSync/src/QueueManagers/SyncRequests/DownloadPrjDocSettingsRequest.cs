using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    /// <summary>
    /// Create the set of project document settings to be synchronized.
    /// </summary>
    public class DownloadPrjDocSettingsRequest : ItemSyncRequestSplitter
    {
        /// <summary>
        /// The same key is used by DownloadSelectedPrjDocSettingsRequest, so both requests read and
        /// move the same timestamp.
        /// </summary>
        public override string TimeStampPropertyName => "PrjDocSetting";

        /// <summary>
        /// Gets a list of item sync from api.
        /// </summary>
        /// <returns>A list of <see cref="T:LORDAVIO.Client.Connector.CXApi.ItemSync"/>.</returns>
        protected override IEnumerable<ItemSync> GetItemSyncListFromApi()
        {
            var requestItem = QueueManagerHelper.GetRequestItem(this);
            bool getAllSystemModules = false;

            //Mobile clients always get all built-in modules to ensure that all tables are created in the database
            var apiClientType = requestItem.Session.ApiClientType;
            // Only these mobile client types take the fixed module list; every other client goes
            // through the timestamp comparison branch.
            if (apiClientType == ApiClientType.AndroidMobile ||
                apiClientType == ApiClientType.iOs ||
                apiClientType == ApiClientType.xamarinAndroidNative)
            {
                getAllSystemModules = true;
            }
            string[] standardSystemModules = getAllSystemModules ? new string[] {
                "COR",
                "TSK",
                "DOC",
                "BGT",
                "BTR",
                "VARB",
                "CLM",
                "CTR",
                "VAR",
                "PPC",
                "DBUP",
                "FOR",
                "BVR",
                "HCV"
            } : null;
            // Null here means a client that is not mobile.
            if (standardSystemModules == null)
            {
                //Ignore lastSyncTimestamp
                long lastSyncTimestamp = requestItem.LastSyncTimestamp;
                // The timestamp is cleared so the server returns every setting id, not only the
                // changed ones, and it is put back once the local read is done.
                requestItem.LastSyncTimestamp = 0;

                IEnumerable<ItemSync> allPrjDocSettings = CXApplication.ServiceManager.GetPrjDocSettingIds(requestItem, (int)ObjectId);
                //Including the local modules
                var localModules = Ioc.Resolve<IDocumentSettingService>().GetPrjDocSettings(requestItem.Session.ProjectId, requestItem.Session.PrjUserId, true, true);
                // This must be restored before returning, or the saved timestamp would be wrong
                // for later requests that share the request item.
                requestItem.LastSyncTimestamp = lastSyncTimestamp;

                // With no local modules everything is new, so the full server list is returned as
                // it is.
                if (localModules != null && localModules.Any())
                {
                    //Find out the remote modules that are not in local modle
                    var newModules = allPrjDocSettings.Where(x => !localModules.Select(y => y.Id).Contains((int)x.Id));
                    //Find the updated modules
                    var updatedModules = allPrjDocSettings.Where(x => x.Timestamp > lastSyncTimestamp);
                    //Union of two modules sets
                    return newModules.Union(updatedModules);
                }
                // This is also the result when the local lookup returns null.
                return allPrjDocSettings;
            }
            else
            {
                // The server is asked for the named system modules as well, so their tables exist
                // locally even before the modules are used.
                var allSupportedPrjDocSettings = CXApplication.ServiceManager.GetAllSupportedPrjDocSettingIds(requestItem, (int)ObjectId, standardSystemModules);
                SyncManager.Current.Logger.PrintLog($"Module check update {allSupportedPrjDocSettings.Where(x => x.IsAccessible).Count()} PrjDocSettings", false);
                return allSupportedPrjDocSettings;
            }
        }

        /// <summary>
        /// Generates the positive tasks.
        /// </summary>
        /// <returns>An enumberation of syncronization task.</returns>
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // Each setting gets its own task because the batch size is 1.
            return QueueManagerHelper.GetTasksInBatches(this, GetAccessibleItemSyncList(), (requestSplitter, ids) => new DownloadPrjDocSettingsTask { ItemSyncs = ids, RequestSplitter = requestSplitter }, 1);
        }

        /// <summary>
        /// Generates the negtive tasks.
        /// </summary>
        /// <returns>An enumberation of syncronization task.</returns>
        public override IEnumerable<SyncTaskExecuter> GenerateNegtiveTasks()
        {
            // Inaccessible settings are also handled one per task.
            return QueueManagerHelper.GetTasksInBatches(this, GetNonAccessbileItemSyncList(), (requestSplitter, ids) => new SetNotAccessiblePrjDocSettingsTask { ItemSyncs = ids, RequestSplitter = requestSplitter }, 1);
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
