/*
 * Builds a folder-list view model from locally cached data on a background task. Without a saved
 * filter it adds the current folder's accessible subfolders. In every case it adds one ModuleItem
 * per stored revision listed for that folder, with display texts and offline counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager.RunTime;

namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    /// <summary>
    /// Runtime implementation of the page's view-model loader, used by the folder list fragment.
    /// </summary>
    public class RegisterFolderListPageRunTimeBindRepository:RegisterFolderListPageBindRepository
    {
        /// <summary>
        /// All work runs inside Task.Factory.StartNew and the finished model is returned.
        /// Exceptions are thrown again and reach the caller through the task.
        /// </summary>
        public override async Task<RegisterFolderListViewModel> LoadRegisterFolderListViewModelAsync(ModuleItem currentItem, Favourite favourite)
        {
            return  await Task.Factory.StartNew(() =>
                {
                    try
                    {
                        var session = CXApplication.Current.Session;
                        var registerDocViewModel = new RegisterFolderListViewModel();
                        var folders = new List<Folder>();

                        // When a saved filter is passed, no subfolders are listed, so a filtered
                        // view holds only revisions.
                        if (favourite == null)
                        {
                            folders = currentItem.Folder == null ? new List<Folder>() : CXApplication.ServiceManager.GetFolders(currentItem.Folder.Id).Where(x => x.IsAccessible).ToList();
                        }

                        foreach (Folder item in folders)
                        {
                            registerDocViewModel.Folders.Add(item);
                        }

                        // -1 entries are dropped from the folder's revision id list before the
                        // local revision lookup.
                        var revisionIds = currentItem.Folder == null ? new List<int>() : CXApplication.ServiceManager.GetRevisions(currentItem.Folder.Id).Where(x => x != -1).ToList();
                        var revisions = CXApplication.Current.RevisionService.GetRevisions(revisionIds, session.ProjectId, session.PrjUserId);

                        foreach (var item in revisions)
                        {
                            var subRevisions = new List<Revision> { item };
                            // The title falls back to the document number when there is no
                            // document or its title is null. The date is written as
                            // day.month.four-digit year. The offline count checks stored files for
                            // this single revision only.
                            ModuleItem subRevision = new ModuleItem()
                            {
                                Code = item.RegisterDoc.DocNumber,
                                Description = item.Description,
                                Title = item.RegisterDoc.Document == null ? item.RegisterDoc.DocNumber : (item.RegisterDoc.Document.Title??item.RegisterDoc.DocNumber),
                                CurrentStateFlow = item.Flow == null ? "" : item.Flow.Name,
                                DownloadedTime = item.Id,
                                Date = item.Timestamp.ToString("dd.MM.yyyy"),
                                Rev = item.RevisionIndex,
                                Revision = item,
                                OfflineAvaliableRevCount = CXApplication.Current.RevisionService.ExistsRevisionFiles(item.ProjectId, item.UserId, subRevisions).Count,
                                Level = item.RegisterDoc.Folder.Level + 1
                            };

                            // " - " stands in for the latest revision index when the document has
                            // no maximum revision.
                            subRevision.LatestRevisionIndex = item.RegisterDoc.MaxRevision == null ? " - " : item.RegisterDoc.MaxRevision.RevisionIndex;

                            registerDocViewModel.Revisions.Add(subRevision);
                        }

                        return registerDocViewModel;
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }

                });
        }
    }
}
