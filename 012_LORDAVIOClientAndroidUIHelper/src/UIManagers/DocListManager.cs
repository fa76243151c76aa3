/*
 * Prepares document lists for list screens and builds the filter fields shown beside them.
 * GetDocListForDisplaying attaches each document's status and drops documents without one. The
 * status and due-date grouping methods read PrjDocSettingDocStatus.DocumentStatus on every
 * document, so they need documents prepared that way. Each grouping method clears the caller's
 * Group collection and refills it with groups whose SortName is parsed back to Int64 for ordering.
 * Folder options come from IFolderService and ModuleManager. AddDetailsFilter appends fixed fields
 * with ids -4 to -12, and UpdateFolderDetailsFilter later finds the -4 entry to refresh it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.IOS.Common;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Core.Search;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using Utilities = LORDAVIO.Client.Connector.Utilities;

namespace LORDAVIO.Client.Android.UIHelper.UIManagers
{
    /// <summary>
    /// Holds no state besides the date cached by CurrentDate; every other method works only on the
    /// lists passed in or on services resolved through Ioc at call time.
    /// </summary>
    public class DocListManager
    {
        /// <summary>
        /// Overwritten on each read of CurrentDate; no other member reads it.
        /// </summary>
        private DateTime _currentDate;

        public DateTime CurrentDate
        {
            get
            {
                // Recomputed on every read, so the value follows the clock instead of being fixed
                // when the manager was created; the time part is cut to 00:00:00 local, e.g. a
                // read at 15:42 returns that same day at midnight.
                _currentDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);

                return _currentDate;
            }
        }
        /// <summary>
        /// Mutates the caller's documents by setting each one's status to the first entry in
        /// statusList whose Id equals PrjDocSettingDocStatusId, or null when none matches. It
        /// returns a new list without those null ones or quick-cancel ones. Example: documents with
        /// status ids 3, 7, 9 and a statusList holding 3 and 7, where 7 is quick-cancel, returns
        /// only the id-3 document.
        /// </summary>
        public IList<CxDocument> GetDocListForDisplaying(IList<CxDocument> docList, IList<PrjDocSettingDocStatus> statusList)
        {
            LORDAVIO.Client.Connector.Utilities.ForEach(docList, x =>
            {
                x.PrjDocSettingDocStatus = statusList.FirstOrDefault(y => y.Id == x.PrjDocSettingDocStatusId);
            });

            // The null check comes first so documents left without a match are dropped before
            // their DocumentStatus is read.
            var result = docList.Where(x => x.PrjDocSettingDocStatus != null && !x.PrjDocSettingDocStatus.DocumentStatus.IsQuickCancel).ToList();

            return result;
        }
        /// <summary>
        /// Builds one group per status name, ordered by the status Sequence. Within a group,
        /// documents are ordered by due date, then by Reference. Null or empty input leaves the
        /// collection empty because the Clear happens before the check.
        /// </summary>
        public void SetupStatusGroupedCollection(IList<Group<CxDocument>> groupCollection, IList<CxDocument> documents)
        {
            groupCollection.Clear();

            if (documents == null || documents.Count == 0)
                return;

            // Runs before sorting so that closed documents, whose DueDate becomes MinValue with
            // the smallest Ticks, sort ahead of open ones in their group; the change stays on the
            // caller's objects.
            SetDueDateForClosedDocuments(documents);

            // The key is the status Name, so two statuses with the same name fall into one group,
            // and that group's sort key comes from whichever status its first document carries.
            var groupings = documents.GroupBy(doc => doc.PrjDocSettingDocStatus.DocumentStatus.Name)
                                     .Select(g => new Group<CxDocument>(g.Key, "", g)).ToList();

            #region Order groups by status sequence

            foreach (var grouping in groupings)
            {
                if (!string.IsNullOrEmpty(grouping.Items.First().PrjDocSettingDocStatus.DocumentStatus.Sequence.ToString()))
                {
                    // The Sequence of the first document's status, as text, becomes the group's
                    // sort key.
                    grouping.SortName = grouping.Items.First().PrjDocSettingDocStatus.DocumentStatus.Sequence.ToString();
                }
                else
                {
                    grouping.SortName = string.Empty;
                }
            }
            // Parsing back to Int64 makes the order numeric: sequences 2 and 10 order as 2, 10
            // rather than the text order 10, 2.
            groupings = groupings.OrderBy(x => Convert.ToInt64(x.SortName)).ToList();
            #endregion

            foreach (var grouping in groupings)
            {
                // Within a status, the earliest due date comes first; documents due at the same
                // instant fall back to Reference order.
                grouping.Items = grouping.Items.OrderBy(x => x.DueDate.Ticks).ThenBy(x => x.Reference).ToList();

                groupCollection.Add(grouping);
            }
        }

        /// <summary>
        /// Replaces the due date of every closed document with DateTime.MinValue in place.
        /// </summary>
        private void SetDueDateForClosedDocuments(IList<CxDocument> documents)
        {
            foreach (var doc in documents)
            {
                if (doc.PrjDocSettingDocStatus.DocumentStatus.IsClose)
                {
                    doc.DueDate = DateTime.MinValue;
                }
            }
        }

        /// <summary>
        /// Closed documents are left out entirely. Open documents due today or later are added
        /// first, with groups in ascending date order. Overdue ones follow in descending order, so
        /// the most recently missed date comes first. Example: with today as D and due dates D+2,
        /// D, D-1 and D-5, the groups come out as D, D+2, D-1, D-5.
        /// </summary>
        public void SetupDueDateGroupedCollection(IList<Group<CxDocument>> groupCollection, IList<CxDocument> documents)
        {
            groupCollection.Clear();

            if (documents == null || documents.Count == 0)
                return;

            // A document counts as current when its due date is not before today's midnight, so
            // anything due at any time today lands here; documents whose due dates format to the
            // same text share one group.
            var todayGroupings = documents.Where(doc => !doc.PrjDocSettingDocStatus.DocumentStatus.IsClose && !(doc.DueDate.Ticks < this.CurrentDate.Ticks)).GroupBy(doc => Utilities.FriendlyDateFormat(doc.DueDate))
                                     .Select(g => new Group<CxDocument>(g.Key, "", g)).ToList();

            foreach (var grouping in todayGroupings)
            {
                // The first document's exact due-date ticks stand in for the whole group when
                // groups are ordered.
                grouping.SortName = grouping.Items.First().DueDate.Ticks.ToString();
            }
            // Ascending, so the nearest upcoming date is listed first.
            todayGroupings = todayGroupings.OrderBy(x => Convert.ToInt64(x.SortName)).ToList();
            foreach (var grouping in todayGroupings)
            {
                // Inside a group, documents are ordered by their exact due time.
                grouping.Items = grouping.Items.OrderBy(x => x.DueDate.Ticks).ToList();

                groupCollection.Add(grouping);
            }

            // The exact complement of the earlier filter among open documents, so each open
            // document lands in exactly one of the two passes.
            var groupings = documents.Where(doc => !doc.PrjDocSettingDocStatus.DocumentStatus.IsClose && doc.DueDate.Ticks < this.CurrentDate.Ticks).GroupBy(doc => Utilities.FriendlyDateFormat(doc.DueDate))
                                     .Select(g => new Group<CxDocument>(g.Key, "", g)).ToList();

            foreach (var grouping in groupings)
            {
                grouping.SortName = grouping.Items.First().DueDate.Ticks.ToString();
            }

            // Descending, so yesterday's group is listed before older overdue dates.
            groupings = groupings.OrderByDescending(x => Convert.ToInt64(x.SortName)).ToList();
            foreach (var grouping in groupings)
            {
                grouping.Items = grouping.Items.OrderBy(x => x.DueDate.Ticks).ToList();

                groupCollection.Add(grouping);
            }
        }

        /// <summary>
        /// Does not read document status, so it works on lists that were never passed through
        /// GetDocListForDisplaying. Groups come out newest created date first, and documents inside
        /// a group are ordered by Reference.
        /// </summary>
        public void SetupCreatedDateGroupedCollection(IList<Group<CxDocument>> groupCollection, IList<CxDocument> docList)
        {
            groupCollection.Clear();

            if (docList == null || docList.Count == 0)
                return;

            var groupings = docList.GroupBy(doc => Utilities.FriendlyDateFormat(doc.CreatedDate))
                                        .Select(g => new Group<CxDocument>(g.Key, "", g)).ToList();

            foreach (var grouping in groupings)
            {
                // The first document's creation ticks decide the group's position.
                grouping.SortName = grouping.Items.First().CreatedDate.Ticks.ToString();
            }

            groupings = groupings.OrderByDescending(x => Convert.ToInt64(x.SortName)).ToList();
            foreach (var grouping in groupings)
            {
                // Within a creation date, documents are ordered only by Reference, not by time of
                // day.
                grouping.Items = grouping.Items.OrderBy(x => x.Reference).ToList();

                groupCollection.Add(grouping);
            }
        }
        public void DeleteDummyFavourite()
        {
            // Commit is reached only when the service call returns normally; an exception leaves
            // the using block without committing.
            using (var repScope = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                Ioc.Resolve<IFavoriteService>().DeleteDummyFavourites();
                repScope.Commit();
            }
        }
        /// <summary>
        /// Update folder details filter.
        /// </summary>
        /// <param name="availableFilterFields">Query parameter</param>
        /// <param name="currentItem">Query parameter</param>
        public void UpdateFolderDetailsFilter(IList<FilterValue> availableFilterFields, ModuleItem currentItem)
        {
            // Find folder details in filter fields
            FilterValue filterModel = availableFilterFields.FirstOrDefault(x => x.DocumentField.PrjDocSettingUserField.Id == -4);

            // Check if it exist
            if (filterModel == null)
                return;

            // sub folders.
            IList<UserFieldOption> subFolders = new List<UserFieldOption>();
         
            // Without a current item that has a folder, the loop is skipped and the filter's
            // options become an empty list, clearing any options set earlier.
            if(currentItem!=null && currentItem.Folder!=null)
            {                
                ModuleManager mgr = new ModuleManager();               
                // Sub folders are looked up by currentItem.Id in the session's project for the
                // session's user.
                IList<Folder> folders = Ioc.Resolve<IFolderService>().GetSubFolders(CXApplication.Current.Session.ProjectId, CXApplication.Current.Session.PrjUserId, currentItem.Id, false);            
                // Folders that ModuleManager keeps are sorted by upper-cased Description, falling
                // back to Name and then to an empty string, so the order ignores letter case and
                // unnamed folders come first.
                folders = mgr.FilterFolders(folders).OrderBy(x => (x.Description ?? x.Name ?? string.Empty).ToUpper()).ToList();

                foreach (Folder folder in folders)
                {
                    // Both Id and Code carry the folder id, Code as text; Description and
                    // DisplayText use the same Description-or-Name fallback as the sort.
                    subFolders.Add(new UserFieldOption { Id = folder.Id, Code = folder.Id.ToString(), Description = folder.Description ?? folder.Name, DisplayText = folder.Description ?? folder.Name });
                }
            }
           
            // Assigned even when empty, replacing whatever options the folder filter held before.
            filterModel.DocumentField.FieldOptions = subFolders;
        }

        /// <summary>
        /// Gets the fodler user field options.
        /// </summary>
        /// <returns>The fodler user field options.</returns>
        /// <param name="folderId">Folder identifier.</param>
        public IList<UserFieldOption> GetFolderUFOption(int folderId)
        {
            // sub folders.
            IList<UserFieldOption> subFolders = new List<UserFieldOption>();

            // Performs the same lookup, filtering and sorting as UpdateFolderDetailsFilter, but
            // returns the options and also fills Path and HasSubLevel on each one.
            ModuleManager mgr = new ModuleManager();
            IList<Folder> folders = Ioc.Resolve<IFolderService>().GetSubFolders(CXApplication.Current.Session.ProjectId, CXApplication.Current.Session.PrjUserId, folderId, false);
            folders = mgr.FilterFolders(folders).OrderBy(x => (x.Description ?? x.Name ?? string.Empty).ToUpper()).ToList();
            foreach (Folder folder in folders)
            {
                // HasSubLevel comes from one extra GetSubFolderCount call per folder by FullPath
                // and is true when the count is above zero; N folders therefore cost N + 1
                // folder-service calls.
                subFolders.Add(new UserFieldOption { Id = folder.Id, Code = folder.Id.ToString(), Description = folder.Description ?? folder.Name, DisplayText = folder.Description ?? folder.Name,Path = folder.FullPath,HasSubLevel = Ioc.Resolve<IFolderService>().GetSubFolderCount(CXApplication.Current.Session.ProjectId, CXApplication.Current.Session.PrjUserId, folder.FullPath, true) > 0});
            }

            // An empty list when the folder has no sub folders left after filtering.
            return subFolders;
        }

        #region Specific user field

        /// <summary>
        /// Specifies the user field for details filter.
        /// </summary>
        /// <param name="docTypeId">Query parameter</param>
        /// <param name="availableFilterFields">Query parameter</param>
        /// <param name="currentItem">Query parameter</param>
        public void AddDetailsFilter(int docTypeId, IList<FilterValue> availableFilterFields,ModuleItem currentItem)
        {
            #region Folder

            // Appends nine fields in a fixed order: Folder, Doc#, Title, Type, Discipline, Rev
            // Date, Rev Status, Uploaded By and Uploaded On. They use ids -4 down to -12. Each id
            // is repeated as the field id, the base id, the user field id and the security id, so
            // later lookups such as UpdateFolderDetailsFilter's search for -4 find the entry.
            // Every field is viewable but not editable for the session user.
            FilterValue filterModel = new FilterValue();
            filterModel.FilterType = FilterType.SingleSelection;

            IList<UserFieldOption> subFolders = new List<UserFieldOption>();

            // Uses the same condition as UpdateFolderDetailsFilter, but the options come from
            // GetFolderUFOption, so they also carry Path and HasSubLevel.
            if (currentItem != null && currentItem.Folder != null)
            {
                subFolders = this.GetFolderUFOption(currentItem.Id);
            }

            filterModel.DocumentField = new UserfieldValue
            {
                PrjDocSettingUserFieldId = -4,
                PrjDocSettingUserField = new PrjDocSettingUserField
                {
                    Id = -4,
                    UserFieldBaseId = -4,
                    UserField = new UserFieldBase
                    {
                        Id = -4,
                        Code = "Folder",
                        Type = UserFieldType.SingleSelection,
                        Description = "Folder",
                    },
                    PrjDocSettingUfSecurity = new PrjDocSettingUFSecurity
                    {
                        IsEditable = false,
                        IsViewable = true,
                        PrjDocSettingUFId = -4,
                        PrjUserId = CXApplication.Current.Session.PrjUserId
                    }
                },
                FieldOptions = subFolders
            };
            // ObservableIndex is read after Add so that it matches the entry's position. With
            // three entries already in the list, Folder gets 3, Doc# gets 4, and so on to Uploaded
            // On at 11.
            availableFilterFields.Add(filterModel);

            // Update index.

            filterModel.ObservableIndex = availableFilterFields.IndexOf(filterModel);

            #endregion

            #region Doc no 

            // FilterType is SingleSelection on every entry even where the user field Type is Text,
            // Date or User; those fields get an empty option list.
            filterModel = new FilterValue();
            filterModel.FilterType = FilterType.SingleSelection;


            filterModel.DocumentField = new UserfieldValue
            {
                PrjDocSettingUserFieldId = -5,
                PrjDocSettingUserField = new PrjDocSettingUserField
                {
                    Id = -5,
                    UserFieldBaseId = -5,
                    UserField = new UserFieldBase
                    {
                        Id = -5,
                        Code = "DD",
                        Type = UserFieldType.Text,
                        Description = "Doc#",
                    },
                    PrjDocSettingUfSecurity = new PrjDocSettingUFSecurity
                    {
                        IsEditable = false,
                        IsViewable = true,
                        PrjDocSettingUFId = -5,
                        PrjUserId = CXApplication.Current.Session.PrjUserId
                    }
                },
                FieldOptions = new List<UserFieldOption>()
            };

            availableFilterFields.Add(filterModel);

            // Update index.

            filterModel.ObservableIndex = availableFilterFields.IndexOf(filterModel);
            #endregion

            #region Title

            filterModel = new FilterValue();
            filterModel.FilterType = FilterType.SingleSelection;

            // Built into a local first, then assigned; the result is the same as assigning inline
            // as the other entries do.
            UserfieldValue docfld = new UserfieldValue
            {
                PrjDocSettingUserFieldId = -6,
                PrjDocSettingUserField = new PrjDocSettingUserField
                {
                    Id = -6,
                    UserFieldBaseId = -6,
                    UserField = new UserFieldBase
                    {
                        Id = -6,
                        Code = "FTITLE",
                        Type = UserFieldType.Text,
                        Description = "Title",
                    },
                    PrjDocSettingUfSecurity = new PrjDocSettingUFSecurity
                    {
                        IsEditable = false,
                        IsViewable = true,
                        PrjDocSettingUFId = -6,
                        PrjUserId = CXApplication.Current.Session.PrjUserId
                    }
                },
                FieldOptions = new List<UserFieldOption>()
            };

            filterModel.DocumentField = docfld;

            availableFilterFields.Add(filterModel);
            // Update index.

            filterModel.ObservableIndex = availableFilterFields.IndexOf(filterModel);

            #endregion

            #region Revision Type

            filterModel = new FilterValue();
            filterModel.FilterType = FilterType.SingleSelection;

            IList<UserFieldOption> options = new List<UserFieldOption>();


            // The project's revision types, sorted by Name; each option uses the type Id as both
            // Id and Code.
            var revisonTypes = Ioc.Resolve<IRevisionService>().GetRevisionType(CXApplication.Current.Session.ProjectId).OrderBy(x => x.Name).ToList();

            foreach (var revTypeIterator in revisonTypes)
            {
                options.Add(new UserFieldOption { Id = revTypeIterator.Id, Code = revTypeIterator.Id.ToString(), Description = revTypeIterator.Name, DisplayText = revTypeIterator.Name });
            }

            filterModel.DocumentField = new UserfieldValue
            {
                PrjDocSettingUserFieldId = -7,
                PrjDocSettingUserField = new PrjDocSettingUserField
                {
                    Id = -7,
                    UserFieldBaseId = -7,
                    UserField = new UserFieldBase
                    {
                        Id = -7,
                        Code = "REVISION_TYPE",
                        Type = UserFieldType.SingleSelection,
                        Description = "Type",
                    },
                    PrjDocSettingUfSecurity = new PrjDocSettingUFSecurity
                    {
                        IsEditable = false,
                        IsViewable = true,
                        PrjDocSettingUFId = -7,
                        PrjUserId = CXApplication.Current.Session.PrjUserId
                    }
                },
                FieldOptions = options
            };

            availableFilterFields.Add(filterModel);

            // Update index.

            filterModel.ObservableIndex = availableFilterFields.IndexOf(filterModel);

            #endregion

            #region Discipline

            filterModel = new FilterValue();
            filterModel.FilterType = FilterType.SingleSelection;

            options = new List<UserFieldOption>();

            // Disciplines follow the same pattern as revision types: project scope, sorted by
            // Name, and the Id reused as Code.
            var revisionDisciplines = Ioc.Resolve<IRevisionService>().GetRevisionDiscipline(CXApplication.Current.Session.ProjectId).OrderBy(x => x.Name).ToList();


            foreach (var revDisIterator in revisionDisciplines)
            {
                options.Add(new UserFieldOption { Id = revDisIterator.Id, Code = revDisIterator.Id.ToString(), Description = revDisIterator.Name, DisplayText = revDisIterator.Name });
            }


            filterModel.DocumentField = new UserfieldValue
            {
                PrjDocSettingUserFieldId = -8,
                PrjDocSettingUserField = new PrjDocSettingUserField
                {
                    Id = -8,
                    UserFieldBaseId = -8,
                    UserField = new UserFieldBase
                    {
                        Id = -8,
                        Code = "REVISION_DISCIPLINE",
                        Type = UserFieldType.SingleSelection,
                        Description = "Discipline",
                    },
                    PrjDocSettingUfSecurity = new PrjDocSettingUFSecurity
                    {
                        IsEditable = false,
                        IsViewable = true,
                        PrjDocSettingUFId = -8,
                        PrjUserId = CXApplication.Current.Session.PrjUserId
                    }
                },
                FieldOptions = options
            };

            availableFilterFields.Add(filterModel);

            // Update index.

            filterModel.ObservableIndex = availableFilterFields.IndexOf(filterModel);

            #endregion

            #region Revision Date

            filterModel = new FilterValue();
            filterModel.FilterType = FilterType.SingleSelection;

            // A date field with no options.
            filterModel.DocumentField = new UserfieldValue
            {
                PrjDocSettingUserFieldId = -9,
                PrjDocSettingUserField = new PrjDocSettingUserField
                {
                    Id = -9,
                    UserFieldBaseId = -9,
                    UserField = new UserFieldBase
                    {
                        Id = -9,
                        Code = "REVISION_DATE",
                        Type = UserFieldType.Date,
                        Description = "Rev Date",
                    },
                    PrjDocSettingUfSecurity = new PrjDocSettingUFSecurity
                    {
                        IsEditable = false,
                        IsViewable = true,
                        PrjDocSettingUFId = -9,
                        PrjUserId = CXApplication.Current.Session.PrjUserId
                    }
                },
                FieldOptions = new List<UserFieldOption>()
            };

            availableFilterFields.Add(filterModel);

            // Update index.

            filterModel.ObservableIndex = availableFilterFields.IndexOf(filterModel);

            #endregion

            #region Revision status

            filterModel = new FilterValue();
            filterModel.FilterType = FilterType.SingleSelection;

            options = new List<UserFieldOption>();

            // Unlike types and disciplines, revision statuses are sorted and labelled by
            // Description rather than Name.
            var revisonStatus = Ioc.Resolve<IRevisionService>().GetRevisionStatus(CXApplication.Current.Session.ProjectId).OrderBy(x => x.Description).ToList();

            foreach (var revTypeIterator in revisonStatus)
            {
                options.Add(new UserFieldOption { Id = revTypeIterator.Id, Code = revTypeIterator.Id.ToString(), Description = revTypeIterator.Description, DisplayText = revTypeIterator.Description });
            }

            filterModel.DocumentField = new UserfieldValue
            {
                PrjDocSettingUserFieldId = -10,
                PrjDocSettingUserField = new PrjDocSettingUserField
                {
                    Id = -10,
                    UserFieldBaseId = -10,
                    UserField = new UserFieldBase
                    {
                        Id = -10,
                        Code = "REVISION_STATUS",
                        Type = UserFieldType.SingleSelection,
                        Description = "Rev Status",
                    },
                    PrjDocSettingUfSecurity = new PrjDocSettingUFSecurity
                    {
                        IsEditable = false,
                        IsViewable = true,
                        PrjDocSettingUFId = -10,
                        PrjUserId = CXApplication.Current.Session.PrjUserId
                    }
                },
                FieldOptions = options
            };

            availableFilterFields.Add(filterModel);

            // Update index.

            filterModel.ObservableIndex = availableFilterFields.IndexOf(filterModel);

            #endregion

            #region UPLOADED_BY

            filterModel = new FilterValue();
            filterModel.FilterType = FilterType.SingleSelection;

            // Typed as a User field with an empty option list.
            filterModel.DocumentField = new UserfieldValue
            {
                PrjDocSettingUserFieldId = -11,
                PrjDocSettingUserField = new PrjDocSettingUserField
                {
                    Id = -11,
                    UserFieldBaseId = -11,
                    UserField = new UserFieldBase
                    {
                        Id = -11,
                        Code = "UPLOADED_BY",
                        Type = UserFieldType.User,
                        Description = "Uploaded By",
                    },
                    PrjDocSettingUfSecurity = new PrjDocSettingUFSecurity
                    {
                        IsEditable = false,
                        IsViewable = true,
                        PrjDocSettingUFId = -11,
                        PrjUserId = CXApplication.Current.Session.PrjUserId
                    }
                },
                FieldOptions = new List<UserFieldOption>()
            };

            availableFilterFields.Add(filterModel);

            // Update index.

            filterModel.ObservableIndex = availableFilterFields.IndexOf(filterModel);

            #endregion

            #region UPLOADED

            filterModel = new FilterValue();
            filterModel.FilterType = FilterType.SingleSelection;

            // The last of the nine entries, a date field with no options; its index is the highest
            // one this method assigns.
            filterModel.DocumentField = new UserfieldValue
            {
                PrjDocSettingUserFieldId = -12,
                PrjDocSettingUserField = new PrjDocSettingUserField
                {
                    Id = -12,
                    UserFieldBaseId = -12,
                    UserField = new UserFieldBase
                    {
                        Id = -12,
                        Code = "UPLOADED",
                        Type = UserFieldType.Date,
                        Description = "Uploaded On",
                    },
                    PrjDocSettingUfSecurity = new PrjDocSettingUFSecurity
                    {
                        IsEditable = false,
                        IsViewable = true,
                        PrjDocSettingUFId = -12,
                        PrjUserId = CXApplication.Current.Session.PrjUserId
                    }
                },
                FieldOptions = new List<UserFieldOption>()
            };

            availableFilterFields.Add(filterModel);

            // Update index.

            filterModel.ObservableIndex = availableFilterFields.IndexOf(filterModel);

            #endregion
        }

        #endregion
    }
}
