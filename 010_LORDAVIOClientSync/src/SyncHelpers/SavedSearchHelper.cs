/*
 * Keeps two kinds of saved-search data on the client in step with the server.
 * DownloadSavedSearchExcelFile compares the server's newest document timestamp for a folder with
 * the one stored on the local folder, and only downloads and writes the Excel file when the server
 * is newer. DownloadSavedSearches passes ids, the server lookup and SaveSaveSearches to
 * SyncServiceObject; SaveSaveSearches turns each search into a Favourite through
 * ConstructFavourite and then deletes or saves favourites in one transaction. ConstructFavourite
 * marks the matching existing favourite Deleted before mapping, so a criterion that cannot be
 * mapped turns the sync into a removal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.File.Backup;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.Core.Search;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class SavedSearchHelper : SyncHelperBase, IDisposable
    {
        #region Constructors
        public SavedSearchHelper(RequestItem requestItem)
            : base(requestItem)
        {
        }
        #endregion

        /// <summary>
        /// Returns an empty result (zero counts) when the file is skipped, missing or not a file;
        /// counts are set to 1 only after the file is written.
        /// </summary>
        public SyncResultItem DownloadSavedSearchExcelFile(int folderId)
        {
            var ret = new SyncResultItem();

            var savedSearchTimestamp = CXApplication.ServiceManager
                .GetSavedSearchMaxTimestampOfDocs(_requestItem, folderId);
            var folderService = Ioc.Resolve<IFolderService>();
            var folder = folderService.GetFolder(folderId);

            // Skip only when a download has already been recorded (stored value above 0) and the
            // server is not newer, e.g. server 500 with stored 500 skips, server 501 downloads,
            // and stored 0 always downloads.
            if (savedSearchTimestamp <= folder.SavedSearchTimestamp && folder.SavedSearchTimestamp > 0)
            {
                //No update needed.
                LoggerUtility.Log(SyncManager.Current.Logger, $"Excel File exists and is up to date. Skipping. ProjectId: {_requestItem.Session.ProjectId}, PrjUserId: {_requestItem.Session.PrjUserId}, FolderId: {folderId}");
                return ret;
            }

            var fileResponse = CXApplication.ServiceManager.GetSavedSearchExcelFile(_requestItem, folderId);
            if (fileResponse != null)
            {
                // Any response type other than File is treated as a download error and nothing is
                // written.
                if (fileResponse.Type != FileResponseType.File)
                {
                    LoggerUtility.Log(SyncManager.Current.Logger, $"Error downloading Excel File. ProjectId: {_requestItem.Session.ProjectId}, PrjUserId: {_requestItem.Session.PrjUserId}, FolderId: {folderId}");
                    return ret;
                }

                var backupPath = CXApplication.Current.FileService
                .GetSavedSearchExcelFilePath(_requestItem.Session.LoginInfo.BackupLocation, folderId);
                var directoryName = Path.GetDirectoryName(backupPath);
                // The target directory is created on demand so the file write below has somewhere
                // to go.
                if (!Directory.Exists(directoryName))
                {
                    Directory.CreateDirectory(directoryName);
                }

                CXApplication.Current.FileService.SaveDownloadFile(backupPath, fileResponse.FileData, true);
                ret.ActuallySyncedItems = 1;
                ret.FinshedItems = 1;
                // HighTimestamp here comes from the local clock, not from the server's
                // saved-search timestamp.
                ret.HighTimestamp = DateTime.Now.Ticks;
                // A server timestamp of 0 is stored as 1 so the "stored value above 0" check can
                // skip the next call: server 0 is saved as 1, and next time 0 <= 1 and 1 > 0 skips
                // the download.
                savedSearchTimestamp = savedSearchTimestamp == 0 ? 1 : savedSearchTimestamp;
                folder.SavedSearchTimestamp = savedSearchTimestamp;
                folderService.SaveFolder(folder);
            }
            else
            {
                LoggerUtility.Log(SyncManager.Current.Logger, $"Empty response downloading Excel File. ProjectId: {_requestItem.Session.ProjectId}, PrjUserId: {_requestItem.Session.PrjUserId}, FolderId: {folderId}");
            }

            return ret;
        }

        public SyncResultItem DownloadSavedSearches(IEnumerable<long> ids)
        {
            return SyncServiceObject<SavedSearch>(ids, CXApplication.ServiceManager.GetSavedSearchByIds, SaveSaveSearches);
        }

        /// <summary>
        /// HighTimestamp is reported as 0 whether or not anything was saved.
        /// </summary>
        private IDictionary<string, object> SaveSaveSearches(IEnumerable<SavedSearch> savedSearches)
        {
            IDictionary<string, object> diction = new Dictionary<string, object>();
            diction.Add("HighTimestamp", 0);

            if (savedSearches == null || !savedSearches.Any())
            {
                return diction;
            }
            
            var favService = Ioc.Resolve<IFavoriteService>();
            // Only SavedSearch favourites of the current project user are candidates for matching;
            // with no session or no session Id the lookup uses user 0.
            var existFavourites = favService.GetFavourites(CXApplication.Current.Session?.Id == null ? 0 : CXApplication.Current.Session.PrjUserId).Where(x => x.Type == FavouriteType.SavedSearch).ToList();
            var favourites = new List<Favourite>();
            var delFavouritesId = new List<int>();
            foreach (var search in savedSearches)
            {
                favourites.Add(ConstructFavourite(search, existFavourites));
            }
            //remove null
            favourites = favourites.Where(x => x != null).ToList();
            delFavouritesId = favourites.Where(x => x.Status == RowStatusType.Deleted).Select(x => x.Id).ToList();
            favourites = favourites.Where(x => x.Status == RowStatusType.New).ToList();
            //save
            var ufService = Ioc.Resolve<IFavoriteService>();
            using (ITransactionWrapper tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                // Deletes run before saves, and both commit together.
                delFavouritesId.ForEach(x => ufService.DeleteFavouriteById(x));
                favourites.ForEach(x => ufService.SaveFavorite(x));
                tran.Commit();
            }
            favourites.Clear();
            favourites = null;

            return diction;
        }

        /// <summary>
        /// Returns a new favourite that reuses the existing Id and Sequence when one matches. Returns the
        /// existing favourite, now marked Deleted, or null if none exists, when any criterion
        /// cannot be mapped; in that case the search ends up removed rather than replaced.
        /// </summary>
        Favourite ConstructFavourite(SavedSearch search, List<Favourite> existFavourites)
        {
            Favourite existFavourite = null;
            if (existFavourites != null)
            {
                // Matching is by MId, and only the first existing favourite with that MId is used.
                existFavourite = existFavourites.FirstOrDefault(x => x.MId == search.MId);
                if (existFavourite != null)//deleted already
                {
                    // Marked Deleted up front so any early return below already hands back the
                    // removal; on success this object is not returned and only lends its Id,
                    // Sequence and view status.
                    existFavourite.Status = RowStatusType.Deleted;
                }
            }

            Favourite favourite = new Favourite();
            favourite.PrjUserId = CXApplication.Current.Session?.Id == null ? 0 : CXApplication.Current.Session.PrjUserId;
            favourite.Type = FavouriteType.SavedSearch;
            favourite.IsDummy = false;
            favourite.LastSyncDate = DateTime.Now;
            favourite.Criterions = new List<FavouriteCriterion>();
            favourite.Status = RowStatusType.New;
            favourite.ViewStatues = FavourityViewStatues.Normal;

            favourite.Title = search.Folder.Name;
            favourite.MId = search.MId;

            int projectDocSettingId = 0;
            // Only the first id of the comma-separated list is used: "12,15" gives 12, and an
            // empty or non-numeric first entry leaves 0.
            int.TryParse(search.SearchPrjDocSettingIds.Split(",").FirstOrDefault(), out projectDocSettingId);
            favourite.PrjDocSettingId = projectDocSettingId;
            favourite.LastSyncCount = search.SearchResultCount;
            favourite.IsDownloadAttachments = true;

            // All userfield settings named by the criteria are fetched in one call before the
            // loop.
            var prjDocSettingUfIds = search.Criteria.Where(x => x.SearchCriterionType == SearchCriterionType.Userfield).Select(x => x.UserfieldId).ToList();
            var prjDocSettingUfs = Ioc.Resolve<IUserfieldService>().GetPrjDocSettingUserFields(prjDocSettingUfIds);
            foreach (var cri in search.Criteria)
            {
                if (cri.SearchCriterionType == SearchCriterionType.Userfield)
                {
                    // Settings are matched on UserFieldBaseId against the criterion's UserfieldId;
                    // a criterion with no match abandons the whole mapping.
                    var prjDocSettingUf = prjDocSettingUfs.FirstOrDefault(x => x.UserFieldBaseId == cri.UserfieldId);
                    if (prjDocSettingUf == null)
                    {
                        return existFavourite;
                    }
                    favourite.Criterions.Add(new FavouriteCriterion()
                    {
                        FilterType = (prjDocSettingUf.UserField.Type == UserFieldType.Date || prjDocSettingUf.UserField.Type == UserFieldType.DateTime)
                            ? FilterType.Userfield_DateType
                            : FilterType.Userfield_Others,
                        Name = prjDocSettingUf.UserField.Code,
                        PrjDocSettingUfId = prjDocSettingUf.Id,
                        Value = cri.Value
                    });
                    continue;
                }

                // Criteria that are neither Userfield nor Normal with a SearchNormalCriterion fall
                // through both branches and are skipped without a criterion being added.
                if (cri.SearchCriterionType == SearchCriterionType.Normal && cri.SearchNormalCriterion != null)
                {
                    // Names with the "pcr_" prefix map to fixed filters; an unrecognised "pcr_"
                    // name abandons the mapping through the default case.
                    if (cri.SearchNormalCriterion.Name.StartsWith("pcr_"))
                    {
                        switch (cri.SearchNormalCriterion.Name)
                        {
                            case "pcr_text":
                                favourite.Criterions.Add(new FavouriteCriterion()
                                {
                                    FilterType = FilterType.Document_Status,
                                    Name = FilterTypeId.Page_Text.ToString(),
                                    PrjDocSettingUfId = (int)FilterTypeId.Page_Text,
                                    Value = cri.Value
                                });
                                break;
                            case "pcr_status":
                                var status = new FavouriteCriterion()
                                {
                                    FilterType = FilterType.Status,
                                    Name = FilterTypeId.Document_Status.ToString().ToUpper(),
                                    PrjDocSettingUfId = (int)FilterTypeId.Document_Status,
                                    Value = cri.Value.Replace("\t", ",")
                                };
                                // The list is uppercased and the two special tokens are replaced
                                // by codes appended at the end, e.g. "Approved\tpcr_overdue"
                                // becomes "APPROVED,-2"; Remove drops only the first occurrence of
                                // each token.
                                var statusValues = status.Value.ToUpper().Split(',').ToList();
                                if (statusValues.Contains("PCR_OUTSTANDING"))
                                {
                                    statusValues.Remove("PCR_OUTSTANDING");
                                    statusValues.Add("-1");
                                }
                                if (statusValues.Contains("PCR_OVERDUE"))
                                {
                                    statusValues.Remove("PCR_OVERDUE");
                                    statusValues.Add("-2");
                                }
                                status.Value = string.Join(",", statusValues);
                                favourite.Criterions.Add(status);
                                break;
                            case "pcr_attention1":
                                favourite.Criterions.Add(new FavouriteCriterion()
                                {
                                    FilterType = FilterType.Other_Status,
                                    Name = FilterTypeId.Attention.ToString(),
                                    PrjDocSettingUfId = (int)FilterTypeId.Attention,
                                    Value = cri.Value.Replace("\t", ",")
                                });
                                break;
                            case "pcr_copy":
                                favourite.Criterions.Add(new FavouriteCriterion()
                                {
                                    FilterType = FilterType.Other_Status,
                                    Name = FilterTypeId.Copy.ToString(),
                                    PrjDocSettingUfId = (int)FilterTypeId.Copy,
                                    Value = cri.Value.Replace("\t", ",")
                                });
                                break;
                            case "pcr_reference":
                                favourite.Criterions.Add(new FavouriteCriterion()
                                {
                                    FilterType = FilterType.Document_No,
                                    Name = FilterTypeId.Reference.ToString(),
                                    PrjDocSettingUfId = (int)FilterTypeId.Reference,
                                    Value = cri.Value
                                });
                                break;
                            // "pcr_after" and "pcr_before" share the DocumentDate name and differ
                            // only in PrjDocSettingUfId.
                            case "pcr_after":
                                favourite.Criterions.Add(new FavouriteCriterion()
                                {
                                    FilterType = FilterType.Status_DateType,
                                    Name = FilterTypeId.DocumentDate.ToString(),
                                    PrjDocSettingUfId = -14,
                                    Value = cri.Value
                                });
                                break;
                            case "pcr_before":
                                favourite.Criterions.Add(new FavouriteCriterion()
                                {
                                    FilterType = FilterType.Status_DateType,
                                    Name = FilterTypeId.DocumentDate.ToString(),
                                    PrjDocSettingUfId = -15,
                                    Value = cri.Value
                                });
                                break;
                            default:
                                return existFavourite;
                        }//endof switch
                        continue;
                    }//end of 'pcr_'
                    // Other Normal names must be one of the three below; "Indoc" and "InAtch" are
                    // accepted but add no criterion, and any other name abandons the mapping.
                    switch (cri.SearchNormalCriterion.Name)
                    {
                        case "Indoc":
                            break;
                        case "InAtch":
                            break;
                        case "SearchIn":
                            favourite.Criterions.Add(new FavouriteCriterion()
                            {
                                FilterType = FilterType.Document_Status,
                                Name = FilterTypeId.SearchAll.ToString(),
                                PrjDocSettingUfId = (int)FilterTypeId.SearchAll,
                                Value = cri.Value == "Fast" ? "-1" : "-2"
                            });
                            break;
                        default:
                            return existFavourite;
                    }//end of switch
                    continue;
                }
            }//end of foreach

            // Reusing the existing Id and Sequence lets the new favourite take the old one's
            // place; the old view status is kept only when Equals reports the two as equal,
            // otherwise it resets to Normal.
            if (existFavourite != null)
            {
                if (favourite.Equals(existFavourite))
                {
                    favourite.ViewStatues = existFavourite.ViewStatues;
                }
                favourite.Id = existFavourite.Id;
                favourite.Sequence = existFavourite.Sequence;
            }

            return favourite;
        }


        public void Dispose()
        {
        }
    }
}
