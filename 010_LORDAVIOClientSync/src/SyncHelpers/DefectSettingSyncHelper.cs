/*
 * Downloads the project's plan setting and, when asked, follows it by queuing a background
 * download of revisions. GetPlanSetting picks one of two save callbacks for SyncServiceObject;
 * both store the settings in one transaction, and the revision variant then chooses between all
 * pin revisions and defect plans based on the setting.
 */
using LORDAVIO.Client.Connector.CXApi;
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    /// <summary>
    /// Sync document plan setting and revison from server
    /// </summary>
    public class DefectSettingSyncHelper : SyncHelperBase, IDisposable
    {
        private IUserfieldService service = Ioc.Resolve<IUserfieldService>();

        public DefectSettingSyncHelper(RequestItem requestItem)
            : base(requestItem)
        {
        }

        public SyncResultItem GetPlanSetting(bool isGetRevisions)
        {
            if (!isGetRevisions)
            {
                return SyncServiceObject(CXApplication.ServiceManager.GetPlanSetting, SavePlanSettings);
            }

            return SyncServiceObject(CXApplication.ServiceManager.GetPlanSetting, SavePlanSettingAndGetRevision);
        }

        #region Private

        /// <summary>
        /// A missing setting, or one with IsAllowPinAnyPlan, queues DownloadAllPinRevisions; any
        /// other setting queues DownloadDefectPlan. Both requests pass the same remaining
        /// arguments.
        /// </summary>
        private void GetPlanRevision(PlanSetting planSetting)
        {
            if (planSetting == null || planSetting.IsAllowPinAnyPlan)
            {
                SyncFactory.DownloadAllPinRevisions(null, SyncRequestSourceType.Background, 5, null, new SyncRequestComparable(), 0);
            }
            else
            {
                SyncFactory.DownloadDefectPlan(null, SyncRequestSourceType.Background, 5, null, new SyncRequestComparable(), 0);
            }
        }

        #endregion

        #region Private

        private IDictionary<string, object> SavePlanSettings(System.Collections.Generic.IEnumerable<PlanSetting> planSettingList)
        {
            return SavePlanSetting(planSettingList);
        }

        private IDictionary<string, object> SavePlanSettingAndGetRevision(System.Collections.Generic.IEnumerable<PlanSetting> planSettingList)
        {
            return SavePlanSetting(planSettingList, true);
        }

        /// <summary>
        /// When the server returns nothing, or a null first setting, the locally stored setting
        /// decides which revisions to queue and HighTimestamp is 0. Otherwise every setting is
        /// saved, the first one decides, and HighTimestamp is the request's LastSyncTimestamp
        /// rather than a value taken from the settings.
        /// </summary>
        private IDictionary<string, object> SavePlanSetting(System.Collections.Generic.IEnumerable<PlanSetting> planSettingList, bool isGetRevisions = false)
        {
            IDictionary<string, object> highTimestampResult = new System.Collections.Generic.Dictionary<string, object>();
            if (planSettingList == null || !planSettingList.Any() || planSettingList.FirstOrDefault() == null)
            {
                PlanSetting planSetting = service.GetPlanSetting();
                if (isGetRevisions)
                {
                    GetPlanRevision(planSetting);
                }

                highTimestampResult.Add("HighTimestamp", 0);
                return highTimestampResult;
            }
            using (var tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var ps in planSettingList)
                {
                    service.SavePlanSetting(ps);
                }

                tran.Commit();
            }

            // The revision download is requested only after the commit, once the settings are
            // stored.
            if (isGetRevisions)
            {
                GetPlanRevision(planSettingList.FirstOrDefault());
            }

            highTimestampResult.Add("HighTimestamp", _requestItem.LastSyncTimestamp);
            return highTimestampResult;
        }

        #endregion

        public void Dispose()
        {
        }
    }
}
