/*
 * Builds the lists, groups and counts that an Android client shows when browsing project folders,
 * document types, register revisions, hotlist documents and revision plans. Each public method
 * reads the current session, resolves IFolderService or IRevisionService through Ioc, and passes
 * the fetched data through the private Convert methods, which turn folders, document settings,
 * revisions and documents into ModuleItem rows inside ModuleGroup sections. Folder lists go
 * through FilterFolders first, so the module exclusion list applies to every folder-based entry
 * point except LoadDocumentTypeListViewModel. The converters issue more count queries for each
 * folder they turn into a row, so building a list costs several service calls per item. Some
 * conversions also change the passed objects: folders get IsRegisterFolder reset and documents can
 * get IsConflict set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.Core.Register;

namespace LORDAVIO.Client.Android.UIHelper.UIManagers
{
    public class ModuleManager
    {
        /// <summary>
        /// Backing field for Current; it is created on the first read of Current and that same
        /// instance is returned afterwards.
        /// </summary>
        public static ModuleManager _ModuleManager;

        public static ModuleManager Current
        {
            get
            {
                if (null == _ModuleManager)
                {
                    _ModuleManager = new ModuleManager();
                }

                return _ModuleManager;
            }
        }

        #region Declaration

        // Filter irrelevant Folder for Android
        private string[] _moduleFilter = { "CAL", "DBDN", "RDS", "MTG", "VLT", "RBS", "FCDIR", "TSK", "VARB", "PPC", "TSH", "BTR", "BGT", "DIA", "VAR", "CLM", "CTR", "FOR", "ITP", "CPI", "NB", "PRT", "PRG", "CXM01", "ACTV", "CONFIG", "TD", "TENDERS", "BVR", "HCV" };

        /// <summary>
        /// Filter out the irrelevant modules
        /// </summary>
        /// <param name="folders">Folder to be filter out</param>
        /// <returns>Returns the filtered folder.</returns>
        public List<Folder> FilterFolders(IList<Folder> folders)
        {
            // The second segment of FullPath is the module code, so "/CAL/Sub/" splits into "",
            // "CAL", "Sub", "" and is excluded because "CAL" is in the list. A path with no '/'
            // yields string.Empty, which is not in the list, so that folder is kept. Only the path
            // side is upper-cased, so the filter entries must stay upper-case. Survivors are
            // ordered by Name.
            return folders.Where(x => !_moduleFilter.Contains(x.FullPath.Split('/').Length > 1 ? x.FullPath.Split('/')[1].ToUpper() : string.Empty))
                    .OrderBy(x => x.Name)
                    .ToList();
        }

        /// <summary>
        /// Returns null rather than an empty array when there is no session. Otherwise it fetches
        /// the project's top-level folders, filters them, and converts them into rows. The
        /// conversion also drops folders that have nothing beneath them.
        /// </summary>
        public ModuleItem[] LoadModuleItems()
        {
            var session = CXApplication.Current.Session;
            if (null == session)
            {
                return null;
            }

            IList<Folder> folders = Ioc.Resolve<IFolderService>().GetTopLevelFolders(session.ProjectId, session.PrjUserId);

            // Filter out Package on Android
            folders = FilterFolders(folders);

            ModuleItem[] results = ConvertFolderToModuleItems(folders);

            return results;
        }

        #endregion

        #region Module

        /// <summary>
        /// Gets the current folder module item with location path.
        /// </summary>
        /// <param name="folderId">Folder identifier</param>
        /// <returns>Returns the module item for the current folder</returns>
        public ModuleItem LoadModuleItem(int folderId)
        {
            // A single folder fetched by id goes through the same module filter, so a direct
            // lookup cannot reach a module that the top-level list hides.
            Folder folder     = Ioc.Resolve<IFolderService>().GetFolder(folderId);
            // The result is null when the folder's module is filtered out. No module item is
            // built in that case.
            List<Folder> list = FilterFolders(new List<Folder>() { folder });

            Folder filtered = list.FirstOrDefault();
            return null == filtered ? null : ConvertFolderToModuleItem(filtered);
        }

        /// <summary>
        /// Loads the document type list view model.
        /// </summary>
        /// <returns>The document type list view model.</returns>
        /// <param name="parent">Parent.</param>
        public DocumentTypeListViewModel LoadDocumentTypeListViewModel(ModuleItem parent)
        {
            // With a null parent, the model lists every document setting in the project that
            // allows creating new documents, with no sub folders. With a parent, it lists the
            // parent's sub folders and the settings under the parent's path, without the
            // IsAllowCreateNew filter and without FilterFolders. With no session, both lists stay
            // empty.
            var model   = new DocumentTypeListViewModel();
            var session = CXApplication.Current.Session;

            IFolderService folderService = Ioc.Resolve<IFolderService>();

            IList<Folder> subFolders = new List<Folder>();
            IList<PrjDocSetting> settings = new List<PrjDocSetting>();
            if (null == parent)
            {
                if (null != session)
                {
                    // Fetch all Doc Type like a hot list like.
                    settings = folderService.GetPrjDocSettings(session.ProjectId, session.PrjUserId)
                        .Where(x => x.IsAllowCreateNew)
                        .OrderBy(x => x.DocumentSetting.Code)
                        .ToList();
                }
            }
            else
            {
                if (null != session)
                {
                    subFolders = folderService.GetSubFolders(session.ProjectId, session.PrjUserId, parent.Id)
                        .OrderBy(x => x.Name)
                        .ToList();

                    settings = folderService.GetPrjDocSettings(session.ProjectId, session.PrjUserId, parent.Path)
                        .OrderBy(x => x.DocumentSetting.Code)
                        .ToList();
                }
            }

            // Groups stays null when there is neither a sub folder nor a setting, so callers must
            // check the Has flags or null before reading Groups.
            model.HasSubFolders     = subFolders.Count > 0;
            model.HasDocumentSettings = settings.Count > 0;
            if (model.HasSubFolders || model.HasDocumentSettings)
            {
                model.Groups = new List<ModuleGroup>();
            }

            if (model.HasSubFolders)
            {
                ModuleItem[] subFolderItems = ConvertFolderToModuleItems(subFolders);
                // HasSubFolders can be true while no "Sub Folders" group is added, because the
                // conversion drops folders whose own counts are zero.
                if (subFolderItems.Count() > 0)
                {
                    var subFolderGroup = new ModuleGroup()
                    {
                        Name  = "Sub Folders",
                        Items = new List<ModuleItem>()
                    };

                    subFolderGroup.Items.AddRange(subFolderItems);
                    model.Groups.Add(subFolderGroup);
                }
            }

            if (model.HasDocumentSettings)
            {
                var settingGroup = new ModuleGroup()
                {
                    Name  = "Document Types",
                    Items = new List<ModuleItem>()
                };

                // ConvertDocSettingsToItems is a lazy iterator; AddRange here is what actually
                // builds the items.
                settingGroup.Items.AddRange(ConvertDocSettingsToItems(settings));
                model.Groups.Add(settingGroup);
            }

            return model;
        }

        /// <summary>
        /// Loads the registers.
        /// </summary>
        /// <returns>The registers.</returns>
        /// <param name="parent">Parent.</param>
        /// <param name="BussinessFavourite">Bussiness favourite.</param>
        public RegisterFolderListViewModel LoadRegisters(ModuleItem parent, Favourite BussinessFavourite)
        {
            // Works in one of three modes. A null parent lists the user's offline revisions. A
            // parent with no favourite lists that folder's sub folders in letter sections,
            // followed by its revisions. A favourite lists the latest revisions matching that
            // favourite. In every mode the revisions end up in one "Top Level" group added after
            // any folder sections.
            var model   = new RegisterFolderListViewModel();
            var session = CXApplication.Current.Session;

            IFolderService folderService     = Ioc.Resolve<IFolderService>();
            IRevisionService revisionService = Ioc.Resolve<IRevisionService>();

            IList<Revision> revisions = new List<Revision>();
            if (null == parent)
            {
                revisions = revisionService.GetOfflineRevisions(session.PrjUserId)
                    .OrderBy(x => x.RegisterDoc.Document.Reference)
                    .ToList();

                model.HasSubFolders = false;
                model.HasRevisions = revisions.Count > 0;
                model.HasSubItems  = model.HasRevisions;
                if (model.HasSubItems)
                {
                    model.Groups = new List<ModuleGroup>();
                }
            }
            else if (null == BussinessFavourite)
            {
                // The first ordering is undone by FilterFolders, which sorts by Name, so the list
                // is sorted again by upper-cased Description afterwards.
                var subFolders = folderService.GetSubFolders(session.ProjectId, session.PrjUserId, parent.Id)
                    .OrderBy(x => x.Description.ToUpper())
                    .ToList();

                // Filter out Package on Android
                // sub folders title order by upper case
                subFolders = FilterFolders(subFolders)
                                .OrderBy(x => x.Description.ToUpper())
                                .ToList();

                revisions = revisionService.GetRevisions(parent.Id, session.PrjUserId)
                    .OrderBy(x => x.RegisterDoc.Document.Reference)
                    .ToList();

                model.HasSubFolders = subFolders.Count > 0;
                model.HasRevisions  = revisions.Count > 0;
                model.HasSubItems  = subFolders.Count > 0 || revisions.Count > 0;
                if (model.HasSubItems)
                {
                    model.Groups = new List<ModuleGroup>();
                }

                if (model.HasSubFolders)
                {
                    model.Indexs = new List<string>();
                    // Folders receives the list before the Unfiled folder is taken out below, so
                    // it still contains that folder.
                    model.Folders = subFolders;

                    // To find group by first capitalized letter for folder name
                    if (parent.Level == 0)
                    {
                        string sectionTitle  = "Unfiled";
                        string unfiledCode = "UNFILED";
                        // The Unfiled folder is matched on Description without regard to case. It
                        // is removed from the letter sections and appended as its own "Unfiled"
                        // section after them, without an index entry.
                        Folder unfiledFolder = subFolders.FirstOrDefault(x => x.Description.ToUpper() == unfiledCode);
                        if (null != unfiledFolder)
                        {
                            subFolders = subFolders.Where(x => x.Description.ToUpper() != unfiledCode).ToList();
                        }

                        // Sections are keyed by the first upper-cased character of Description.
                        // Because the list is already sorted that way and GroupBy keeps
                        // first-appearance order, the sections come out alphabetical. For example,
                        // "design", "Drawings" and "Electrical" give section "D" with two rows,
                        // then "E". A section whose only folder is named DBUP still gets a letter
                        // and an index entry, but has no rows.
                        var subFolderGroups = subFolders.GroupBy(x => x.Description.ToUpper().Substring(0, 1));
                        foreach (var group in subFolderGroups)
                        {
                            var moduleGroup = new ModuleGroup()
                            {
                                Name  = group.Key,
                                Items = new List<ModuleItem>()
                            };

                            moduleGroup.Items.AddRange(ConvertRegisterFoldersToItems(group.ToList()));
                            model.Groups.Add(moduleGroup);
                            model.Indexs.Add(group.Key);
                        }

                        if (null != unfiledFolder)
                        {
                            var moduleGroup = new ModuleGroup()
                            {
                                Name  = sectionTitle,
                                Items = new List<ModuleItem>()
                            };

                            moduleGroup.Items.Add(ConvertRegisterFolderToItem(unfiledFolder));
                            model.Groups.Add(moduleGroup);
                        }
                    }
                    else
                    {
                        // Below level 0, the same letter grouping is used, with no Unfiled
                        // section.
                        var subFolderGroups = subFolders.GroupBy(x => x.Description.ToUpper().Substring(0, 1));
                        foreach (var group in subFolderGroups)
                        {
                            var moduleGroup = new ModuleGroup()
                            {
                                Name  = group.Key,
                                Items = new List<ModuleItem>()
                            };

                            moduleGroup.Items.AddRange(ConvertRegisterFoldersToItems(group.ToList()));
                            model.Groups.Add(moduleGroup);
                            model.Indexs.Add(group.Key);
                        }
                    }
                }
            }
            else
            {
                revisions = revisionService.GetLatestRevisionsByFavourite(BussinessFavourite, session.PrjUserId)
                    .OrderBy(x => x.RegisterDoc.Document.Reference)
                    .ToList();

                model.HasSubFolders = false;
                model.HasRevisions   = revisions.Count > 0;
                model.HasSubItems    = model.HasRevisions;
                if (model.HasSubItems)
                {
                    model.Groups = new List<ModuleGroup>();
                }
            }

            if (model.HasRevisions)
            {
                model.Revisions = revisions;
                // The revision rows carry the parent's Folder, or null in offline mode, so they
                // can refer back to the folder they were listed from.
                var moduleGroup = ConstructGroup(revisions, null == parent ? null : parent.Folder);
                model.Groups.Add(moduleGroup);
            }

            if (model.HasSubFolders)
            {
                // Only the name of this group is used: "#" becomes the last index entry, after the
                // letters, and the group is not added to Groups.
                var moduleGroup = new ModuleGroup()
                {
                    Name = "#"
                };
                model.Indexs.Add(moduleGroup.Name);
            }

            return model;
        }

        /// <summary>
        /// Refreshes the model.
        /// </summary>
        /// <returns>The model.</returns>
        /// <param name="model">Model.</param>
        /// <param name="forSearchString">For search string.</param>
        public RegisterFolderListViewModel RefreshModel(RegisterFolderListViewModel model, string forSearchString)
        {
            // Leaves the model untouched, including any earlier SearchGroups, when there is no
            // model, no group, no revision, or an empty search string. Otherwise it matches
            // Revisions whose document Title or Reference contains the text, ignoring case; for
            // example "ab" matches Reference "DWG-AB-01". The matches replace SearchGroups as one
            // "Top Level" group with no folder. Groups and Revisions are left as they were.
            if (null == model)
            {
                return model;
            }

            if (null == model.Groups || model.Groups.Count == 0 || model.HasRevisions == false)
            {
                return model;
            }

            if (null == forSearchString)
            {
                return model;
            }

            if (string.IsNullOrEmpty(forSearchString))
            {
                return model;
            }

            var results = model.Revisions.Where(x => null != x.RegisterDoc.Document 
                                                     && (
                                                         (string.IsNullOrEmpty(x.RegisterDoc.Document.Title) == false
                                                             && x.RegisterDoc.Document.Title.ToLower().Contains(forSearchString.ToLower()))
                                                         || (string.IsNullOrEmpty(x.RegisterDoc.Document.Reference) == false
                                                             && x.RegisterDoc.Document.Reference.ToLower().Contains(forSearchString.ToLower())))
                                                    ).ToList();

            model.SearchGroups = new List<ModuleGroup>();
            model.SearchGroups.Add(ConstructGroup(results, null));
            return model;
        }

        /// <summary>
        /// Orders hotlist sections as "Requires Attention" (ID -2), "Drafts" (-1) and "For
        /// Approval" (0), followed by one section per document type for everything else. Conflicts
        /// are taken from the full input before any user filtering, so a conflict appears even when
        /// the current user is neither author nor addressee.
        /// </summary>
        public IList<ModuleGroup<CxDocument>> ConvertDocumentsToHotlistModuleItem(IList<CxDocument> documents, 
            bool isHotList, string hotPrjUserCode = "")
        {
            IDictionary<string, ModuleGroup<CxDocument>> hotlistModuleGroups = new Dictionary<string, ModuleGroup<CxDocument>>();
            IList<ModuleGroup<CxDocument>> results = new List<ModuleGroup<CxDocument>>();
            var prjectUser = CXApplication.Current.Session.PrjUser;

            // Search conflict documents first.
            var conflictsList = documents.Where(x => x.IsConflict).ToList();
            if (conflictsList.Count > 0)
            {
                ModuleGroup<CxDocument> conflictGrop = new ModuleGroup<CxDocument>();
                conflictGrop.ID = -2;
                conflictGrop.Name = "Requires Attention";
                hotlistModuleGroups.Add(conflictGrop.Name, conflictGrop);
                conflictGrop.Items = conflictsList;
                results.Add(conflictGrop);
            }

            // Filter by assgned document for cxdms.
            if (isHotList == false)
            {
                // Outside hotlist mode, only documents authored by the current user remain.
                documents = documents.Where(x => x.AuthorPrjUserCode == prjectUser.PrjUserCode).ToList();
            }
            else
            {
                // In hotlist mode, a document stays when the current user is its author, is one of
                // its addressees, or any address is marked Hot "A" or "Y". It must also have a
                // status that is neither closed nor pending.
                documents = documents.Where(x => {
                    // filter out the not authore and not assigned draft documnets.
                    if ((x.AuthorPrjUserCode == prjectUser.PrjUserCode || (x.Addresses.Any()
                                              && x.Addresses.Any(y => y.PrjUserCode == prjectUser.PrjUserCode || y.Hot == "A" || y.Hot == "Y"))))
                    {
                        // filter out the close and pending documents.
                        if (x.PrjDocSettingDocStatus.DocumentStatus.IsClose == false
                            && x.PrjDocSettingDocStatus.DocumentStatus.IsPending == false)
                        {
                            return true;
                        }

                        return false;
                    }

                    return false;
                }).ToList();
            }

            // Second, search the drafts documents.
            var draftsList = documents.Where(x => x.PrjDocSettingDocStatus.IsDraftForHotlist && x.PrjDocSettingDocStatus.DocumentStatus.IsForApproval == false).ToList();
            if (draftsList.Count > 0)
            {
                ModuleGroup<CxDocument> darftGroup = new ModuleGroup<CxDocument>();
                darftGroup.ID = -1;
                darftGroup.Name = "Drafts";
                hotlistModuleGroups.Add(darftGroup.Name, darftGroup);
                darftGroup.Items = draftsList;
                results.Add(darftGroup);
            }

            // Thrid, search for approval documents.
            var forApproValList = documents.Where(x => x.PrjDocSettingDocStatus.DocumentStatus.IsForApproval).ToList();
            if (forApproValList.Count > 0)
            {
                ModuleGroup<CxDocument> forApprovalGroup = new ModuleGroup<CxDocument>();
                forApprovalGroup.ID = 0;
                forApprovalGroup.Name = "For Approval";

                hotlistModuleGroups.Add(forApprovalGroup.Name, forApprovalGroup);

                // filter out the author.
                forApprovalGroup.Items = isHotList
                    ? forApproValList.Where(x => x.GetForApproval().Any(m => m.PrjUserCode == CXApplication.Current.Session.PrjUser.PrjUserCode)
                                                 || x.AuthorPrjUserCode != CXApplication.Current.Session.PrjUser.PrjUserCode).ToList()
                    : forApproValList;

                if (forApprovalGroup.Items.Count > 0)
                {
                    results.Add(forApprovalGroup);
                }
            }

            // Fourth, search the rest documents.
            documents = documents.Where(x => forApproValList.All(y => y.Id != x.Id)
                                             && draftsList.All(y => y.Id != x.Id)
                                             && conflictsList.All(y => y.Id != x.Id))
                                        .ToList();

            // Each conflict marks the document it was copied from, found by OriginalDocumentId, as
            // IsConflict. This changes the caller's objects and only reaches originals still among
            // the remaining documents.
            foreach (var conflictDoc in conflictsList)
            {
                var originDoc = documents.FirstOrDefault(x => x.Id == conflictDoc.OriginalDocumentId);
                if (null != originDoc)
                {
                    originDoc.IsConflict = true;
                }
            }

            if (isHotList)
            {
                // hotPrjUserCode is compared as comma-separated quoted codes such as "'U1','U2'",
                // since each address code is wrapped in quotes before lookup. A space after a
                // comma therefore stops that code from matching. With the default empty string,
                // the split gives one empty entry and no document remains.
                var prjUserCodeList = hotPrjUserCode.Split(',').ToList();
                documents = documents.Where(x => x.Addresses.Any(y => y.Code == "A" 
                                                && y.Sequence == -1 
                                                && prjUserCodeList.Contains(string.Format("'{0}'", y.PrjUserCode)) )).ToList();
            }

            // search top level from sub folder.
            var rests = ConvertDocumentsToModuleItem(documents);
            // Status sections always come before the document-type sections.
            rests = results.Concat(rests).ToList();

            return rests;
        }

        /// <summary>
        /// Groups documents by their document setting Id, in the order each setting is first met.
        /// Each section is named by the setting's Title, or by its Code when the Title is empty,
        /// and carries the setting Id as its ID.
        /// </summary>
        public IList<ModuleGroup<CxDocument>> ConvertDocumentsToModuleItem(IList<CxDocument> documents)
        {
            IDictionary<string, ModuleGroup<CxDocument>> docSettingGroups = new Dictionary<string, ModuleGroup<CxDocument>>();
            IList<ModuleGroup<CxDocument>> results = new List<ModuleGroup<CxDocument>>();

            //Group the document by document type
            foreach (var document in documents)
            {
                ModuleGroup<CxDocument> groupHeader = null;
                var docSettingId = document.PrjDocSetting.Id.ToString();
                if (docSettingGroups.ContainsKey(docSettingId))
                {
                    groupHeader = docSettingGroups[docSettingId];
                }
                else
                {
                    groupHeader = new ModuleGroup<CxDocument>();
                    groupHeader.ID = document.PrjDocSetting.Id;
                    groupHeader.Name = string.IsNullOrEmpty(document.PrjDocSetting.DocumentSetting.Title) ? document.PrjDocSetting.DocumentSetting.Code :
                            document.PrjDocSetting.DocumentSetting.Title;
                    docSettingGroups.Add(docSettingId, groupHeader);
                    results.Add(groupHeader);
                }

                groupHeader.Items.Add(document);
            }

            return results;
        }

        /// <summary>
        /// Constructs the module group.
        /// </summary>
        /// <returns>The group.</returns>
        /// <param name="revisions">Revisions.</param>
        private ModuleGroup ConstructGroup(IList<Revision> revisions, Folder folder)
        {
            // Wraps all given revisions in one section named "Top Level".
            ModuleGroup moduleGroup = new ModuleGroup()
            {
                Name  = "Top Level",
                Items = new List<ModuleItem>()
            };

            moduleGroup.Items.AddRange(ConvertRevisionsToItems(revisions, folder));

            return moduleGroup;
        }

        #endregion

        #region Convert

        /// <summary>
        /// A non-register folder counts the document types under its FullPath, while a register
        /// folder counts its revisions. Each call resolves a service and makes its own query.
        /// </summary>
        private int GetModuleSubEntityCount(Folder folder)
        {
            int subEntityCount = 0;
            var session = CXApplication.Current.Session;
            if (!folder.IsRegisterFolder)
            {
                subEntityCount = Ioc.Resolve<IFolderService>()
                                .GetFolderDocTypeCount(session.ProjectId, session.PrjUserId, folder.FullPath);
            }
            else
            {
                subEntityCount = Ioc.Resolve<IRevisionService>()
                                .GetRevisionCount(session.ProjectId, session.PrjUserId, folder.FullPath);
            }

            return subEntityCount;
        }

        private int GetSubFolderCount(Folder folder)
        {
            var session = CXApplication.Current.Session;
            int subFolderCount = Ioc.Resolve<IFolderService>()
                            .GetSubFolderCount(session.ProjectId, session.PrjUserId, folder.FullPath);

            return subFolderCount;
        }

        /// <summary>
        /// Used for top-level and module folders. The exact path "/PUBDIR/" gets the title
        /// "Publication Space". Other folders use Description, or Name when Description is null; an
        /// empty Description is kept as it is.
        /// </summary>
        private ModuleItem ConvertFolderToModuleItem(Folder folder)
        {
            var item = new ModuleItem();
            item.Id          = folder.Id;
            bool isPublicationSpace = folder.FullPath == "/PUBDIR/";
            item.Title       = isPublicationSpace ? "Publication Space" : folder.Description ?? folder.Name;
            item.Code        = folder.Name;
            item.Path        = folder.FullPath;

            // Overwrites the folder's own flag: true only for "/PUBDIR/" and false for every other
            // folder. It must be set before the count below, so that the publication space counts
            // revisions while other folders count document types.
            folder.IsRegisterFolder = isPublicationSpace;

            // Calculate the number of documents
            item.SubEntityCount = GetModuleSubEntityCount(folder);

            int subFolderCount = GetSubFolderCount(folder);
            // A row shows its indicator and count only when it has either documents or sub
            // folders; otherwise ConvertFolderToModuleItems drops it.
            item.HasSubItems = (item.SubEntityCount > 0 || subFolderCount > 0);
            item.IsShowIndicator = item.HasSubItems;
            item.IsShowCount = item.HasSubItems;

            item.IsRegisterFolder = folder.IsRegisterFolder;
            item.Description = folder.Description;
            item.Icon      = "SubFolder";
            item.Folder    = folder;

            return item;
        }

        private ModuleItem[] ConvertFolderToModuleItems(IList<Folder> folders)
        {
            List<ModuleItem> results = new List<ModuleItem>();
            // Null or empty input gives an empty array rather than null.
            if (null == folders || folders.Count == 0)
            {
                return results.ToArray();
            }

            foreach (var folder in folders)
            {
                ModuleItem item = ConvertFolderToModuleItem(folder);

                // Register/Pubdir remove the row from the UI if there are no subentities anywhere below it in the hierarchy
                if (item != null && (item.HasSubItems || item.HasSubFolders))
                {
                    results.Add(item);
                }
            }
            return results.ToArray();
        }

        /// <summary>
        /// Null or empty settings yield no items. Each item's Id is the project setting Id, and its
        /// title falls back to the Code when Title is empty.
        /// </summary>
        private IEnumerable<ModuleItem> ConvertDocSettingsToItems(IList<PrjDocSetting> settings)
        {
            List<ModuleItem> results = new List<ModuleItem>();
            if (null != settings)
            {
                if (settings.Count == 0)
                {
                    yield break;
                }

                foreach (var setting in settings)
                {
                    yield return new ModuleItem()
                    {
                        Id             = setting.Id,
                        Title          = !string.IsNullOrEmpty(setting.DocumentSetting.Title) ? setting.DocumentSetting.Title : setting.DocumentSetting.Code,
                        Code           = setting.DocumentSetting.Code,
                        Icon           = "DocType",
                        IsShowCount    = false,
                        IsShowIndicator = true,
                    };
                }
            }
        }

        /// <summary>
        /// Rows for folders that ConvertRegisterFolderToItem rejects are left out, so the result
        /// can be shorter than the input.
        /// </summary>
        private ModuleItem[] ConvertRegisterFoldersToItems(IList<Folder> folders)
        {
            List<ModuleItem> results = new List<ModuleItem>();
            if (null == folders || folders.Count == 0)
            {
                return results.ToArray();
            }

            foreach (var folder in folders)
            {
                ModuleItem item = ConvertRegisterFolderToItem(folder);
                if (null != item)
                {
                    results.Add(item);
                }
            }
            return results.ToArray();
        }

        private ModuleItem ConvertRegisterFolderToItem(Folder folder)
        {
            // Filter out unwanted module sections 
            if (folder.Name == "DBUP")
            {
                return null;
            }

            var session = CXApplication.Current.Session;
            ModuleItem item = new ModuleItem();
            item.Identifier      = "FolderCell";
            item.Id              = folder.Id;
            item.Title           = folder.Description ?? folder.Name;
            item.Level           = folder.Level;
            item.Code            = folder.Name;
            item.Path            = folder.FullPath;

            // Calculate the number of documents
            item.SubEntityCount = GetModuleSubEntityCount(folder);

            // Calculate the number of sub items
            int subItemCount = GetSubFolderCount(folder);
            item.HasSubItems     = (item.SubEntityCount > 0 || subItemCount > 0);

            // Unlike ConvertFolderToModuleItem, this keeps the folder's existing IsRegisterFolder
            // flag instead of resetting it.
            item.IsRegisterFolder = folder.IsRegisterFolder;
            item.Description  = folder.Description;
            item.Icon       = "SubFolder";
            item.Height      = 50;
            item.Folder     = folder;

            // Offline available
            item.OfflineAvaliableRevCount = folder.IsGetCount ? Ioc.Resolve<IRevisionService>().GetRevisionCount(session.ProjectId,
                                                                                                                           session.PrjUserId,
                                                                                                                           folder.FullPath,
                                                                                                                           true) : 0;
            // Flags a partial download: 3 offline of 10 documents gives true, while 0 or 10 of 10
            // gives false.
            item.IsGetUpdate              = item.OfflineAvaliableRevCount > 0 && item.OfflineAvaliableRevCount < item.Folder.SubDocCount ? true : false;

            return item;
        }

        //Convert the folder and registered documents to an item list for table view.
        private IList<ModuleItem> ConvertRevisionsToItems(IList<Revision> revisions, Folder folder)
        {
            List<ModuleItem> results = new List<ModuleItem>();
            if (null == revisions || revisions.Count == 0)
            {
                return results;
            }

            foreach (Revision revision in revisions)
            {
                ModuleItem item = new ModuleItem()
                {
                    Identifier = "FileCell",
                };

                // A revision without a document still produces a row, with an empty Title and
                // Description.
                var document = revision.RegisterDoc.Document;
                item.Description  = document != null ? document.Reference : string.Empty;
                item.Title        = document != null ? document.Title : string.Empty;
                item.Rev          = revision.Value;
                item.Date         = revision.RevisionTime.ToLocalTime().Todd_MMM_yyString();
                item.Icon       = "Document_Form";
                item.Height       = 60;
                item.Revision     = revision;
                item.Folder       = folder;
                // Used as a 0-or-1 flag: Offline, FullyCached and Outdated downloads count as
                // available, and any other type does not.
                item.OfflineAvaliableRevCount = revision.DownloadFileType == DownloadFileType.Offline
                                                || revision.DownloadFileType == DownloadFileType.FullyCached
                                                || revision.DownloadFileType == DownloadFileType.Outdated ? 1 : 0;

                results.Add(item);
            }
            return results;
        }

        /// <summary>
        /// When the first plan's setting disallows pinning any plan, the result is grouped: each
        /// category gets a header row with ParentId 0, followed by its plan rows. Otherwise only
        /// plan rows are produced, and they still carry the category Id as ParentId. A header from
        /// lastPlanModels that was expanded stays expanded; all other headers start collapsed,
        /// which keeps expansion state across a reload.
        /// </summary>
        public IList<RevisionPlanModel> ConvertToRevisionPlanModel(IList<RevisionPlan> revisionPlans, IList<RevisionPlanModel> lastPlanModels = null, int prjDocsettingId = 0)
        {
            var results = new List<RevisionPlanModel>();
            if (null == revisionPlans || revisionPlans.Count == 0)
            {
                return results;
            }

            bool isGrouping = revisionPlans.First().planSetting.IsAllowPinAnyPlan == false;
            IList<RevisionPlanModel> lastPlanModel = null == lastPlanModels ? new List<RevisionPlanModel>() : lastPlanModels.Where(x => x.ParentId == 0 && x.IsCollapse == false).ToList();
            // Only plans with a revision and a CategoryId above 0 or equal to -1 are kept.
            revisionPlans = revisionPlans.Where(x => (x.CategoryId > 0 || x.CategoryId == -1)&& null != x.revision).OrderBy(x => x.Category.DisplayText).ToList();
            // Categories are merged by Id through RevisonPlanCategoryCompare, so two category
            // objects with the same Id form one group.
            var categoryGroups = revisionPlans.GroupBy(x => x.Category, new RevisonPlanCategoryCompare()).OrderBy(x => x.Key.DisplayText);
            foreach (var cg in categoryGroups)
            {
                if (isGrouping)
                {
                    results.Add(new RevisionPlanModel()
                    {
                        Id    = cg.Key.Id,
                        Category    = cg.Key,
                        SubCount    = cg.Count(),
                        ParentId    = 0,
                        IsCollapse  = lastPlanModel.Any(x => x.Id == cg.Key.Id) == false,
                        OfflineAvaliableRevCount = cg.Select(x => x.revision).Count(x => x.DownloadFileType == DownloadFileType.Partial
                                                                                        || x.DownloadFileType == DownloadFileType.Offline),
                    });
                }

                // Within a category, rows follow OrderIndex, with the document Reference breaking
                // ties.
                var subRevPlans = cg.OrderBy(x => x.OrderIndex).ThenBy(x => x.revision.RegisterDoc.Document.Reference).ToList();
                foreach (var rp in subRevPlans)
                {
                    var revisionPlanModel = new RevisionPlanModel()
                    {
                        Category    = cg.Key,
                        Id          = isGrouping ? rp.Id : rp.revision.Id,
                        ParentId    = cg.Key.Id,
                        Revision    = rp.revision,
                        Order       = rp.OrderIndex,
                        OfflineAvaliableRevCount  = rp.revision.DownloadFileType == DownloadFileType.NotAvailable ? 0 : 1,
                    };

                    if (rp.revision.Annotations.Any(x => x.Document != null))
                    {
                        // Annotation documents are narrowed to the given document setting only in
                        // ungrouped mode with a positive prjDocsettingId. In every other case, all
                        // annotated documents are counted.
                        var documents = rp.revision.Annotations.Where(x => null != x.Document && (isGrouping || prjDocsettingId <= 0 || x.Document.PrjDocSettingId == prjDocsettingId))
                                                     .Select(x => x.Document).ToList();

                        // In that filtered ungrouped mode, a plan whose annotations hold no
                        // document of the setting is left out.
                        if (false == isGrouping && prjDocsettingId > 0 && false == documents.Any())
                        {
                            continue;
                        }

                        // Late and open counts both ignore closed, bad-closed, quick-closed,
                        // quick-cancelled and draft documents, and split the rest by due date
                        // against the current time. For example, 5 documents with 1 closed, 2 due
                        // yesterday and 2 due next week give SubCount 5, LateCount 2 and OpenCount
                        // 2.
                        var lateCount = documents.Where(x => x.PrjDocSettingDocStatus.DocumentStatus.IsClose == false
                                                            && x.PrjDocSettingDocStatus.DocumentStatus.IsBadClose == false
                                                            && x.PrjDocSettingDocStatus.DocumentStatus.IsQuickClose == false
                                                            && x.PrjDocSettingDocStatus.DocumentStatus.IsQuickCancel == false
                                                            && x.PrjDocSettingDocStatus.DocumentStatus.IsDraft == false
                                                            && x.DueDate < DateTime.Now).ToList();

                        var openCount = documents.Where(x => x.PrjDocSettingDocStatus.DocumentStatus.IsClose == false
                                                            && x.PrjDocSettingDocStatus.DocumentStatus.IsBadClose == false
                                                            && x.PrjDocSettingDocStatus.DocumentStatus.IsQuickClose == false
                                                            && x.PrjDocSettingDocStatus.DocumentStatus.IsQuickCancel == false
                                                            && x.PrjDocSettingDocStatus.DocumentStatus.IsDraft == false
                                                            && x.DueDate >= DateTime.Now).ToList();
                        revisionPlanModel.SubCount = documents.Count;
                        revisionPlanModel.OpenCount = openCount.Count;
                        revisionPlanModel.LateCount = lateCount.Count;
                    }
                    else
                    {
                        // if rev has none of anntotation document, dont show this rev plan
                        if (false == isGrouping && prjDocsettingId > 0)
                        {
                            // In the same filtered ungrouped mode, a revision with no annotation
                            // document is also left out.
                            continue;
                        }
                    }

                    results.Add(revisionPlanModel);

                }
            }

            return results;
        }

        public async Task<ModuleItem> LoadPublicationSpaceModuleItem()
        {
            // The service calls run on a thread-pool task so the caller can await them. The result
            // is null when there is no session or no top-level "/PUBDIR/" folder survives the
            // filter.
            var module = await Task.Run(() =>
            {
                var session = CXApplication.Current.Session;
                if (null != session)
                {
                    IList<Folder> folders = Ioc.Resolve<IFolderService>().GetTopLevelFolders(session.ProjectId, session.PrjUserId);
                    var register = FilterFolders(folders).Where(x => x.FullPath == "/PUBDIR/").FirstOrDefault();

                    if (register != null)
                    {
                        return ConvertFolderToModuleItem(register);
                    }
                }
                return null;
            });
            return module;
        }

        #endregion

        /// <summary>
        /// Compares categories by Id only, and uses the Id as the hash, so objects that are equal
        /// always hash alike.
        /// </summary>
        private class RevisonPlanCategoryCompare : IEqualityComparer<UserFieldOption>
        {
            public bool Equals(UserFieldOption x, UserFieldOption y)
            {
                return x.Id == y.Id;
            }

            public int GetHashCode(UserFieldOption obj)
            {
                return obj.Id;
            }
        }
    }
}
