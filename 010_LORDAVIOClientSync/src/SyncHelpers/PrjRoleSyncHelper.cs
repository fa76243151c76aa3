/*
 * Downloads project roles from the server and stores them locally, and records which roles the
 * session user may not view. GetPrjRoles gives the base SyncServiceObject the service manager's
 * GetPrjRoles fetch and SavePrjRole as its save callback. SetNotAccessiblePrjRoles gives
 * SyncObjectSecurity the incoming items and SaveNotAccesiblePrjIds. Both callbacks write through
 * one transaction and return a dictionary whose "HighTimestamp" entry is the last item's
 * Timestamp, or 0 when there are no items.
 */
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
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
    public class PrjRoleSyncHelper : SyncHelperBase, IDisposable
    {
        /// <summary>
        /// Resolved from Ioc when the helper is constructed, and used by both save callbacks.
        /// </summary>
        IPrjRoleService service = Ioc.Resolve<IPrjRoleService>();

        public PrjRoleSyncHelper(RequestItem requestItem) : base(requestItem) { }

        public SyncResultItem GetPrjRoles()
        {
            return SyncServiceObject<PrjRole>(CXApplication.ServiceManager.GetPrjRoles, SavePrjRole);
        }

        /// <summary>
        /// Saves each role together with a viewable security row for the session's PrjUserId. Null
        /// or empty input returns HighTimestamp 0 and opens no transaction.
        /// </summary>
        IDictionary<string, object> SavePrjRole(IEnumerable<PrjRole> prjRoles)
        {
            var retData = new Dictionary<string, object>();
            if (prjRoles == null || !prjRoles.Any())
            {
                retData.Add("HighTimestamp", 0);
                return retData;
            }

            // Commit is reached only after every role and its security row have been saved, so all
            // rows are written in one transaction.
            using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var role in prjRoles)
                {
                    service.SavePrjRole(role);
                    service.SavePrjRoleSecurity(new PrjRoleSecurity
                    {
                        IsViewable = true,
                        PrjRoleId = role.Id,
                        PrjUserId = _requestItem.Session.PrjUserId
                    });
                }

                transaction.Commit();
            }
            if (!prjRoles.Any())
            {
                retData.Add("HighTimestamp", _requestItem.LastSyncTimestamp);
            }
            else
            {
                // This is the last role in enumeration order, not the highest value: roles with
                // timestamps 10, 30, 20 give 20.
                retData.Add("HighTimestamp", prjRoles.Last().Timestamp);
            }

            return retData;
        }

        public SyncResultItem SetNotAccessiblePrjRoles(IEnumerable<ItemSync> prjRoleIds)
        {
            return SyncObjectSecurity(prjRoleIds, SaveNotAccesiblePrjIds);
        }

        /// <summary>
        /// Writes a security row with IsViewable false for each listed role and the session user,
        /// casting each item's Id to int.
        /// </summary>
        IDictionary<string, object> SaveNotAccesiblePrjIds(IEnumerable<ItemSync> prjRoleIds)
        {
            var retData = new Dictionary<string, object>();
            if (prjRoleIds == null || !prjRoleIds.Any())
            {
                retData.Add("HighTimestamp", 0);
                return retData;
            }

            using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var role in prjRoleIds)
                {
                    service.SavePrjRoleSecurity(new PrjRoleSecurity
                    {
                        IsViewable = false,
                        PrjRoleId = (int)role.Id,
                        PrjUserId = _requestItem.Session.PrjUserId
                    });
                }

                transaction.Commit();
            }

            retData.Add("HighTimestamp", prjRoleIds.Last().Timestamp);
            return retData;
        }
        public void Dispose()
        {

        }
    }
}
