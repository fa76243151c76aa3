/*
 * Lists what the document list screen exposes to its presenter. This covers busy indicators that
 * can target the plan tab, setting the document setting and document list, reading favourite
 * criteria, handling finished downloads, and refreshing the list and bottom label.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Android.Contract.DocumentListContract
{
    public interface IView : IBaseView<Presenter>
    {
        void StartIndicatorAnimating(bool isPlanTab = false);

        void StopIndicatorAnimating(bool isPlanTab = false);

        void SetPrjDocSetting(PrjDocSetting prjDocSetting);

        void SetDocumentList(IList<CxDocument> documents);

		IList<FavouriteCriterion> GetFavouriteCriterion();

		void ProcessFinishDownloadDocuments(SyncRequest request);

		void UpdateUI(bool restRefreshStatus = false);
        bool IsResetRefreshStat();
		void ResetDisplayStatus();

		void UpdateBottomLabel();
    }

}
