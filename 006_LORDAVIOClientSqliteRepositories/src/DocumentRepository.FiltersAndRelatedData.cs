/*
 * Part of the SQLite document repository. It turns the criteria of a saved favourite into filters,
 * and also reads, saves and links documents and their related records. The date filter works on a
 * list that is already loaded and returns a new, narrower list. The other filters add conditions
 * to a QueryPart before the query runs. Public reads go through DocumentSecurity rows for the
 * current project user, so only documents that have such a row for that user are returned. New
 * local records get negative ids. Most write methods log exceptions through LogHelper and do not
 * rethrow them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;
using ClientObjects = LORDAVIO.Client.Connector.ClientObjects;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    public partial class DocumentRepository : IDocumentRepository
    {
        #region private 
        /// <summary>
        /// Narrows an already loaded list in memory rather than in SQL. Only LetterDate criteria
        /// are used, and the criterion's PrjDocSettingUfId tells From (-14) apart from To (-15).
        /// Each matching criterion narrows the list again, so two From criteria keep the later
        /// bound.
        /// </summary>
        private List<CxDocument> FilterDate(ClientObjects.Favourite fav, List<CxDocument> result)
        {
            // ToList here, so that the criteria are enumerated only once for both Any and foreach.
            var criterions = fav.Criterions.Where(x => x.FilterType == FilterType.LetterDate).ToList();
            if (criterions.Any())
            {
                foreach (ClientObjects.FavouriteCriterion fc in criterions)
                {
                    // DateFrom
                    if (fc.PrjDocSettingUfId == -14)
                    {
                        DateTime dtFrom;
                        // The result of TryParse is ignored. If parsing fails, dtFrom is left at
                        // DateTime.MinValue and the From bound then keeps every document.
                        DateTime.TryParse(fc.Value, out dtFrom);
                        result = result.Where(x => x.CreatedDate >= dtFrom).ToList();
                    }
                    // DateTo
                    if (fc.PrjDocSettingUfId == -15)
                    {
                        DateTime dtTo;
                        DateTime.TryParse(fc.Value, out dtTo);
                        // One day is added so that a To value given as midnight of a day D still
                        // keeps documents created on D. The bound is inclusive up to midnight of
                        // D+1.
                        result = result.Where(x => x.CreatedDate <= dtTo.AddDays(1)).ToList();
                    }
                }
            }
            // The same list comes back unchanged when the favourite has no LetterDate criteria.
            return result;
        }

        /// <summary>
        /// Location filter: the chosen location addresses are kept in the criterion's DisplayText, joined with "|".
        /// </summary>
        private void FilterLocation(ClientObjects.Favourite fav, QueryPart<CxDocument> queryPart)
        {
            // The cast assumes that the query part is rooted at the document table. Each criterion
            // adds its own Where, and criteria whose DisplayText has no items add nothing.
            var tblDocument = queryPart.FromClassMapTable.Table as TblDoc_Document;
            foreach (var cri in fav.Criterions.Where(x => x.FilterType == FilterType.MyUserFieldLocation))
            {
                var locations = SplitCriterionValue(cri.DisplayText, '|');
                if (locations.Any())
                    queryPart.Where(InValuesCondition(tblDocument.ColLocationAddress, locations));
            }
        }

        /// <summary>
        /// Status filter: a comma list of status names; "-1" stands for Outstanding (not closed) and "-2" for Overdue
        /// (not closed and past the due date). A document matches any one of them.
        /// </summary>
        private void FilterStatus(ClientObjects.Favourite fav, QueryPart<CxDocument> queryPart)
        {
            var tblDocument = queryPart.FromClassMapTable.Table as TblDoc_Document;
            // First throws if the query part has no class map table for DocumentStatus, so the
            // caller must already have joined the status table before this runs.
            var tblStatus = queryPart.GetClassMapTable().First(x => x.ClassMap.CXObjectType == typeof(DocumentStatus)).Table as TblDs_DocumentStatus;
            foreach (var cri in fav.Criterions.Where(x => x.FilterType == FilterType.Status || x.FilterType == FilterType.Multivalue))
            {
                var statuses = SplitCriterionValue(cri.Value, ',');
                if (!statuses.Any())
                    continue;
                var conditionWrapper = new ConditionWrapper("OR");
                // Plain names are upper-cased here, and the column is wrapped in UPPER below, so
                // the comparison ignores case. For example, "open,-1" gives the names ["OPEN"]
                // plus the Outstanding branch.
                var names = statuses.Where(x => x != "-1" && x != "-2").Select(x => x.ToUpper()).ToList();
                if (names.Any())
                    conditionWrapper.Add(InValuesCondition(tblStatus.ColName, names, "UPPER({0})"));
                if (statuses.Contains("-1"))
                    conditionWrapper.Add(SimpleCondition.Equal(tblStatus.ColIsClose, false));
                if (statuses.Contains("-2"))
                {
                    var overdue = new ConditionWrapper("AND");
                    overdue.Add(SimpleCondition.Equal(tblStatus.ColIsClose, false));
                    // The due date is compared with UtcNow, so stored due dates are expected in
                    // UTC. The same rule shows where reads convert DueDate with ToLocalTime.
                    overdue.Add(SimpleCondition.LessThan(tblDocument.ColDueDate, DateTime.UtcNow));
                    // The greater-than-MinValue test leaves out documents whose due date was never
                    // set, because their default value would otherwise always count as past.
                    overdue.Add(SimpleCondition.GreatThan(tblDocument.ColDueDate, DateTime.MinValue));
                    conditionWrapper.Add(overdue);
                }
                // All parts of one criterion are ORed, and each criterion is added as a separate
                // Where call.
                queryPart.Where(conditionWrapper);
            }
        }

        /// <summary>
        /// Contact filter: a comma list of user codes; the document must have one of them as an addressee.
        /// </summary>
        private void FilterContact(ClientObjects.Favourite fav, QueryPart<CxDocument> queryPart)
        {
            foreach (var cri in fav.Criterions.Where(x => x.FilterType == FilterType.Contact || x.FilterType == FilterType.Address))
            {
                var userCodes = SplitCriterionValue(cri.Value, ',');
                if (!userCodes.Any())
                    continue;
                // Each criterion opens its own Exists sub-part on addressees, so the condition of
                // every criterion is tested against the addressee rows on its own.
                var addressees = queryPart.Exists<CxAddressee>();
                var tblAddressee = addressees.FromClassMapTable.Table as TblDoc_Addressee;
                addressees.Where(InValuesCondition(tblAddressee.ColPrjUserCode, userCodes));
            }
        }

        /// <summary>
        /// User field filter: the document must hold a value for the criterion's user field that contains the criterion
        /// value, ignoring case; a comma list matches any one of its items.
        /// </summary>
        private void FilterUserfield(ClientObjects.Favourite fav, QueryPart<CxDocument> queryPart)
        {
            // Seven user-field-like filter types share this one path. Each of them is matched by
            // user field id plus value.
            var criterions = fav.Criterions.Where(x => x.FilterType == FilterType.UserField ||
                x.FilterType == FilterType.UserFieldDropDown || x.FilterType == FilterType.QrCodeDropDown ||
                x.FilterType == FilterType.UserFieldDropomenuItem || x.FilterType == FilterType.UserFieldLabel ||
                x.FilterType == FilterType.UserFieldCascading || x.FilterType == FilterType.UserFieldTextNum);
            foreach (var cri in criterions)
            {
                var values = SplitCriterionValue(cri.Value, ',');
                if (!values.Any())
                    continue;
                // Both the user field id condition and the OR of values go into the same Exists
                // sub-part. A single user field value row must therefore satisfy the two together.
                var userfieldValues = queryPart.Exists<UserfieldValue>();
                var tblUserfieldValue = userfieldValues.FromClassMapTable.Table as TblDoc_UserfieldValue;
                var conditionWrapper = new ConditionWrapper("OR");
                foreach (var value in values)
                {
                    // The value goes straight into the pattern with "%" in front. Any % or _
                    // inside the criterion value also acts as a wildcard.
                    conditionWrapper.Add(new LikeCondition(tblUserfieldValue.ColUFValue, "", "%" + value));
                }
                userfieldValues.Where(SimpleCondition.Equal(tblUserfieldValue.ColPrjDocSettingUserFieldId, cri.PrjDocSettingUfId), conditionWrapper);
            }
        }

        /// <summary>
        /// Reference filter: the document reference must contain the criterion value, ignoring case.
        /// </summary>
        private void FilterReference(ClientObjects.Favourite fav, QueryPart<CxDocument> queryPart)
        {
            var tblDocument = queryPart.FromClassMapTable.Table as TblDoc_Document;
            foreach (var cri in fav.Criterions.Where(x => x.FilterType == FilterType.Reference || x.FilterType == FilterType.ReferenceSearch || x.FilterType == FilterType.MyReference))
            {
                // The value is trimmed before matching, and blank or whitespace-only values add no
                // condition.
                if (!string.IsNullOrWhiteSpace(cri.Value))
                    queryPart.Where(new LikeCondition(tblDocument.ColReference, "", "%" + cri.Value.Trim()));
            }
        }

        /// <summary>
        /// The non-empty, trimmed items of a criterion value; "a, b,,c" gives a, b and c.
        /// </summary>
        private static List<string> SplitCriterionValue(string value, char separator)
        {
            // A null value is treated as empty, which yields an empty list. Callers rely on this
            // to skip a criterion with a simple Any check.
            return (value ?? string.Empty).Split(separator).Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
        }

        /// <summary>
        /// "{column} IN (@p_0, @p_1, ...)" with each value as a parameter; columnExpression may wrap the column,
        /// for example "UPPER({0})".
        /// </summary>
        private static CustomCondition InValuesCondition(LORDAVIO.Client.Database.ColumnDefinition column, IList<string> values, string columnExpression = "{0}")
        {
            // The placeholders start at {1} because {0} is the column slot in columnExpression.
            // For example, values ["A","B"] give "{1}, {2}", which makes "UPPER({0}) IN ({1},
            // {2})" with A and B passed as the parameters.
            var names = string.Join(", ", values.Select((x, i) => "{" + (i + 1) + "}"));
            return new CustomCondition(column, "", columnExpression + " IN (" + names + ")", values.Cast<object>().ToArray());
        }
        #endregion

        #region Public
        /// <summary>
        /// Builds a favourite with no criteria for the current user and hands it to
        /// GetDocumentsByFavourite, so the result is the unfiltered page of that setting. Without a
        /// session, the user id is 0.
        /// </summary>
        public IList<CxDocument> GetDocuments(int prjDocSettingId, int offset, int limit)
        {
            var fav = new ClientObjects.Favourite();
            fav.PrjUserId = CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId;
            fav.PrjDocSettingId = prjDocSettingId;
            fav.Type = FavouriteType.Internal;
            fav.Criterions = new List<ClientObjects.FavouriteCriterion>();

            return GetDocumentsByFavourite(fav, offset, limit);
        }

        /// <summary>
        /// A null or empty id list returns a new empty list without touching the database.
        /// </summary>
        public IList<CxDocument> GetDocuments(IList<long> docIds)
        {
            if (docIds == null || docIds.Count() == 0)
            {
                return new List<CxDocument>();
            }

            // Eager-loads each document together with its status chain (setting status, then
            // DocumentStatus), its addresses and its attachments, all through the current user's
            // security rows.
            var queryDocSecurity = SqliteSession.CreateQuery<DocumentSecurity>()
                                           .LoadOther(x =>
                                           {
                                               x.CreateQueryPart(m => m.Document)
                                                                .LoadOther(y =>
                                                                 {
                                                                     y.CreateQueryPart(m => m.PrjDocSettingDocStatus)
                                                                       .LoadOther(z =>
                                                                      {
                                                                          z.CreateQueryPart(n => n.DocumentStatus);
                                                                      });
                                                                 })
                                                                .LoadOther(y =>
                                                                     {
                                                                         y.CreateListPropertyQueryPart(c => c.Addresses);
                                                                     })
                                                                .LoadOther(y =>
                                                                     {
                                                                         y.CreateListPropertyQueryPart(c => c.Attachments);
                                                                     });
                                           })
                                           .Where(x => x.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId));

            // The ids are passed as an IN over the security table's document id. Ids that have no
            // security row for this user are silently dropped, and the order of the results
            // follows the query, not docIds.
            var inCondition = new InCondition((CXMappings.Get<DocumentSecurity>().Table as TblDoc_Document_Security).ColDocumentId, "", docIds.Select(x => (object)x).ToArray());
            queryDocSecurity.Where(inCondition);
            var result = SqliteSession.Query<DocumentSecurity>(queryDocSecurity).Select(x => x.Document).ToList();
            result.ForEach(x =>
            {
                // Only DueDate is converted to local time here. The other date fields stay as they
                // were loaded.
                x.DueDate = x.DueDate.ToLocalTime();
            });
            return result;
        }

        /// <summary>
        /// Locally created records use negative ids so that they cannot clash with positive server
        /// ids. The next id is one below the smallest negative id: with -1 and -3 present it
        /// returns -4, and with none present it returns -1. The four methods below follow the same
        /// rule for their own tables, and each one loads every negative row to find the minimum.
        /// </summary>
        public long GetNextDocumentId()
        {
            var docs = SqliteSession.Query<CxDocument>(x => x.Id < 0).ToList();
            if (docs.Any())
                return docs.Min(x => x.Id) - 1;
            return -1;
        }

        public int GetDocNextFilterLogId()
        {
            var docs = SqliteSession.Query<CxDocumentLog>(x => x.Id < 0).ToList();
            if (docs.Any())
                return docs.Min(x => x.Id) - 1;
            return -1;
        }

        public int GetDocNextAddressId()
        {
            var docs = SqliteSession.Query<CxAddressee>(x => x.Id < 0).ToList();
            if (docs.Any())
                return docs.Min(x => x.Id) - 1;
            return -1;
        }

        public int GetDocNextUserFieldId()
        {
            var docs = SqliteSession.Query<UserfieldValue>(x => x.Id < 0).ToList();
            if (docs.Any())
                return docs.Min(x => x.Id) - 1;
            return -1;
        }

        public int GetRelatedNextId()
        {
            var docs = SqliteSession.Query<CxRelatedDocument>(x => x.Id < 0).ToList();
            if (docs.Any())
                return docs.Min(x => x.Id) - 1;
            return -1;
        }


        /// <summary>
        /// When no document has this id, FirstOrDefault yields the default value of the projected
        /// id.
        /// </summary>
        public long GetDocOriginalIdByDocId(long docId)
        {
            var doc = SqliteSession.Query(SqliteSession.CreateQuery<CxDocument>()
                                                .Where(x => x.Id == docId))
                .Select(x => x.OriginalDocumentId)
                .FirstOrDefault();
            return doc;
        }

        public void SaveDocumentLog(CxDocumentLog documentLog)
        {
            try
            {
                // The log is looked up by the incoming id, so the user list of an existing entry
                // is merged rather than overwritten.
                var existingDocumentLog = SqliteSession.Query<CxDocumentLog>(x => x.Id == documentLog.Id).FirstOrDefault();
                if (existingDocumentLog != null)
                {
                    // DisplayUserName holds a comma-separated list of user ids. If the current
                    // user is missing, their id is appended: "12,7" with user 9 becomes "12,7,9".
                    // If the user is already listed, the list is kept as it is.
                    if (!existingDocumentLog.DisplayUserName
                            .Split(',')
                            .ToList()
                            .Contains(CXApplication.Current.Session == null ? "" : CXApplication.Current.Session.PrjUserId.ToString()))
                    {
                        documentLog.DisplayUserName = existingDocumentLog.DisplayUserName + "," + CXApplication.Current.Session.PrjUserId.ToString();
                    }
                    else
                    {
                        documentLog.DisplayUserName = existingDocumentLog.DisplayUserName;
                    }
                }
                else
                {
                    // A new log starts with just the current user's id as its user list.
                    documentLog.DisplayUserName = CXApplication.Current.Session.PrjUserId.ToString();
                }
                SqliteSession.SaveOrUpdate(documentLog);
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so callers cannot tell whether the log was
                // saved.
                LogHelper.Error(this, ex, new object[] { documentLog, false }, null);
            }
        }

        public void UpdateDocumentSearch(long docId)
        {
            try
            {
                var doc = GetDocument(docId, false);
                // The search entry is saved even when the document is not found. In that case it
                // carries only the id, with no content or timestamp.
                var docSearch = new DocumentSearch();
                docSearch.Id = docId;

                if (doc != null)
                {
                    // The search text is rebuilt from the document loaded just above. It does not
                    // come from any copy that the caller holds.
                    docSearch.SearchContent = GenerateDocumentSearch(doc);
                    docSearch.Id = doc.Id;
                    docSearch.Timestamp = doc.Timestamp;
                }

                SqliteSession.SaveOrUpdate(docSearch, false, true);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { docId }, null);
            }
        }

        public IList<int> GetDocumentIdsByProjectID(int projectId)
        {
            return null;
        }

        public RegisterDoc GetRegisterDoc(int docID)
        {
            return null;
        }

        public IList<string> GetDocumentExternalUserCodeByPrjDocSettingId(int prjDocSettingId)
        {
            return null;
        }

        public IList<string> GetDocumentExternalUserCodeByFolderId(int folderId)
        {
            return null;
        }

        public IList<string> GetAllExernalUserCode(int projectId)
        {
            return null;
        }

        public IList<CxDocument> GetRelatedDocuments(int docId)
        {
            try
            {
                // Only the relation rows whose DocumentId is the given id are read, so links
                // stored in the reverse direction are not returned here.
                var relatedIds = SqliteSession.Query<CxRelatedDocument>(x => x.DocumentId == docId)
                    .Select(y => y.RelatedDocumentId);
                if (relatedIds == null || relatedIds.Count() == 0)
                {
                    return new List<CxDocument>();
                }
                var ret = new List<CxDocument>();
                relatedIds.ForEach(x =>
                {
                    // Each related document is loaded in full and one at a time, with one
                    // GetDocumentDirectly call per id.
                    ret.Add(GetDocumentDirectly(x, true, true, true, true, true, true));
                });

                return ret;
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { docId });
                // On any error the caller gets an empty list, the same result as a document with
                // no relations.
                return new List<CxDocument>();
            }
        }

        public void SaveDocRelatedData(CxRelatedDocument related)
        {
            // An Id of 0 marks a new link, which then takes the next negative id. This step runs
            // outside the try block, so errors from it reach the caller.
            if (related.Id == 0)
            {
                related.Id = GetRelatedNextId();
            }
            try
            {
                // The upsert is keyed on the DocumentId and RelatedDocumentId pair. Saving the
                // same pair twice updates the one row instead of adding a duplicate.
                SqliteSession.SaveOrUpdateByConditions(related, x => x.DocumentId == related.DocumentId && x.RelatedDocumentId == related.RelatedDocumentId);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { related });
            }
        }

        public void DeleteAssociate(CxRelatedDocument related)
        {
            try
            {
                // Delete errors are logged and not rethrown.
                SqliteSession.Delete(related);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { related });
            }
        }

        public IList<long> GetDocumentIdsByPrjSettingId(int prjDocSettingId)
        {
            return null;
        }

        public IList<CxDocument> GetAllBudgetDocument(int projectId)
        {
            return new List<CxDocument>();
        }

        public CxDocument GetDocumentForGeocodeLocation()
        {
            // Picks the first document that the current user can see and that is flagged
            // IsGetLocation, loading its user field values with it.
            var docSecurityQuery = SqliteSession.CreateQuery<DocumentSecurity>()
                                           .LoadOther(x =>
                                           {
                                               x.CreateQueryPart(m => m.Document)
                                                                .LoadOther(y =>
                                                                {
                                                                    y.CreateListPropertyQueryPart(t => t.UserFieldValues);
                                                                });
                                           })
                                           .Where(x => x.Document.IsGetLocation == true && x.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId));
            var res = SqliteSession.Query<DocumentSecurity>(docSecurityQuery)
                                .Select(x => x.Document).FirstOrDefault();
            if (res == null)
            {
                // Returns null when no flagged document exists.
                return res;
            }
            var ufvIds = res.UserFieldValues.Select(x => x.PrjDocSettingUserFieldId).Distinct();
            //Load Userfield
            var prjDocSettingUserField = CXMappings.Get<PrjDocSettingUserField>().Table as TblDs_PrjDocSettingUF;
            // The distinct user field ids are written straight into the SQL text. The "T2_" prefix
            // ties the column to an alias that the query builder produces.
            var customCondition = new CustomCondition(prjDocSettingUserField.ColId, "", string.Format("T2_{0} in ({1})", prjDocSettingUserField.ColId.Name, string.Join(",", ufvIds)));
            SqliteSession.Query<PrjDocSettingUFSecurity>(SqliteSession.CreateQuery<PrjDocSettingUFSecurity>().LoadOther(x =>
                     {
                         x.CreateQueryPart(m => m.PrjDocSettingUserField)
                         .Load(y => y.UserField);
                     }).Where(y => y.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId)).Where(customCondition))
                    .ForEach(t =>
                    {
                        // Each security row is linked back onto its user field, and that user
                        // field is then attached to every value of the document that points to it.
                        // Values with no security row for this user are left without a user field.
                        t.PrjDocSettingUserField.PrjDocSettingUfSecurity = t;
                        res.UserFieldValues.Where(uf => uf.PrjDocSettingUserFieldId == t.PrjDocSettingUserField.Id)
                        .ForEach(uf => uf.PrjDocSettingUserField = t.PrjDocSettingUserField);
                    });

            // All of the document's dates are converted to local time before it is returned. The
            // user field dates are then handled by SetUFDateToLocalTime.
            res.DueDate = res.DueDate.ToLocalTime();
            res.CreatedDate = res.CreatedDate.ToLocalTime();
            res.IssuedDate = res.IssuedDate.ToLocalTime();
            res.LastModifiedDate = res.LastModifiedDate.ToLocalTime();
            res.LastChangedDate = res.LastChangedDate.ToLocalTime();
            res.ClosedDate = res.ClosedDate.ToLocalTime();
            res.ActionChangedDate = res.ActionChangedDate.ToLocalTime();
            res.OpenedDate = res.OpenedDate.ToLocalTime();

            SetUFDateToLocalTime(res);
            GetPinUserFieldValue(res);
            return res;
        }


        public void SaveUserfieldValue(UserfieldValue uf)
        {
            try
            {
                // The value's sub-list rows are deleted first and then the value is saved, so the
                // stored sub-list is the one on uf. Errors in either step are logged and
                // swallowed.
                DeleteUserFieldSubList(uf);
                SqliteSession.SaveOrUpdate(uf);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { uf });
            }
        }
        #endregion 
    }
}
