/*
 * Defines the contract for a document-list page's data: eleven abstract methods and ten completion
 * events, each event fired by a protected Raise method that wraps the result in
 * ParameterEventArgs. Three settable properties hold state for the page and subclasses to share.
 * FinishedDocumentDownload is the only method without an Async suffix and takes the
 * SyncRequestSplitter type carried by DownloadDocumentCompleted. LoadHotlistDocumentListAsync has
 * no event named after it.
 */
using System;
using System.Collections.Generic;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    public abstract class DocumentListPageBindRepository
    {
        public Favourite Favourite { get; set; } //传递过来的Favourite对象
        public IList<Int64> DocumentIDs { get; set; }
        public String HotPrjUserCodeList { get; set; }

        #region Events

        public event EventHandler<ParameterEventArgs<IList<PrjDocSettingDocStatus>>> LoadDocumentTypeStatusesCompleted;

        /// <summary>
        /// Raise method names here drop the Load prefix, but this one still fires
        /// LoadDocumentTypeStatusesCompleted.
        /// </summary>
        protected void RaiseDocumentTypeStatusesCompleted(IList<PrjDocSettingDocStatus> docstatuses)
        {
            LoadDocumentTypeStatusesCompleted.SafeRaise(this,new ParameterEventArgs<IList<PrjDocSettingDocStatus>>(docstatuses));
        }

        public event EventHandler<ParameterEventArgs<PrjDocSetting>> LoadDocumentTypeCompleted;

        protected void RaiseDocumentTypeCompleted(PrjDocSetting bDocType)
        {
            LoadDocumentTypeCompleted.SafeRaise(this, new ParameterEventArgs<PrjDocSetting>(bDocType));
        }
        
        public event EventHandler<ParameterEventArgs<IList<CxDocument>>> LoadDocumentListCompleted;

        protected void RaiseLoadDocumentListCompleted(IList<CxDocument> documents)
        {
            LoadDocumentListCompleted.SafeRaise(this, new ParameterEventArgs<IList<CxDocument>>(documents));
        }

        public event EventHandler<ParameterEventArgs<SyncRequestSplitter>> DownloadDocumentCompleted;

        /// <summary>
        /// Fires DownloadDocumentCompleted. The method name differs from the event name, so match
        /// them by the SyncRequestSplitter argument rather than by name.
        /// </summary>
        protected void RaiseFinishedDocumentDownloadCompleted(SyncRequestSplitter request)
        {
            DownloadDocumentCompleted.SafeRaise(this, new ParameterEventArgs<SyncRequestSplitter>(request));
        }

        public event EventHandler<ParameterEventArgs<Favourite>> LoadFavouriteCompleted;

        /// <summary>
        /// Carries one Favourite; the parameter name documents does not reflect its type.
        /// </summary>
        protected void RaiseLoadFavouriteCompleted(Favourite documents)
        {
            LoadFavouriteCompleted.SafeRaise(this, new ParameterEventArgs<Favourite>(documents));
        }
        
        public event EventHandler<ParameterEventArgs<IList<PrjDocSettingUserField>>> LoadUserfieldsCompleted;

        protected void RaiseLoadUserfieldsCompleted(IList<PrjDocSettingUserField> userfields)
        {
            LoadUserfieldsCompleted.SafeRaise(this, new ParameterEventArgs<IList<PrjDocSettingUserField>>(userfields));
        }

        /// <summary>
        /// Uses the same argument type as LoadFavouriteCompleted, so a handler can only tell a save
        /// from a load by the event it is attached to.
        /// </summary>
        public event EventHandler<ParameterEventArgs<Favourite>> SaveFavouriteCompleted;

        protected void RaiseSaveFavouriteCompleted(Favourite businessFavourite)
        {
            SaveFavouriteCompleted.SafeRaise(this, new ParameterEventArgs<Favourite>(businessFavourite));
        }
        
        /// <summary>
        /// Here contacts arrive as a dictionary with Int32 keys and String values, unlike the event
        /// of the same name in ContactsPageBindRepository, which carries a list of PrjCompany.
        /// </summary>
        public event EventHandler<ParameterEventArgs<IDictionary<Int32, String>>> LoadContactsCompleted;

        protected void RaiseLoadContactsCompleted(IDictionary<Int32,String> contacts)
        {
            LoadContactsCompleted.SafeRaise(this, new ParameterEventArgs<IDictionary<Int32, String>>(contacts));
        }

        public event EventHandler<ParameterEventArgs<IList<CxDocument>>> LoadDocumentsByIDsCompleted;

        protected void RaiseLoadDocumentsByIDsCompleted(IList<CxDocument> docuemtns)
        {
            LoadDocumentsByIDsCompleted.SafeRaise(this, new ParameterEventArgs<IList<CxDocument>>(docuemtns));
        }

        public event EventHandler<ParameterEventArgs<IList<RevisionPlan>>> LoadDefectPlanCompleted;

        protected void RaiseLoadDefectPlanCompleted(IList<RevisionPlan> defectPlans)
        {
            LoadDefectPlanCompleted.SafeRaise(this, new ParameterEventArgs<IList<RevisionPlan>>(defectPlans));
        }
        #endregion

        #region LoadAsync

        public abstract void LoadDocumentTypeAsync(int docTypeId);

        /// <summary>
        /// In C# a default argument comes from the declared type of the reference at the call site,
        /// so overrides must keep this false to behave the same either way.
        /// </summary>
        public abstract void LoadDocumentTypeStatusesAsync(int docTypeId,bool includeNotViewable = false);

        public abstract void LoadUserfieldsAsync(int docTypeId);

        public abstract void LoadDocumentListAsync(Favourite businessFav, int offset, int limit);

        public abstract void LoadHotlistDocumentListAsync(Favourite fav, PrjUser prjUser,IList<Int64> hotlistVaildIDs);

        public abstract void LoadFavouriteObjectAsync(Int32 favouriteId);

        public abstract void FinishedDocumentDownload(SyncRequestSplitter request);

        public abstract void SaveFavouriteAsync(Favourite businessFavourite);

        /// <summary>
        /// Takes favourite criteria rather than project and user ids. By name, it answers through
        /// LoadContactsCompleted.
        /// </summary>
        public abstract void LoadContactsAsync(IList<FavouriteCriterion> criterions);

        /// <summary>
        /// The default for IncludeRevDoc is taken from the reference's declared type, just as
        /// includeNotViewable's is.
        /// </summary>
        public abstract void LoadDocumentsByIDsAsync(IList<Int64> documentIDs,bool IncludeRevDoc = false);

        /// <summary>
        /// Has no parameters, so any scope it loads for must come from the implementation or from
        /// repository state such as Favourite.
        /// </summary>
        public abstract void LoadDefectPlanAsync();
        
        #endregion
    }
}
