/*
 * Runs a saved favourite search against the server and turns the revisions that are new or changed
 * into download tasks. GeneratePositiveTasks loads the favourite, builds a Filter from its
 * criteria through ConstructFilter, asks for matching revision ids since the favourite's
 * SyncTimestamp, and compares them with locally stored revisions. GetTimeStamp and SaveTimestamp
 * read and write that same SyncTimestamp, so each favourite advances on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.Core.Search;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class FavouriteRegisterRequest : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            var fav = Ioc.Resolve<IFavoriteService>().GetFavouriteById((int)ObjectId);

            // A favourite that has been deleted yields no tasks.
            if (fav == null)
                return new SyncTaskExecuter[0];
            // IsSearch depends on the exact Description text.
            IsSearch = Description == "Downloading Search Documents";
            var criteriaList = ConstructFilter(fav);

            RequestItem requestItem = QueueManagerHelper.GetRequestItem(this);
            requestItem.LastSyncTimestamp = fav.SyncTimestamp;

            var itemSyncIds = CXApplication.ServiceManager.GetSearchRevisionIdsByFilter(requestItem, criteriaList);
            // Only the first revOffset + 25 accessible ids are considered, while filterTotal below
            // counts every id returned, accessible or not.
            var result = itemSyncIds.Where(x => x.IsAccessible).Take(revOffset + 25);

            var revisions = _revService.GetLatestRevisionsByFavourite(fav, CXApplication.Current.Session.PrjUserId);

            IList<ItemSync> syncList = new List<ItemSync>();
            foreach (var itemSync in result)
            {
                var revision = revisions.FirstOrDefault(x => x.Id == itemSync.Id);
                // An id is downloaded when the server gives no timestamp, when it is not held
                // locally, or when the local document is older. The local revision timestamp is
                // passed on only when the revision exists and the favourite is a dummy or has
                // synced before; otherwise 0 is sent.
                if (itemSync.Timestamp == 0 || revision == null || revision.RegisterDoc.Document.Timestamp < itemSync.Timestamp)
                {
                    syncList.Add(new ItemSync()
                    {
                        Id = itemSync.Id,
                        Timestamp = (revision != null && (fav.IsDummy || fav.SyncTimestamp != 0)) ? revision.Timestamp : 0
                    });
                }
            }
            this.SyncRequest.filterTotal = itemSyncIds.Count;
            // Ids are grouped 25 per DownloadRevisionsTask.
            return QueueManagerHelper.GetTasksInBatches(this, syncList, (requestSplitter, ids) => new DownloadRevisionsTask { ItemSyncs = ids, RequestSplitter = requestSplitter }, 25);
        }

        private Filter ConstructFilter(Favourite fav)
        {
            var criteriaList = new Filter();
            // Every filter starts with the favourite's document setting id and the CUSTOM
            // criterion "CMP". Criteria are then added by FilterType, and types the switch does
            // not list are ignored.
            criteriaList.CriterionList = new Dictionary<string, string>()
            {
                { CriterionType.DOCUMENT_SETTING_ID.ToString(), fav.PrjDocSettingId.ToString() },
                { CriterionType.CUSTOM.ToString(), "CMP" }
            };
            foreach (var item in fav.Criterions)
            {
                switch (item.FilterType)
                {
                    case FilterType.CUSTOM:
                        var upd = Ioc.Resolve<IUserfieldService>().GetPrjDocSettingUserfieldById(item.PrjDocSettingUfId);
                        // The key uses the base user field id when the setting field is found, and
                        // otherwise the setting field id itself; a second criterion on the same
                        // field makes Add throw.
                        criteriaList.CriterionList.Add("usr_" + (upd != null ? upd.UserFieldBaseId : item.PrjDocSettingUfId), item.Value);
                        break;
                    case FilterType.CUSTOMDATE:
                        //Custom Date Implementation goes into this section.
                        int range;
                        // A value that does not parse leaves range at 0, which then goes to the
                        // status lookup with id 0.
                        int.TryParse(item.Value, out range);
                        // The values -2 and -1 map to fixed PCR codes, and any other value is a
                        // status id whose status name is used. TryAdd and the ContainsKey check
                        // keep only the first PCR criterion.
                        if (range == -2)
                            criteriaList.CriterionList.TryAdd(CriterionType.PCR.ToString(), "PCR_OVERDUE");
                        else if (range == -1)
                            criteriaList.CriterionList.TryAdd(CriterionType.PCR.ToString(), "PCR_OUTSTANDING");
                        else
                        {
                            var docStatus = Ioc.Resolve<IPrjDocSettingDocStatusService>().GetPrjDocSettingDocStatusByStautsId(range);
                            if (docStatus != null && docStatus.DocumentStatus != null)
                            {
                                var dateRangeCode = docStatus.DocumentStatus.Name;
                                if (!criteriaList.CriterionList.ContainsKey(CriterionType.PCR.ToString()))
                                    criteriaList.CriterionList.Add(CriterionType.PCR.ToString(), dateRangeCode);
                            }
                        }
                        break;
                    case FilterType.DOCDATERESTRICTION:
                        // -2 marks the start date, and any other PrjDocSettingUfId is taken as the
                        // end date.
                        if (item.PrjDocSettingUfId == -2)
                            criteriaList.CriterionList.Add(CriterionType.START_DATE.ToString(), item.Value);
                        else
                            criteriaList.CriterionList.Add(CriterionType.END_DATE.ToString(), item.Value);
                        break;
                    case FilterType.FOLDERS:

                        if (item.Name == "Folder")
                        {
                            // The braces are passed as arguments 1 and 2 so the format string
                            // needs no escaping; a value of "12,15" gives
                            // {"RangeType":"3","CurrentFolderId":0,"SearchingFolderIds":"12,15","IncludeSubFolders":true,"FolderNames":"
                            // "}.
                            string folderDataUrl = string.Format(@"{1}""RangeType"":""{3}"",""CurrentFolderId"":0,""SearchingFolderIds"":""{0}"",""IncludeSubFolders"":true,""FolderNames"":"" ""{2}", item.Value, "{", "}", 3);
                            // A repeated key, such as a second Folder criterion, would make Add throw.
                            criteriaList.CriterionList.Add(item.Name, folderDataUrl);
                        }
                        else
                        {
                            criteriaList.CriterionList.Add(item.Name, item.Value);
                        }
                        break;
                }
            }
            return criteriaList;
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.Incremental; }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.Incremental; }
        }

        public override long GetTimeStamp()
        {
            var method = _favoriteService.GetFavouriteById((int)ObjectId);
            // Returns 0 if the favourite has been deleted since the tasks were made.
            return method == null ? 0 : method.SyncTimestamp;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {
            var method = _favoriteService.GetFavouriteById((int)ObjectId);
            // Nothing is saved if the favourite has been deleted since the tasks were made.
            if (method == null)
                return;

            // When the result's HighTimestamp is 0, the current local time in ticks is stored
            // instead, so the next run does not start again from 0.
            method.SyncTimestamp = syncResult.HighTimestamp == 0 ? DateTime.Now.Ticks : syncResult.HighTimestamp;

            using (var tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                _favoriteService.SaveFavorite(method);
                tran.Commit();
            }
        }

        public bool IsSearch { set; get; }

        /// <summary>
        /// Both services are resolved once, when the request object is created.
        /// </summary>
        private IFavoriteService _favoriteService = Ioc.Resolve<IFavoriteService>();
        private IRevisionService _revService = Ioc.Resolve<IRevisionService>();
    }
}
