/*
 * Implements every DocumentListPageBindRepository method with an empty body, so calls return at
 * once and no completion event is raised. Favourite, DocumentIDs and HotPrjUserCodeList keep
 * whatever values callers set.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    public class DocumentListPageDesignTimeBindRepository : DocumentListPageBindRepository
    {
        public override void LoadDocumentTypeAsync(int docTypeId)
        {
        }

        /// <summary>
        /// Repeats the base default of false. If this default differed, a call through a
        /// DocumentListPageBindRepository reference would still get the base's value.
        /// </summary>
        public override void LoadDocumentTypeStatusesAsync(int docTypeId,bool includeNotViewable = false)
        {
        }

        public override void LoadUserfieldsAsync(int docTypeId)
        {
        }


        public override void LoadDocumentListAsync(Favourite businessFav, int offset, int limit)
        {
        }

        /// <summary>
        /// long here is the same type as the base signature's Int64, so this matches the abstract
        /// method exactly.
        /// </summary>
        public override void LoadHotlistDocumentListAsync(Favourite fav, PrjUser prjUser, IList<long> hotlistVaildIDs)
        {
        }

        public override void LoadFavouriteObjectAsync(int favouriteId)
        {
        }

        public override void FinishedDocumentDownload(SyncRequestSplitter request)
        {
        }

        public override void SaveFavouriteAsync(Favourite businessFavourite)
        {
        }

        public override void LoadContactsAsync(IList<FavouriteCriterion> criterions)
        {
        }


        /// <summary>
        /// Keeps the base default of false for IncludeRevDoc, so calls behave the same whichever
        /// declared type they use.
        /// </summary>
        public override void LoadDocumentsByIDsAsync(IList<long> documentIDs, bool IncludeRevDoc = false)
        {
        }

        public override void LoadDefectPlanAsync()
        {
        }
    }
}
