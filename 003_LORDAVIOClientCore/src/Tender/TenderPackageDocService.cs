/*
 * Tender package documents are saved with the acting project user, fetched by PrjDocSetting id, or
 * fetched by id, each by forwarding unchanged to the injected repository.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Tender
{
	public class TenderPackageDocService : ITenderPackageDocService
	{
		/// <summary>
		/// Only the constructor can assign this, so the repository is fixed for the service's
		/// lifetime.
		/// </summary>
		protected ITenderPackageDocRepository Repository { get; private set; }

		public TenderPackageDocService( ITenderPackageDocRepository repository )
		{
			Repository = repository;
		}

		#region ITenderPackageDocService 成员

		public void Save( TenderPackageDoc tenderPackageDoc, int prjUserId )
		{
			Repository.Save( tenderPackageDoc, prjUserId );
		}
		
		public IEnumerable< TenderPackageDoc > GetByPrjDocSettingId( int prjDocSettingId )
		{
			return Repository.GetByPrjDocSettingId( prjDocSettingId );
		}

        public TenderPackageDoc GetById(int tpkgDocId)
        {
            return Repository.GetById(tpkgDocId);
        }

		#endregion
	}
}
