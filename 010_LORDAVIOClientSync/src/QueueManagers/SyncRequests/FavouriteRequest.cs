/*
 * Turns a saved favourite filter into batched document download tasks, and keeps the favourite's
 * sync timestamp. GeneratePositiveTasks loads the favourite by ObjectId and stops if the favourite
 * or its stored request is gone or paused. It then resets the favourite's view status, builds a
 * server filter from its criteria with ConstructFilter, and asks the server for matching ids,
 * passing the favourite's SyncTimestamp as the last sync point. It picks which ids to fetch by
 * comparing them with local copies. GetTimeStamp and SaveTimestamp read and write that same
 * SyncTimestamp, so the value saved after one run is the one sent on the next.
 * GetFilterResultCount reuses ConstructFilter to count matches without a timestamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.Search;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.QueueManager.RunTime;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class FavouriteRequest : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // ObjectId is the favourite's id; a missing favourite yields an empty task list rather
            // than an error.
            var exists = _favService.GetFavouriteById((int)ObjectId);
            if (exists == null)
                return new SyncTaskExecuter[] {};
            // The stored request is looked up again by this type's name and the object id, so a
            // request that no longer exists or is paused produces nothing.
            var existRequest = Ioc.Resolve<ISyncService>().GetRequestByTypeAndObjId(typeof (FavouriteRequest).AssemblyQualifiedName, (int)SyncRequest.ObjectId);
            if (existRequest == null || existRequest.Status == SyncRequestStatusType.Paused)
                return new SyncTaskExecuter[] {};

            // Search downloads are told apart only by this exact description text; it changes
            // which ids are kept below and adds locally held documents.
            IsSearch = this.Description == "Downloading Search Documents";

            using (var trans = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                // The status change is committed in its own transaction before any server call, so
                // it stays saved even if the download steps later fail.
                exists.ViewStatues = FavourityViewStatues.Inite;
                _favService.SaveFavorite(exists);
                trans.Commit();
            }
            // revOffset is 1 when the favourite also downloads attachments, 0 otherwise.
            SyncRequest.revOffset = exists.IsDownloadAttachments ? 1 : 0;

            var filter = ConstructFilter(exists);
            var reqItem = QueueManagerHelper.GetRequestItem(this);
            // The favourite's own timestamp, not the request's, is sent as the last sync point.
            reqItem.LastSyncTimestamp = exists.SyncTimestamp;
            var ids = CXApplication.ServiceManager.GetFilteredDocumentIdsForDownloading(reqItem, filter);

            var docIds = ids.Select(x => x.Id).ToList();
            // Local copies of the returned ids, used only to compare timestamps below.
            var documents = _documentService.GetDocuments(docIds);

            var syncIds = new List<ItemSync>();
            foreach (var itemSync in ids)
            {
                var doc = documents.FirstOrDefault(x => x.Id == itemSync.Id);
                // For a search, an id is kept only if the server gave no timestamp, there is no
                // local copy, or the local copy is older; for any other favourite every id is
                // kept. Example: server 500 and local 400 keeps it in a search, while local 500
                // drops it.
                if (itemSync.Timestamp == 0 || doc == null || doc.Timestamp < itemSync.Timestamp || !IsSearch)
                {
                    // Timestamp 0 is sent when there is no local copy, or when a non-dummy
                    // favourite has never synced (SyncTimestamp 0); otherwise the local document's
                    // timestamp is sent.
                    syncIds.Add(new ItemSync
                    {
                        Id = itemSync.Id,
                        Timestamp = (doc == null || (!exists.IsDummy && exists.SyncTimestamp == 0)) ? 0 : doc.Timestamp
                    });
                }
            }

            if (IsSearch)
            {
                // Documents stored locally for this favourite are queued as well, called with 0
                // and 100.
                var docsNeedPartialySync = _documentService.GetDocumentsByFavourite(exists, 0, 100);
                // Ids the server already returned are removed, so no document is listed twice.
                if (ids.Count() > 0) docsNeedPartialySync = docsNeedPartialySync.Where(x => !ids.Any(y => y.Id == x.Id)).ToList();
                foreach (var item in docsNeedPartialySync)
                {
                    // Same timestamp rule as for the server ids above.
                    syncIds.Add(new ItemSync { Id = item.Id, Timestamp = (item == null || (!exists.IsDummy && exists.SyncTimestamp == 0)) ? 0 : item.Timestamp });
                }
            }

            // Ids are grouped ten per DownloadDocumentWithAttachmentTask.
            return QueueManagerHelper.GetTasksInBatches(this, syncIds, (requestSplitter, ids2) => new DownloadDocumentWithAttachmentTask { ItemSyncs = ids2, RequestSplitter = requestSplitter }, 10);
        }

        /// <summary>
        /// Adds or overwrites a key and returns the same dictionary, so a later criterion with the
        /// same key replaces an earlier value.
        /// </summary>
        private Dictionary<string, string> SetCriterions(Dictionary<string, string> criterions, string key, string value)
        {
            if (criterions.ContainsKey(key))
            {
                criterions[key] = value;
            }
            else
            {
                criterions.Add(key, value);
            }
            return criterions;
        }

        private Filter ConstructFilter(Favourite fav)
        {
            // Every filter starts with the favourite's project document setting id and sort folder
            // CMP; Indoc on and SearchIn Fast are then set as defaults that some criteria
            // override.
            var filter = new Filter
            {
                CriterionList = new Dictionary<string, string>
                {
                    {CriterionType.ProjectDocSettingId.ToString(), fav.PrjDocSettingId.ToString()},
                    {CriterionType.SortFolder.ToString(), "CMP" },
                }
            };
            filter.CriterionList = SetCriterions(filter.CriterionList, "Indoc", "on");
            filter.CriterionList = SetCriterions(filter.CriterionList, "SearchIn", "Fast");
            // Criteria are applied in order, later ones overwrite keys set earlier, and filter
            // types not listed in the switch add nothing.
            foreach (var crit in fav.Criterions)
            {
                switch (crit.FilterType)
                {
                    case FilterType.FreeSearch:
                    case FilterType.Keyword:
                        // Free text and keyword criteria only matter for field ids -17 and -18;
                        // -18 with value -2 switches SearchIn from Fast to Normal.
                        if (crit.PrjDocSettingUfId == -17)
                        {
                            filter.CriterionList = SetCriterions(filter.CriterionList, CriterionType.SearchString.ToString(), crit.Value);
                        }
                        else if (crit.PrjDocSettingUfId == -18 && crit.Value == "-2")
                        {
                            filter.CriterionList = SetCriterions(filter.CriterionList, "Indoc", "on");
                            filter.CriterionList = SetCriterions(filter.CriterionList, "SearchIn", "Normal");
                        }
                        break;
                    case FilterType.DifferentColumns:
                        // Column criteria use the key usr_ plus the field id; this type also sets
                        // a MatchType of anywhere, e.g. field 7 gives usr_7_MatchType=anywhere and
                        // usr_7=value.
                        filter.CriterionList = SetCriterions(filter.CriterionList, "usr_" + crit.PrjDocSettingUfId + "_MatchType", "anywhere");
                        filter.CriterionList = SetCriterions(filter.CriterionList, "usr_" + crit.PrjDocSettingUfId, crit.Value);
                        break;
                    case FilterType.DifferentColumnsLookup:
                        filter.CriterionList = SetCriterions(filter.CriterionList, "usr_" + crit.PrjDocSettingUfId, crit.Value);
                        break;
                    case FilterType.Status:
                    case FilterType.Multivalue:
                        // The comma list is uppercased and the codes -1 and -2 are swapped for
                        // named states at the end of the list: "a,-1" becomes "A,PCR_OUTSTANDING".
                        var statues = crit.Value.ToUpper().Split(',').ToList();
                        if (statues.Contains("-1"))
                        {
                            statues.Remove("-1");
                            statues.Add("PCR_OUTSTANDING");
                        }
                        if (statues.Contains("-2"))
                        {
                            statues.Remove("-2");
                            statues.Add("PCR_OVERDUE");
                        }
                        
                        filter.CriterionList = SetCriterions(filter.CriterionList, CriterionType.MultiState.ToString(), string.Join(",", statues.ToArray()));
                        break;
                    case FilterType.LogicStatus:
                        // Field id -2 maps to WorkflowState, any other id to LogicState.
                        if (crit.PrjDocSettingUfId == -2)
                        {
                            filter.CriterionList = SetCriterions(filter.CriterionList, CriterionType.WorkflowState.ToString(), crit.Value);
                        }
                        else
                        {
                            filter.CriterionList = SetCriterions(filter.CriterionList, CriterionType.LogicState.ToString(), crit.Value);
                        }
                        break;
                    case FilterType.Code:
                        filter.CriterionList = SetCriterions(filter.CriterionList, CriterionType.Code.ToString(), crit.Value);
                        break;
                    case FilterType.Workflow:
                        // Field id -14 maps to WorkflowDefinition, any other id to
                        // LogicDefinition.
                        if (crit.PrjDocSettingUfId == -14)
                        {
                            filter.CriterionList = SetCriterions(filter.CriterionList, CriterionType.WorkflowDefinition.ToString(), crit.Value);
                        }
                        else
                        {
                            filter.CriterionList = SetCriterions(filter.CriterionList, CriterionType.LogicDefinition.ToString(), crit.Value);
                        }
                        break;
                }
            }

            return filter;
        }

        /// <summary>
        /// Counts server matches for a favourite using the current session and a last sync
        /// timestamp of 0; a null favourite returns 0 without a server call.
        /// </summary>
        public int GetFilterResultCount(Favourite fav)
        {
            if (fav == null)
            {
                return 0;
            }

            var filter = ConstructFilter(fav);

            var reqItem = new RequestItem();
            reqItem.Session = CXApplication.Current.Session;
            reqItem.LastSyncTimestamp = 0;
            var ids = CXApplication.ServiceManager.GetFilteredDocumentIdsForDownloading(reqItem, filter);

            return ids.Count();
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get
            {
                return TimestampDirectionType.Increase;
            }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get
            {
                return SaveTimestampType.Custom;
            }
        }


        /// <summary>
        /// Reset on each GeneratePositiveTasks call from Description.
        /// </summary>
        public bool IsSearch { get; set; }

        private IFavoriteService _favoriteService = Ioc.Resolve<IFavoriteService>();
        private IDocumentService _documentService = Ioc.Resolve<IDocumentService>();

        public override long GetTimeStamp()
        {
            // Returns 0 when the favourite no longer exists.
            var fav = _favoriteService.GetFavouriteById((int)ObjectId);
            if (fav == null)
                return 0;
            return fav.SyncTimestamp;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {
            var fav = _favoriteService.GetFavouriteById((int)ObjectId);
            // A HighTimestamp of 0 is replaced by the current local time in ticks, so the
            // favourite still records a sync point.
            fav.SyncTimestamp = syncResult.HighTimestamp == 0 ? DateTime.Now.Ticks : syncResult.HighTimestamp;
            using (var trans = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                _favoriteService.SaveFavorite(fav);
                trans.Commit();
            }
        }
        private IFavoriteService _favService = Ioc.Resolve<IFavoriteService>();
    }


}
