using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Core.File;
using LORDAVIO.Client.Core.File.Backup;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class PrjUserSyncHelper : SyncHelperBase, IDisposable
    {
        /// <summary>
        /// Resolved from Ioc at construction and shared by every save callback in this helper.
        /// </summary>
        IPrjUserService service = Ioc.Resolve<IPrjUserService>();

        public PrjUserSyncHelper(RequestItem requestItem) : base(requestItem) { }

        public SyncResultItem GetPrjUsers(IEnumerable<int> ids)
        {
            // The ids are passed with the fetch delegate so that only those users are requested.
            return SyncServiceObject<PrjUser>(ids,CXApplication.ServiceManager.GetPrjUsers, SavePrjUser);
        }

        /// <summary>
        /// Each user has IsOnlyOutstanding set to true before it is saved with security for the
        /// session's PrjUserId. The saves are committed together.
        /// </summary>
        IDictionary<string, object> SavePrjUser(IEnumerable<PrjUser> prjUsers)
        {
            var retData = new Dictionary<string, object>();
            if (prjUsers == null || !prjUsers.Any())
            {
                retData.Add("HighTimestamp", 0);
                return retData;
            }

            using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var user in prjUsers)
                {
                    user.IsOnlyOutstanding = true;
                    service.SavePrjUserWithSecurity(user, _requestItem.Session.PrjUserId, true);
                }

                transaction.Commit();
            }

            // Taken from the last user in enumeration order, not from the largest timestamp.
            retData.Add("HighTimestamp", prjUsers.Last().Timestamp);
            return retData;
        }

        public SyncResultItem SetNotAccessiblePrjUserIds(IEnumerable<ItemSync> itemSyncs)
        {
            return SyncObjectSecurity(itemSyncs, SaveNotAccesiblePrjIds);
        }

        /// <summary>
        /// Writes one PrjUserSecurity row per item: the listed user goes in PrjUserId and the
        /// session user goes in UsrPrjUserId, with IsViewable false. Each item's Id is cast to int.
        /// </summary>
        IDictionary<string, object> SaveNotAccesiblePrjIds(IEnumerable<ItemSync> prjUserIds)
        {
            var retData = new Dictionary<string, object>();
            if (prjUserIds == null || !prjUserIds.Any())
            {
                retData.Add("HighTimestamp", 0);
                return retData;
            }

            using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var user in prjUserIds)
                {
                    service.SavePrjUserSecurity(new PrjUserSecurity
                    {
                        IsViewable = false,
                        PrjUserId = (int)user.Id,
                        UsrPrjUserId = _requestItem.Session.PrjUserId
                    });
                }

                transaction.Commit();
            }

            retData.Add("HighTimestamp", prjUserIds.Last().Timestamp);
            return retData;
        }

        public SyncResultItem GetExternalUsers(IEnumerable<int> ids)
        {
            return SyncServiceObject<ExternalUser>(ids,CXApplication.ServiceManager.GetExternalUsers, SaveExternalUser);
        }

        /// <summary>
        /// Each external user must have a non-null PrjCompany, because its ProjectId is read before
        /// the save.
        /// </summary>
        IDictionary<string, object> SaveExternalUser(IEnumerable<ExternalUser> users)
        {
            var retData = new Dictionary<string, object>();
            if (users == null || !users.Any())
            {
                retData.Add("HighTimestamp", 0);
                return retData;
            }

            using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var user in users)
                {
                    //REMARKS - This is required to save the Proect ID in the
                    // Contact database to point the 'current' project id contact
                    // to the user with this Id
                    user.ProjectId = user.PrjCompany.ProjectId;
                    service.SaveExternalUser(user);
                }

                transaction.Commit();
            }

            retData.Add("HighTimestamp", users.Last().Timestamp);

            return retData;
        }
        
        /// <summary>
        /// Fetches the contact Excel file for the session. A null response or a response that is
        /// not Successful is logged with the project and user ids, and a SyncResultItem left at its
        /// defaults is returned. On success the file is written under the session's backup
        /// location.
        /// </summary>
        public SyncResultItem DownloadContactExcelFile()
        {
            var retData = new SyncResultItem();
            var fileResponse = CXApplication.ServiceManager.GetContactExcelFile(_requestItem);
            if (fileResponse != null)
            {
                if (fileResponse.Type != FileResponseType.Successful)
                {
                    LoggerUtility.Log(SyncManager.Current.Logger, string.Format("Api downloads contact excel file unsuccessfully. ProjectId:{0},PrjUserId:{1}", _requestItem.Session.ProjectId, _requestItem.Session.PrjUserId));
                    return retData;
                }
            }
            else
            {
                LoggerUtility.Log(SyncManager.Current.Logger, string.Format("Api return a null FileResponse when download contact excel file. ProjectId:{0},PrjUserId:{1}", _requestItem.Session.ProjectId, _requestItem.Session.PrjUserId));
                return retData;
            }

            string contactExcelFilePath = CXApplication.Current.FileService.GetContactExcelFilePath(_requestItem.Session.LoginInfo.BackupLocation);
            string dirName = System.IO.Path.GetDirectoryName(contactExcelFilePath);
            // Creates the target folder when it does not exist, so that the save does not fail
            // because of a missing directory.
            if (!System.IO.Directory.Exists(dirName))
            {
                System.IO.Directory.CreateDirectory(dirName);
            }
            CXApplication.Current.FileService.SaveDownloadFile(contactExcelFilePath, fileResponse.FileData, true);

            // Counts the file as one synced and one finished item.
            retData.ActuallySyncedItems = 1;
            retData.FinshedItems = 1;
            // The high timestamp is the current local time in ticks, not a value returned by the
            // server.
            retData.HighTimestamp = DateTime.Now.Ticks;
            return retData;
        }

        public void Dispose()
        {
        }
    }
}
