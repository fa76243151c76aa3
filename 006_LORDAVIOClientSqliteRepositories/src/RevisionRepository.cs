/*
 * Reads and writes document revisions, their per-user security rows, and revision statuses, types
 * and disciplines in the local SQLite store, mostly through SqliteSession query builders and in
 * two places through SQL text run by SqliteClient.Current. Many reads start from RevisionSecurity
 * rows for one project user and eagerly load the linked revision with its register document,
 * document, folder and file details. They then reduce the rows in memory to the newest revision
 * per register document by Timestamp. Several queries take the project from
 * CXApplication.Current.Session and use 0 when there is no session. Every save method logs
 * failures through LogHelper and does not rethrow them. GetLatestRevisionsByFavourite passes its
 * per-document list to FilterRegister, which keeps the revisions that meet every criterion of a
 * saved favourite.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Database.Sqlite;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    /// <summary>
    /// Has no fields; each call goes to the database through SqliteSession or SqliteClient.Current,
    /// so no state is carried from one call to the next.
    /// </summary>
    public class RevisionRepository : IRevisionRepository
    {
        /// <summary>
        /// Saves the revision, then its FileInfo, then its Status. Each save has its own try block,
        /// so a failure on one still lets the later saves run.
        /// </summary>
        public void SaveRevision(Revision revision, bool IsUpdate = false)
        {
            try
            {
                SqliteSession.SaveOrUpdate(revision);
            }
            catch(Exception ex)
            {
                // A failure whose message contains "Primary Key == 0" is dropped without logging.
                // Any other failure is logged with the revision, and the method goes on to the
                // child saves either way.
                if (!ex.Message.Contains("Primary Key == 0"))
                {
                    LogHelper.Error(this, ex, revision);
                }
            }

            try
            {
                // FileInfo and Status are optional; a null one is skipped rather than saved.
                if (revision.FileInfo != null)
                {
                    SqliteSession.SaveOrUpdate(revision.FileInfo);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, revision.FileInfo);
            }

            try
            {
                if (revision.Status != null)
                {
                    SqliteSession.SaveOrUpdate(revision.Status);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, revision.Status);
            }
        }

        public void UpdateRevision(Revision revision, params System.Linq.Expressions.Expression<Func<Revision, object>>[] updateValues)
        {
            try
            {
                // A null or empty expression list falls back to a full SaveRevision, which also
                // writes FileInfo and Status.
                if (updateValues == null || !updateValues.Any())
                {
                    SaveRevision(revision);
                }
                else
                {
                    var ta = CXMappings.Get<Revision>().Table as TblReg_Revision;
                    // Builds an UPDATE for only the columns picked by updateValues, with a WHERE
                    // on the Id column equal to revision.Id. For example, passing r => r.IsMarkUp
                    // writes just that column, and an Id that matches no row changes nothing.
                    var strUpdater = (UpdateHelperRepostory.GetUpdateHelper<Revision>(revision, ta, updateValues)).Where(true, SimpleCondition.Equal(ta.ColId, revision.Id));

                    // Runs the statement directly instead of through SqliteSession, so on this
                    // path FileInfo and Status are not written.
                    SqliteClient.Current.ExecuteNonQuery(strUpdater);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, revision);
            }
        }

        /// <summary>
        /// Loads one revision with its register document (and that document's Document and Folder),
        /// FileInfo, Status and TransmittalDoc. No security row is read, so the result is the same
        /// for any user. It returns null when no row has the id, and the last row if the query
        /// yields several.
        /// </summary>
        public Revision GetRevisionById(int revisionId)
        {
            return SqliteSession.Query<Revision>(SqliteSession
                .CreateQuery<Revision>()
                .LoadOther(x => x.CreateQueryPart(r => r.RegisterDoc)
                    .LoadOther(r => r.CreateQueryPart(d => d.Document))
                    .LoadOther(r => r.CreateQueryPart(d => d.Folder)))
                .Load(y => y.FileInfo)
                .Load(y => y.Status)
                .Load(y => y.TransmittalDoc)
                .Where(x => x.Id == revisionId))
                .LastOrDefault();
        }

        public void SaveRevisionSecurity(RevisionSecurity security)
        {
            try
            {
                // The match for an existing row is the pair of PrjUserId and RevisionId, not a
                // primary key. As a result, a second save for the same user and revision goes to
                // the row already matched by that pair.
                SqliteSession.SaveOrUpdateByConditions(security, x => x.PrjUserId == security.PrjUserId && x.RevisionId == security.RevisionId);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, security);
            }
        }

        public RevisionSecurity GetRevisionSecurity(int revisionId, int prjUserId)
        {
            // Returns null when this user has no security row for the revision; if there are
            // several, the first is used.
            return SqliteSession.Query<RevisionSecurity>(SqliteSession.CreateQuery<RevisionSecurity>().Where(x => x.PrjUserId == prjUserId && x.RevisionId == revisionId)).FirstOrDefault();
        }

        /// <summary>
        /// Finds the newest revision of the register document that this user may view. It returns
        /// that revision only if no other user also has a viewable row for it. If users 3 and 8 can
        /// both view the newest revision, the call for user 3 returns null, and older revisions are
        /// not tried in its place.
        /// </summary>
        public Revision GetOverdueRevisionsByDocId(long docId, int prjUserId)
        {
            var query = SqliteSession.CreateQuery<RevisionSecurity>()
              .LoadOther(x => x.CreateQueryPart(m => m.Revision)
                  .LoadOther(y => y.CreateQueryPart(m => m.RegisterDoc)
                      .LoadOther(z => z.CreateQueryPart(a => a.Document)
                          .LoadOther(n => n.CreateListPropertyQueryPart(l => l.FilteredLogs))).LoadOther(z => z.CreateQueryPart(a => a.Folder)))
                          .Load(y => y.FileInfo).Load(y => y.Status).Load(y => y.TransmittalDoc))
              .Where(x => x.Revision.RegisterDocId == docId && x.PrjUserId == prjUserId && x.IsViewable == true);

            // Sorting by Timestamp descending and taking the first gives the newest viewable
            // revision, or null when the user can view none.
            Revision revision = SqliteSession.Query<RevisionSecurity>(query).Select(t => t.Revision)
              .OrderByDescending(x => x.Timestamp).FirstOrDefault();

            if (revision != null)
            {
                // A single viewable row for any other user on the same revision is enough to
                // discard the result.
                var userSec = SqliteSession.Query<RevisionSecurity>(SqliteSession.CreateQuery<RevisionSecurity>().Where(x => x.RevisionId == revision.Id && x.PrjUserId != prjUserId && x.IsViewable == true));
                if (userSec.Count > 0)
                {
                    revision = null;
                }
            }

            return revision;
        }

        /// <summary>
        /// Selects the newest viewable revision as GetOverdueRevisionsByDocId does, also loading
        /// user field values, but without the check on other users. The document is then reloaded
        /// through DocumentRepository.
        /// </summary>
        public Revision GetLatestRevisionByDocId(long docId, int prjUserId)
        {
            var query = SqliteSession.CreateQuery<RevisionSecurity>()
              .LoadOther(x => x.CreateQueryPart(m => m.Revision)
                  .LoadOther(y => y.CreateQueryPart(m => m.RegisterDoc)
                      .LoadOther(z => z.CreateQueryPart(a => a.Document)
                          .LoadOther(n => n.CreateListPropertyQueryPart(t => t.UserFieldValues)).LoadOther(n => n.CreateListPropertyQueryPart(l => l.FilteredLogs))).LoadOther(z => z.CreateQueryPart(a => a.Folder)))
                          .Load(y => y.FileInfo).Load(y => y.Status).Load(y => y.TransmittalDoc))
              .Where(x => x.Revision.RegisterDocId == docId && x.PrjUserId == prjUserId && x.IsViewable == true);

            Revision revision = SqliteSession.Query<RevisionSecurity>(query).Select(t => t.Revision)
              .OrderByDescending(x => x.Timestamp).FirstOrDefault();

            if (revision == null)
            {
                return null;
            }
            else
            {
                // The reload uses the register document's DocumentId, not the docId argument. If
                // the lookup returns null, the eagerly loaded Document stays in place.
                long registerId = revision.RegisterDoc.DocumentId;
                DocumentRepository repository = new DocumentRepository();
                CxDocument cxDocument = repository.GetDocumentDirectly(registerId, true, true, true, true, true, true);
                if (cxDocument != null)
                {
                    revision.RegisterDoc.Document = cxDocument;
                }

                return revision;
            }
        }

        /// <summary>
        /// Returns the newest watermarked revision per register document that the user can view in
        /// the current project. Any exception yields an empty list instead of propagating.
        /// </summary>
        public IList<Revision> GetOfflineRevisions(int prjUserId)
        {
            try
            {
                // With no session the project id is 0, so only folders whose ProjectId is 0 can
                // match.
                var query = SqliteSession.CreateQuery<RevisionSecurity>()
                  .LoadOther(x => x.CreateQueryPart(m => m.Revision)
                      .LoadOther(y => y.CreateQueryPart(m => m.RegisterDoc)
                          .LoadOther(z => z.CreateQueryPart(a => a.Document)
                          .LoadOther(m => m.CreateListPropertyQueryPart(t => t.UserFieldValues)).LoadOther(n => n.CreateListPropertyQueryPart(l => l.FilteredLogs)).LoadOther(n => n.CreateListPropertyQueryPart(r => r.RelatedDocuments)))
                          .LoadOther(z => z.CreateQueryPart(a => a.Folder)))
                          .Load(y => y.FileInfo).Load(y => y.Status).Load(y => y.TransmittalDoc))
                  .Where(x => x.Revision.RegisterDoc.Folder.ProjectId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.ProjectId) && x.IsViewable == true && x.PrjUserId == prjUserId && x.Revision.DownloadFileType == DownloadFileType.Watermarked);

                // Sorting newest first before GroupBy makes the first element of each group the
                // newest revision, because LINQ GroupBy keeps source order inside a group. For
                // example, document 7 with revisions at timestamps 300 and 100 yields only the one
                // at 300.
                IList<Revision> revisions = SqliteSession.Query<RevisionSecurity>(query)
                  .Select(t => t.Revision).OrderByDescending(x => x.Timestamp).GroupBy(x => x.RegisterDocId).Select(x => x.FirstOrDefault()).ToList();

                return revisions.ToList();
            }
            catch
            {
                return new List<Revision>();
            }
        }

        /// <summary>
        /// Method to get latest revisions by favourite
        /// </summary>
        public IList<Revision> GetLatestRevisionsByFavourite(Favourite fav, int prjUserId)
        {
            try
            {
                // A null favourite, or one with no criteria, returns an empty list without
                // querying.
                if (fav == null || !fav.Criterions.Any())
                {
                    return new List<Revision>();
                }

                // Loads the user's viewable revisions in the current project together with the
                // user field values, document, folder and status data that FilterRegister reads.
                var query = SqliteSession.CreateQuery<RevisionSecurity>()
                  .LoadOther(x => x.CreateQueryPart(m => m.Revision)
                      .LoadOther(y => y.CreateQueryPart(m => m.RegisterDoc)
                          .LoadOther(z => z.CreateQueryPart(a => a.Document)
                          .LoadOther(m => m.CreateListPropertyQueryPart(t => t.UserFieldValues))
                          .LoadOther(n => n.CreateListPropertyQueryPart(l => l.FilteredLogs))
                          .LoadOther(n => n.CreateListPropertyQueryPart(r => r.RelatedDocuments)))
                          .LoadOther(z => z.CreateQueryPart(a => a.Folder)))
                          .Load(y => y.FileInfo).Load(y => y.Status).Load(y => y.TransmittalDoc))
                  .Where(x => x.Revision.RegisterDoc.Folder.ProjectId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.ProjectId) && x.IsViewable == true && x.PrjUserId == prjUserId);

                var latestRevs = SqliteSession.Query<RevisionSecurity>(query)
                  .Select(t => t.Revision).OrderByDescending(x => x.Timestamp).GroupBy(x => x.RegisterDocId).Select(x => x.FirstOrDefault()).ToList();
                // Only the newest revision per register document reaches the filter. An older
                // revision that would match the favourite is therefore not returned when the
                // newest one fails.
                return FilterRegister(fav, latestRevs, prjUserId);
            }
            catch
            {
                // A failure in the query or in the filtering also gives an empty list.
                return new List<Revision>();
            }
        }

        /// <summary>
        /// Keeps the revisions that satisfy every criterion of the favourite. For each revision, a
        /// criterion that passes moves on with continue, and one that fails sets isContainsCri to
        /// false and breaks. A criterion that reaches the end of the loop body also fails. An empty
        /// favourite or an empty revision list returns an empty list.
        /// </summary>
        public IList<Revision> FilterRegister(Favourite fav, List<Revision> revisions, int prjUserId)
        {
            IList<Revision> filteredRevs = new List<Revision>();
            if (fav == null || !fav.Criterions.Any() || !revisions.Any())
            {
                return filteredRevs;
            }

            // isContainsCri is set back to true for each revision. hasMultiple records whether any
            // token of a comma-separated criterion matched.
            bool isContainsCri = false;
            bool hasMultiple = false;
            // If the favourite has no criterion named "Folder", the list is empty. The value is a
            // comma-separated list of folder ids, for example "12,15" gives ["12","15"].
            var folderCri = fav.Criterions.Where(x => x.Name == "Folder").FirstOrDefault();
            List<string> selectedFolders = folderCri == null ? new List<string>() : folderCri.Value.Split(',').ToList();
            // Selects the user's viewable, active folders in the current project, narrowed below
            // to the ids picked in the Folder criterion.
            var qry = SqliteSession.CreateQuery<FolderSecurity>().LoadOther(x => x.CreateQueryPart(y => y.Folder)).Where(y => y.Folder.ProjectId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.ProjectId) && y.PrjUserId == prjUserId && y.IsViewable == true && y.Folder.Status == RowStatusType.Active);
            var ta = CXMappings.Get<FolderSecurity>().Table as TblDir_Folder_Security;
            // The ids go into the IN list as the strings taken from the criterion, so "12,15"
            // gives an IN over those two values.
            var inCondition = new InCondition(ta.ColFolderId, "", selectedFolders.Select(x => (object)x).ToArray());
            qry = qry.Where(inCondition);
            // With no Folder criterion the id list is empty, the query is not run and allFolders
            // stays empty.
            var allFolders = selectedFolders.Any() ? SqliteSession.Query<FolderSecurity>(qry).Select(x => x.Folder.FullPath).ToList() : new List<string>();
            foreach (Revision rev in revisions)
            {
                isContainsCri = true;
                foreach (FavouriteCriterion cri in fav.Criterions)
                {
                    // Userfield criteria compare against the document's value with the same
                    // PrjDocSettingUfId. A document with no such value, or a revision with
                    // PlanRevision permission, drops through to the shared failure at the end of
                    // the loop body.
                    if (cri.FilterType == FilterType.Userfield)
                    {
                        var userFieldVal = rev.RegisterDoc.Document.UserFieldValues.Where(x => x.PrjDocSettingUserFieldId == cri.PrjDocSettingUfId).FirstOrDefault();

                        if (userFieldVal != null && rev.RevPermission != RevPremission.PlanRevision)
                        {
                            // When TextValue is set, the criterion passes if UFValue contains it,
                            // ignoring case. For example, UFValue "Level 2 Slab" passes for
                            // "slab".
                            if (!string.IsNullOrEmpty(userFieldVal.TextValue) && userFieldVal.UFValue.ToUpper().Contains(cri.Value.ToUpper()))
                                continue;

                            // When NumberValue is set, UFValue must equal the criterion as text,
                            // ignoring case.
                            if (userFieldVal.NumberValue != null && userFieldVal.UFValue.ToUpper().Equals(cri.Value.ToUpper()))
                                continue;

                            // A comma-separated criterion passes if UFValue equals any token,
                            // ignoring case, and empty tokens such as one from a trailing comma
                            // are skipped. For "A,B,C" and UFValue "b", the second token matches.
                            if (cri.Value.Contains(","))
                            {
                                hasMultiple = false;
                                foreach (string val in cri.Value.Split(','))
                                {
                                    if (!string.IsNullOrEmpty(val))
                                    {
                                        // The first token containing '/' ends the scan. It passes
                                        // only if UFValue starts with that token, and later tokens
                                        // are not tried.
                                        if (val.Contains('/') == true)//Check for date
                                        {
                                            if (userFieldVal.UFValue.ToUpper().StartsWith(val.ToUpper()))
                                            {
                                                hasMultiple = true;
                                            }
                                            break;
                                        }
                                        else if (userFieldVal.UFValue.ToUpper().Equals(val.ToUpper()))
                                        {
                                            hasMultiple = true;
                                            break;
                                        }
                                    }
                                }
                                if (hasMultiple == false)
                                {
                                    isContainsCri = false;
                                    break;
                                }
                                continue;
                            }
                            else if (cri.Value.Contains("/") == true)//Check for date
                            {
                                // A criterion with '/' and no comma is a prefix match on UFValue.
                                // A stored value with more text after the matching start, such as
                                // a time part, still passes.
                                if (!userFieldVal.UFValue.ToUpper().StartsWith(string.IsNullOrEmpty(cri.Value) ? "" : cri.Value.ToUpper()))
                                {
                                    isContainsCri = false;
                                    break;
                                }
                                continue;
                            }
                            else if (DateTime.TryParseExact(cri.Value, "dd-MMM-yy hh:mm:ss tt", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt))
                            {
                                // A criterion in the exact form dd-MMM-yy hh:mm:ss tt, parsed with
                                // the invariant culture, needs a DateTimeValue. Both sides are
                                // reduced to dd-MMM-yy in en-US and upper-cased, so only the day
                                // counts and the time of day is ignored.
                                if (userFieldVal.DateTimeValue == null)
                                {
                                    isContainsCri = false;
                                    break;
                                }
                                else
                                {
                                    string revdt = userFieldVal.DateTimeValue.Value.ToString("dd-MMM-yy", new CultureInfo("en-us")).ToUpper();
                                    string crivalDate = dt.ToString("dd-MMM-yy", new CultureInfo("en-us")).ToUpper();
                                    if (!revdt.Equals(crivalDate))
                                    {
                                        isContainsCri = false;
                                        break;
                                    }
                                }
                                continue;
                            }
                            else if (!userFieldVal.UFValue.ToUpper().Equals(cri.Value.ToUpper()))
                            {
                                // Reached when no earlier form applies and UFValue differs from
                                // the criterion, ignoring case.
                                isContainsCri = false;
                                break;
                            }
                            continue;
                        }
                    }
                    else
                    {
                        // Non-userfield criteria are told apart by Name. DD needs the document
                        // reference to equal the value, ignoring case, and FTITLE needs the title
                        // to contain it, ignoring case.
                        if (cri.Name == "DD")
                        {
                            if (!rev.RegisterDoc.Document.Reference.ToUpper().Equals(cri.Value.ToUpper()))
                            {
                                isContainsCri = false;
                                break;
                            }
                            continue;
                        }
                        else if (cri.Name == "FTITLE")
                        {
                            if (!rev.RegisterDoc.Document.Title.ToUpper().Contains(cri.Value.ToUpper()))
                            {
                                isContainsCri = false;
                                break;
                            }
                            continue;
                        }
                        // REVISION_TYPE, REVISION_DISCIPLINE and REVISION_STATUS take a
                        // comma-separated id list and pass when the revision's id, as text, is in
                        // it. For example, "3,5" accepts DocRevisionTypeId 5. Tokens are not
                        // trimmed, so "3, 5" does not accept 5, and PlanRevision permission fails
                        // all three.
                        if (cri.Name == "REVISION_TYPE")
                        {
                            if (rev.RevPermission == RevPremission.PlanRevision)
                            {
                                isContainsCri = false;
                                break;
                            }

                            if (!cri.Value.Split(',').ToList().Contains(rev.DocRevisionTypeId.ToString()))
                            {
                                isContainsCri = false;
                                break;
                            }
                            continue;
                        }
                        else if (cri.Name == "REVISION_DISCIPLINE")
                        {
                            if (rev.RevPermission == RevPremission.PlanRevision)
                            {
                                isContainsCri = false;
                                break;
                            }

                            if (!cri.Value.Split(',').ToList().Contains(rev.DisciplineId.ToString()))
                            {
                                isContainsCri = false;
                                break;
                            }
                            continue;
                        }
                        else if (cri.Name == "REVISION_DATE")
                        {
                            // A revision with PlanRevision or ApprovedRevision permission fails a
                            // revision date criterion.
                            if (rev.RevPermission == RevPremission.PlanRevision || rev.RevPermission == RevPremission.ApprovedRevision)
                            {
                                isContainsCri = false;
                                break;
                            }

                            // The revision time is converted to local time, then both sides are
                            // reduced to dd-MMM-yy in en-US. If cri.Value does not parse, dt stays
                            // DateTime.MinValue, and only a revision on that day would match.
                            string revDate = rev.RevisionTime.ToLocalTime().ToString("dd-MMM-yy", new CultureInfo("en-us")).ToUpper();
                            DateTime.TryParse(cri.Value, out DateTime dt);
                            string crivalDate = dt.ToString("dd-MMM-yy", new CultureInfo("en-us")).ToUpper();

                            if (!revDate.Equals(crivalDate))
                            {
                                isContainsCri = false;
                                break;
                            }
                            continue;
                        }
                        else if (cri.Name == "REVISION_STATUS")
                        {
                            if (rev.RevPermission == RevPremission.PlanRevision)
                            {
                                isContainsCri = false;
                                break;
                            }

                            // A revision with no loaded status fails this criterion.
                            if (rev.Status == null)
                            {
                                isContainsCri = false;
                                break;
                            }

                            // The comparison uses RevisionStatusId, not a field of the loaded
                            // Status object.
                            if (!cri.Value.Split(',').ToList().Contains(rev.RevisionStatusId.ToString()))
                            {
                                isContainsCri = false;
                                break;
                            }
                            continue;
                        }
                        else if (cri.Name == "UPLOADED_BY")
                        {
                            // UPLOADED_BY needs the uploader name to equal the value, ignoring
                            // case.
                            if (!rev.UploadedBy.ToUpper().Equals(cri.Value.ToUpper()))
                            {
                                isContainsCri = false;
                                break;
                            }
                            continue;
                        }
                        else if (cri.Name == "UPLOADED")
                        {
                            // Compares by day the same way as REVISION_DATE, using the local
                            // upload date, but without a permission check.
                            string uplDate = rev.UploadedDate.ToLocalTime().ToString("dd-MMM-yy", new CultureInfo("en-us")).ToUpper();
                            DateTime.TryParse(cri.Value, out DateTime dt);
                            string crivalDate = dt.ToString("dd-MMM-yy", new CultureInfo("en-us")).ToUpper();

                            if (!uplDate.Equals(crivalDate))
                            {
                                isContainsCri = false;
                                break;
                            }
                            continue;
                        }
                        else if (cri.Name == "Folder")
                        {
                            bool isOutsideFolders = true;
                            foreach (string folder in allFolders)
                            {
                                // A Folder criterion passes when the revision's folder path starts
                                // with any selected folder path, ignoring case, so subfolders
                                // count. For example, a selected "/PUBDIR/A/" accepts a revision
                                // filed in "/PUBDIR/A/B/".
                                if (rev.RegisterDoc.Folder.FullPath.ToUpper().StartsWith(folder.ToUpper()))
                                {
                                    isOutsideFolders = false; break;
                                }
                            }
                            // A folder outside every selected path falls through to the shared
                            // failure below.
                            if (isOutsideFolders == false) { continue; }
                        }

                    }
                    // Reached by any criterion that did not continue: an unknown Name, an
                    // unmatched Folder, or a userfield criterion with no value or on a
                    // PlanRevision revision.
                    isContainsCri = false;
                    break;
                }

                if (isContainsCri == true)
                {
                    filteredRevs.Add(rev);
                }
            }
            return filteredRevs;
        }

        /// <summary>
        /// Returns the id of the user's viewable, active folder whose FullPath is "/PUBDIR/" in the
        /// current project, or 0 when there is none.
        /// </summary>
        private int GetRootFolderId(int prjUserId)
        {
            return SqliteSession.Query<FolderSecurity>(SqliteSession.CreateQuery<FolderSecurity>().LoadOther(x => x.CreateQueryPart(y => y.Folder)).Where(y => y.Folder.ProjectId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.ProjectId) && y.PrjUserId == prjUserId && y.IsViewable == true && y.Folder.FullPath == "/PUBDIR/" && y.Folder.Status == RowStatusType.Active)).Select(x => x.Folder.Id).FirstOrDefault();
        }

        public IList<Revision> GetRevisions(int parentId, int prjUserId = 0)
        {
            // A parentId of 0 is replaced by the root folder id. If that lookup also gives 0, the
            // query runs with 0.
            if (parentId == 0)
            {
                parentId = GetRootFolderId(prjUserId);
            }

            // The parent-folder condition is attached to the Folder part of the eager load, not to
            // the outer Where. The outer filter keeps only this user's viewable rows.
            var query = SqliteSession.CreateQuery<RevisionSecurity>()
              .LoadOther(x => x.CreateQueryPart(m => m.Revision)
                  .LoadOther(y => y.CreateQueryPart(m => m.RegisterDoc)
                      .LoadOther(z => z.CreateQueryPart(a => a.Document))
                      .LoadOther(z => z.CreateQueryPart(a => a.Folder).Where(a => a.ParentId == parentId)))
                          .Load(y => y.FileInfo))
              .Where(x => x.IsViewable == true && x.PrjUserId == prjUserId);

            // Returns one revision per register document, the newest by Timestamp, as in
            // GetOfflineRevisions.
            return SqliteSession.Query<RevisionSecurity>(query)
              .Select(t => t.Revision).OrderByDescending(x => x.Timestamp).GroupBy(x => x.RegisterDocId).Select(x => x.FirstOrDefault()).ToList();
        }

        /// <summary>
        /// Selects revisions as GetRevisions does, without loading FileInfo.
        /// </summary>
        public IList<Revision> GetSimpleRevisions(int parentId, int prjUserId)
        {
            if (parentId == 0)
            {
                parentId = GetRootFolderId(prjUserId);
            }

            var query = SqliteSession.CreateQuery<RevisionSecurity>()
              .LoadOther(x => x.CreateQueryPart(m => m.Revision)
                  .LoadOther(y => y.CreateQueryPart(m => m.RegisterDoc)
                      .LoadOther(z => z.CreateQueryPart(a => a.Document))
                      .LoadOther(z => z.CreateQueryPart(a => a.Folder).Where(a => a.ParentId == parentId)))
                          )
              .Where(x => x.IsViewable == true && x.PrjUserId == prjUserId);

            return SqliteSession.Query<RevisionSecurity>(query)
              .Select(t => t.Revision).OrderByDescending(x => x.Timestamp).GroupBy(x => x.RegisterDocId).Select(x => x.FirstOrDefault()).ToList();
        }

        public IList<Revision> GetSimpleRevisions(IList<int> revisionIds, int projectId, int prjUserId)
        {
            // A null or empty id list returns an empty list without querying.
            if (revisionIds == null || !revisionIds.Any())
            {
                return Enumerable.Empty<Revision>().ToList();
            }

            var ta = CXMappings.Get<RevisionSecurity>().Table as TblReg_Revision_Security;
            var taRev = CXMappings.Get<Revision>().Table as TblReg_Revision;

            // The id filter is SQL text on the revision Id column under its T2_ alias, with
            // duplicate ids removed first, so ids [4, 4, 9] give "in (4,9)". There is no
            // per-document reduction here, so several revisions of one document can all be
            // returned.
            var query = SqliteSession.CreateQuery<RevisionSecurity>()
              .LoadOther(x => x.CreateQueryPart(m => m.Revision)
                  .LoadOther(y => y.CreateQueryPart(m => m.RegisterDoc)
                      .LoadOther(z => z.CreateQueryPart(a => a.Document))
                      .LoadOther(z => z.CreateQueryPart(a => a.Folder))))
                          .Where(SimpleCondition.Equal(ta.ColIsViewable, true), 
                          SimpleCondition.Equal(ta.ColPrjUserId, prjUserId),
                          new CustomCondition(taRev.ColId, "", string.Format(" T2_{0} in ({1}) ", taRev.ColId.Name, string.Join(",", revisionIds.Distinct())))
                          );

            // Rows whose revision did not load are dropped.
            return SqliteSession.Query<RevisionSecurity>(query).Where(x => x != null && x.Revision != null)
              .Select(t => t.Revision).ToList();
        }

        /// <summary>
        /// Counts distinct register documents that have a revision the user can view, filed in
        /// active non-register folders of the project under path. The user must also be able to
        /// view each such folder's parent. For example, path "/PUBDIR/A/" counts documents in
        /// "/PUBDIR/A/B/" but not those filed directly in "/PUBDIR/A/".
        /// </summary>
        public int GetRevisionCount(int projectId, int userId, string path, bool checkOffline=false)
        {
            StringBuilder query = new StringBuilder();
            query.Append("SELECT COUNT(distinct T2.RegisterDocId) FROM TblReg_Revision_Security T1");
            query.Append(" INNER JOIN TblReg_Revision T2 ON T1.RevisionId = T2.Id");
            query.Append(" INNER JOIN TblReg_RevisionStatus T3 ON T2.RevisionStatusId = T3.Id");
            query.Append(" INNER JOIN TblReg_RegisterDoc T4 ON T2.RegisterDocId = T4.Id");
            query.Append(" INNER JOIN TblDir_Folder T5 ON T4.FolderId = T5.Id");
            // Folder security is joined on T5.ParentId, so the viewing right checked is the one on
            // the folder above the document's folder.
            query.Append(" INNER JOIN TblDir_Folder_Security T6 ON T5.ParentId=T6.FolderId");
            query.AppendFormat(" WHERE T5.Status = 1 AND T5.IsRegisterFolder = 0 AND T5.ProjectId = {0}", projectId);
            query.AppendFormat(" AND T1.IsViewable = 1 AND T1.PrjUserId = {0}", userId);
            // Single quotes in path are doubled inside the SQL literal. The path itself is
            // excluded and paths beginning with it are kept, and a null path formats as empty
            // text, which leaves every non-empty path in.
            query.AppendFormat(" AND T5.FullPath <> '{0}' AND T5.FullPath LIKE '{0}%' ", path?.Replace("'", "''"));
            query.AppendFormat(" AND T6.IsViewable=1 AND T6.PrjUserId={0}", userId);
            if (checkOffline)
            {
                // checkOffline keeps only revisions whose DownloadFileType is Watermarked or
                // Thumbnail, compared by their integer enum values.
                query.AppendFormat(" AND (T2.DownloadFileType = {0} or T2.DownloadFileType = {1}) ", (int)DownloadFileType.Watermarked, (int)DownloadFileType.Thumbnail);
            }

            // ExecuteScalar gives the single count value, which is converted to int.
            return Convert.ToInt32(SqliteClient.Current.ExecuteScalar(query.ToString()));
        }

        public IList<long> GetAccessibleRegisterDocIds(int parentId)
        {
            return null;
        }

        public IList<long> GetRegisterDocIds(IList<int> revisionIds, bool accessAnyRev = false)
        {
            return null;
        }

        public IDictionary<long, long> GetRegisterDocIdsWithTimestamp(IList<int> revisionIds)
        {
            return null;
        }

        /// <summary>
        /// Returns, per register document, the newest of the session user's markup revisions, with
        /// user 0 when there is no session. IsViewable is not part of the filter.
        /// </summary>
        public IList<Revision> GetRevisionsForUploading()
        {
            var query = SqliteSession.CreateQuery<RevisionSecurity>()
              .LoadOther(x => x.CreateQueryPart(m => m.Revision)
                  .LoadOther(y => y.CreateQueryPart(m => m.RegisterDoc)))
              .Where(x => x.Revision.IsMarkUp == true && x.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId));

            return SqliteSession.Query<RevisionSecurity>(query)
              .Select(t => t.Revision).OrderByDescending(x => x.Timestamp).GroupBy(x => x.RegisterDocId).Select(x => x.FirstOrDefault()).ToList();
        }

        /// <summary>
        /// Returns the same status object it was given, whether or not the save succeeded; a
        /// failure is only logged.
        /// </summary>
        public RevisionStatus SaveRevisionStatus(RevisionStatus status)
        {
            try
            {
                SqliteSession.SaveOrUpdate(status);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, status);
            }
            return status;
        }

        /// <summary>
        /// A failed save is logged and not reported to the caller, as with the other save methods
        /// here.
        /// </summary>
        public void SaveRevisionType(DocRevisionType docRevisionType)
        {
            try
            {
                SqliteSession.SaveOrUpdate(docRevisionType);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, docRevisionType);
            }
        }

        public void SaveRevisionDiscripline(RevisionDiscipline discipline)
        {
            try
            {
                SqliteSession.SaveOrUpdate(discipline);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, discipline);
            }
        }

        /// <summary>
        /// Returns only active revision types of the project whose Enabled flag is 1.
        /// </summary>
        public IList<DocRevisionType> GetRevisionType(int projectId)
        {
            return SqliteSession.Query<DocRevisionType>(
                SqliteSession.CreateQuery<DocRevisionType>()
                    .Where(y => y.ProjectId == projectId && y.Status == RowStatusType.Active && y.Enabled == 1)).ToList();
        }

        /// <summary>
        /// Statuses with Id 0 or below are left out, as are inactive ones.
        /// </summary>
        public IList<RevisionStatus> GetRevisionStatus(int projectId)
        {

            return SqliteSession.Query<RevisionStatus>(
                SqliteSession.CreateQuery<RevisionStatus>()
                    .Where(y => y.ProjectId == projectId && y.Status == RowStatusType.Active && y.Id > 0)).ToList();
        }

        public IList<RevisionDiscipline> GetRevisionDiscipline(int projectId)
        {
            return SqliteSession.Query<RevisionDiscipline>(
                SqliteSession.CreateQuery<RevisionDiscipline>()
                    .Where(y => y.ProjectId == projectId && y.Status == RowStatusType.Active)).ToList();
        }

        /// <summary>
        /// Loads the revision for the session user when their RevPermission on it is above zero.
        /// When IsGetPins is set, its annotations from IUserfieldService are attached. The user id
        /// is read from CXApplication.Current.Session without the null fallback other queries use,
        /// so a session is needed.
        /// </summary>
        public Revision GetRevisionAndPins(int RevisionId, bool IsGetPins = true)
        {
            var query = SqliteSession.CreateQuery<RevisionSecurity>()
              .LoadOther(x => x.CreateQueryPart(m => m.Revision)
                  .LoadOther(y => y.CreateQueryPart(m => m.RegisterDoc)
                      .LoadOther(z => z.CreateQueryPart(a => a.Document)
                          .LoadOther(m => m.CreateListPropertyQueryPart(t => t.UserFieldValues)).LoadOther(n => n.CreateListPropertyQueryPart(l => l.FilteredLogs)).LoadOther(n => n.CreateListPropertyQueryPart(r => r.RelatedDocuments)))
                          .LoadOther(z => z.CreateQueryPart(a => a.Folder)))
                          .Load(y => y.FileInfo).Load(y => y.Status).Load(y => y.TransmittalDoc))
              .Where(x => x.RevPermission > 0 && x.RevisionId == RevisionId && x.PrjUserId == CXApplication.Current.Session.PrjUserId);



            // Grouping by register document and taking the first of the first group gives the
            // newest matching row. With one revision id this is that revision, or null.
            Revision revision = SqliteSession.Query<RevisionSecurity>(query)
              .Select(t => t.Revision).OrderByDescending(x => x.Timestamp).GroupBy(x => x.RegisterDocId).Select(x => x.FirstOrDefault()).FirstOrDefault();

            if (revision != null && IsGetPins)
            {
                revision.Annotations = Ioc.Resolve<IUserfieldService>().GetAnnotations(revision.Id).ToList();
            }

            return revision;
        }

        /// <summary>
        /// Returns the revision's Timestamp when the session user's first security row with
        /// permission above zero has IsDLAnnotation set. It returns 0 when that flag is off or no
        /// such row exists.
        /// </summary>
        public long GetPlanRevisionTimestemp(int revisionId)
        {
            var query = SqliteSession.CreateQuery<RevisionSecurity>()
              .LoadOther(x => x.CreateQueryPart(m => m.Revision))
              .Where(x => x.RevPermission > 0 && x.RevisionId == revisionId && x.PrjUserId == CXApplication.Current.Session.PrjUserId);
            var revisionSec = SqliteSession.Query<RevisionSecurity>(query).ToList();
            if (revisionSec.Any())
            {
                var revSec = revisionSec.FirstOrDefault();
                if (!revSec.IsDLAnnotation)
                {
                    return 0;
                }
                else
                {
                    return revSec.Revision.Timestamp;
                }
            }
            return 0;
        }

        /// <summary>
        /// Gets the user's offline-available revisions for the given register documents. docIds are
        /// joined by commas into an IN on the T2_ alias of the RegisterDocId column, so ids 7 and 9
        /// give "in (7,9)".
        /// </summary>
        public IEnumerable<Revision> GetOfflineRevisionsByDocIds(IEnumerable<long> docIds, int prjUserId)
        {
            var ta = CXMappings.Get<RevisionSecurity>().Table as TblReg_Revision_Security;
            var taRev = CXMappings.Get<Revision>().Table as TblReg_Revision;
            string ids = string.Join(",", docIds);

            var query = SqliteSession.CreateQuery<RevisionSecurity>()
              .LoadOther(x => x.CreateQueryPart(m => m.Revision))
              .Where(SimpleCondition.Equal(ta.ColPrjUserId, prjUserId),
                          new CustomCondition(taRev.ColRegisterDocId, "", string.Format(" T2_{0} in ({1}) ", taRev.ColRegisterDocId.Name, ids)),
                          SimpleCondition.Equal(ta.ColIsOfflineAvailable, true)); ;
            // Grouping first and sorting inside each group picks the newest revision per document.
            // The result is a lazy LINQ sequence, so this grouping runs only when the caller
            // enumerates it.
            return SqliteSession.Query<RevisionSecurity>(query)
              .Select(t => t.Revision).GroupBy(x => x.RegisterDocId).Select(group => group.OrderByDescending(x => x.Timestamp).FirstOrDefault());

        }

        /// <summary>
        /// Maps each given revision id to the last annotation timestamp reported by
        /// IUserfieldService. The keys come straight from revisionIds, so a repeated id makes
        /// Dictionary.Add throw.
        /// </summary>
        public IDictionary<int, long> GetRegisterIdsWithPinTimestamp(IList<int> revisionIds)
        {
            IDictionary<int, long> pinTimestampDict = new Dictionary<int, long>();

            var ta = CXMappings.Get<RevisionSecurity>().Table as TblReg_Revision_Security;

            var query = SqliteSession.CreateQuery<RevisionSecurity>()
              .LoadOther(x => x.CreateQueryPart(m => m.Revision))
                      .Where(SimpleCondition.Equal(ta.ColPrjUserId, CXApplication.Current.Session.PrjUserId),
                          new CustomCondition(ta.ColRevisionId, "", string.Format(" T1_{0} in ({1}) ", ta.ColRevisionId.Name, string.Join(",", revisionIds))));

            var revisiions = SqliteSession.Query<RevisionSecurity>(query).Select(x => x.Revision.Id).ToList();

          
            var userfld = Ioc.Resolve<IUserfieldService>();
            // Each id costs one call to the userfield service, in the order the ids were given.
            foreach (var rev in revisionIds)
            {
                pinTimestampDict.Add(rev, userfld.GetAnnotationLastTimestampByRevisionId(rev));
            }

            return pinTimestampDict;
        }
    }
}
