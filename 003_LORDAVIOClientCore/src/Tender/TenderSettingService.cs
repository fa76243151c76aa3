/*
 * Tender settings are saved, fetched for one project user, or listed for a project, each by
 * forwarding unchanged to the injected ITenderSettingRepository.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Tender
{
	public class TenderSettingService : ITenderSettingService
	{
		protected ITenderSettingRepository Repository { get; private set; }

		public TenderSettingService( ITenderSettingRepository repository )
		{
			Repository = repository;
		}

		#region ITenderSettingService 成员

		public void Save( TenderSetting tenderSetting )
		{
			Repository.Save( tenderSetting );
		}

		public TenderSetting GetByPrjUserId( int prjUserId )
		{
			return Repository.GetByPrjUserId( prjUserId );
		}

		public IEnumerable< TenderSetting > GetByProjectId( int projectId )
		{
			return Repository.GetByProjectId( projectId );
		}

		#endregion
	}
}
