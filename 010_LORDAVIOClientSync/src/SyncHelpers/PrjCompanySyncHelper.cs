/*
 * Stores project companies sent by the server and gives the session's project user a viewable
 * rights row for each. GetPrjCompanies passes the ServiceManager fetch to SyncServiceObject with
 * SavePrjCompany as the save callback. SetNotAccessiblePrjCompanyIds passes ItemSyncs to
 * SyncObjectSecurity with a callback that writes not-viewable rows. Both callbacks write one
 * transaction per batch. Each returns "HighTimestamp" taken from the last item, or 0 when the
 * batch is empty.
 */
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class PrjCompanySyncHelper : SyncHelperBase, IDisposable
	{
		#region Constructors

		public PrjCompanySyncHelper(RequestItem requestItem)
			: base(requestItem)
		{ }
		#endregion

        #region IPrjCompanySyncHelper Members

		public SyncResultItem GetPrjCompanies(IEnumerable<int> ids)
		{
            return
                base.SyncServiceObject<PrjCompany>(ids, CXApplication.ServiceManager.GetPrjCompanies,
                                                  SavePrjCompany);
        }

        /// <summary>
        /// Resolved once per helper and shared by both save callbacks.
        /// </summary>
        IPrjCompanyService service = Ioc.Resolve<IPrjCompanyService>();

        private IDictionary<string, object> SavePrjCompany(IEnumerable<PrjCompany> prjCompanies)
        {
            //增加返回下次获取的起始Timestamp,0表示服务端没有任何元素了
            var rets = new Dictionary<string, object>();
            // An empty or null batch writes nothing and reports HighTimestamp 0.
            if (prjCompanies == null || !prjCompanies.Any())
            {
                rets.Add("HighTimestamp", 0);
                return rets;
            }

            using (var ts = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var prjComp in prjCompanies)
                {
                    service.SavePrjCompany(prjComp);
                    // The rights row is rebuilt from only the company id, user id and IsViewable
                    // true, so any other field goes back to its default.
                    service.SavePrjCompanySecurity(new PrjCompanySecurity { IsViewable = true, PrjCompanyId = prjComp.Id, PrjUserId = this._requestItem.Session.PrjUserId });
                }
                ts.Commit();
                // Taken from the last company as enumerated, not from a computed maximum.
                rets.Add("HighTimestamp", prjCompanies.Last().Timestamp);
            }
            return rets;
        }

        public SyncResultItem SetNotAccessiblePrjCompanyIds(IEnumerable<ItemSync> itemSyncs)
        {
            return SyncObjectSecurity(itemSyncs, SaveNotAccesiblePrjIds);
        }

        /// <summary>
        /// Public, so it can be called directly as well as through SetNotAccessiblePrjCompanyIds.
        /// </summary>
        public IDictionary<string, object> SaveNotAccesiblePrjIds(IEnumerable<ItemSync> prjCompanyIds)
        {
            //增加返回下次获取的起始Timestamp,0表示服务端没有任何元素了
            var rets = new Dictionary<string, object>();
            if (prjCompanyIds == null || !prjCompanyIds.Any())
            {
                rets.Add("HighTimestamp", 0);
                return rets;
            }

            using (var ts = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var prjCompanyId in prjCompanyIds)
                {
                    // The ItemSync id is cast to int for the company id.
                    service.SavePrjCompanySecurity(new PrjCompanySecurity { IsViewable = false, PrjCompanyId = (int)prjCompanyId.Id, PrjUserId = this._requestItem.Session.PrjUserId });
                }

                ts.Commit();
            }
            // Added after the commit, from the last item in the batch.
            rets.Add("HighTimestamp", prjCompanyIds.Last().Timestamp);
            return rets;
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Holds no resources, so disposing does nothing.
        /// </summary>
        public void Dispose()
        { }

        #endregion
    }
}
