/*
 * Syncs project user groups, and their visibility for the session user, into the local database.
 * GetUserGroup fetches groups through SyncServiceObject and saves each one with a viewable
 * security row. SetNotAccessibleUserGroup goes through SyncObjectSecurity instead and writes
 * non-viewable rows for the ids it is given. Both save callbacks share the IUserGroupService held
 * by this helper and commit each batch in a single transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class UserGroupSyncHelper : SyncHelperBase,IDisposable
    {
        /// <summary>
        /// Resolved from the Ioc container once per helper instance and used by both save
        /// callbacks.
        /// </summary>
        IUserGroupService service = Ioc.Resolve<IUserGroupService>();
        public UserGroupSyncHelper(RequestItem requestItem) : base(requestItem)
        {
        }

        public QueueManager.SyncResultItem GetUserGroup()
        {
            return SyncServiceObject<PrjEntity>(CXApplication.ServiceManager.GetUserGroup, SaveUserGroup);
        }

        /// <summary>
        /// Each group is saved together with a security row that makes it viewable to the session's
        /// PrjUserId. HighTimestamp is 0 for an empty batch and otherwise the request's
        /// LastSyncTimestamp, not a value taken from the saved groups.
        /// </summary>
        private IDictionary<string, object> SaveUserGroup(IEnumerable<PrjEntity> userGroups)
        {
            IDictionary<string, object> dicTimestamp = new Dictionary<string, object>();
            if (userGroups == null || !userGroups.Any())
            {
                dicTimestamp.Add("HighTimestamp", 0);
                return dicTimestamp;
            }

            using (ITransactionWrapper transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var userGroup in userGroups)
                {
                    service.SaveUserGroup(userGroup);
                    service.SaveUserGroupSecurity(new PrjEntitySecurity()
                                                  {
                                                      IsViewable = true,
                                                      UserGroupId = userGroup.Id,
                                                      PrjUserId = _requestItem.Session.PrjUserId
                                                  });
                }
                transaction.Commit();
            }
            dicTimestamp.Add("HighTimestamp", _requestItem.LastSyncTimestamp);
            return dicTimestamp;
        }

        public QueueManager.SyncResultItem SetNotAccessibleUserGroup(IEnumerable<ItemSync> itemSyncs)
        {
            return SyncObjectSecurity(itemSyncs, SaveNotAccesibleUserGroup);
        }

        /// <summary>
        /// Marks each listed group as not viewable for the session user, casting ItemSync.Id to int
        /// for UserGroupId. An empty or null list returns HighTimestamp 0 without opening a
        /// transaction.
        /// </summary>
        public IDictionary<string, object> SaveNotAccesibleUserGroup(IEnumerable<ItemSync> userGroupIds)
        {
            IDictionary<string, object> dicTimestamp = new Dictionary<string, object>();
            if (userGroupIds == null || !userGroupIds.Any())
            {
                dicTimestamp.Add("HighTimestamp", 0);
                return dicTimestamp;
            }

            using (ITransactionWrapper transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var userGroupId in userGroupIds)
                {
                    service.SaveUserGroupSecurity(new PrjEntitySecurity()
                                                  {
                                                      IsViewable = false,
                                                      UserGroupId = (int)userGroupId.Id,
                                                      PrjUserId = _requestItem.Session.PrjUserId
                                                  });
                }
                transaction.Commit();
            }
            // HighTimestamp comes from the last item in the list, not the largest: timestamps 5, 9
            // and 7 return 7.
            dicTimestamp.Add("HighTimestamp", userGroupIds.Last().Timestamp);
            return dicTimestamp;
        }

        public void Dispose()
        {
        }
    }
}
