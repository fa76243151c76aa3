/*
 * Saves a document into the local SQLite store and builds its search text. SaveDocument renames
 * attachments that have no path and gives them one, then clears the document's addressees, stored
 * attachments, user-field sub-values and related documents. It then upserts the caller's security
 * row, sets a timestamp on negative-id documents, saves pin values and then the document, and
 * calls UpdateDocumentSearch. GenerateDocumentSearch joins title, reference, status, user names
 * and user-field values into one space-separated string. GetPinUserFieldValue loads pin values in
 * a single query and attaches them to the document's user-field values.
 */
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.File;
using LORDAVIO.Client.Database.Sqlite;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    public partial class DocumentRepository : IDocumentRepository
    {
        #region Implementation of IDocumentRepository
        /// <summary>
        /// Any failure is logged and passed on to the caller, and the deletes done before the
        /// failure stay done.
        /// </summary>
        public void SaveDocument(CxDocument document, int prjUserId, bool isSaveLocal = false)
        {
            try
            {
                var fileService = Ioc.Resolve<IFileService>();
                // Only attachments whose RealImagePath is null or empty are renamed and given a
                // path; those that already have one are left untouched.
                foreach (var att in document.Attachments.Where(x => string.IsNullOrEmpty(x.RealImagePath)))
                {

                    // Replaces the prefix before the first underscore with the attachment Id. For
                    // example, Id 42 and Name "7_report.pdf" give "42_report.pdf". With no
                    // underscore, IndexOf returns -1, so the whole name is kept: "photo.jpg"
                    // becomes "42_photo.jpg".
                    att.Name = string.Format("{0}_{1}", att.Id, att.Name.Substring(att.Name.IndexOf('_') + 1));

                    // The path is built from the renamed Name, so the rename above must run first.
                    att.RealImagePath = fileService.GetAttachmentPath(prjUserId, document.Id, att.Name,
                            false);
                }
                SqliteSession.DeleteByConditions<CxAddressee>(x => x.DocumentId == document.Id);
                // Only attachments with a positive Id are removed; rows with Id of zero or less
                // survive the save.
                SqliteSession.DeleteByConditions<CxAttachment>(x => x.DocumentId == document.Id && x.Id > 0);
                // The result is ignored; a false return only means the per-row fallback was used.
                DeleteUserFieldSubList(document.Id, document.OriginalDocumentId);

                SqliteSession.DeleteByConditions<CxRelatedDocument>(x => x.DocumentId == document.Id);

                var security = SqliteSession.Query<DocumentSecurity>(x =>
                   x.DocumentId == document.Id && x.PrjUserId == prjUserId).ToList();
                DocumentSecurity documentSecurity;
                // An existing row for this document and user is reused (the first one found), so
                // repeated saves do not add security rows.
                if (security.Any())
                {
                    documentSecurity = security.FirstOrDefault();
                    documentSecurity.IsViewable = true;
                    documentSecurity.ProjectId = CXApplication.Current.Session.ProjectId;
                }
                else
                {
                    documentSecurity = new DocumentSecurity
                    {
                        DocumentId = document.Id,
                        IsViewable = true,
                        Document = document,
                        PrjUserId = prjUserId,
                        ProjectId = CXApplication.Current.Session.ProjectId
                    };
                }
                SaveDocumentSecurity(documentSecurity);

                // For negative ids the timestamp is derived. With an original at 5000 it becomes
                // 6000; with no original found it becomes long.MaxValue.
                if (document.Id < 0)
                {
                    var originalDocument = SqliteSession.Query<CxDocument>(x =>
                        x.Id == document.OriginalDocumentId).FirstOrDefault();
                    if (originalDocument != null)
                    {
                        document.Timestamp = originalDocument.Timestamp + 1000;
                    }
                    else
                    {
                        document.Timestamp = long.MaxValue;
                    }
                }

                // Pin values are saved before the document. Only when the saved pin has a negative
                // Id is that Id copied into the user-field value's UserfieldPinValueId.
                foreach (var item in document.UserFieldValues.Where(x => x.UserfieldPinValue != null))
                {
                    SqliteSession.SaveOrUpdate(item.UserfieldPinValue, true, false);
                    if (item.UserfieldPinValue.Id < 0)
                    {
                        item.UserfieldPinValueId = item.UserfieldPinValue.Id;
                    }
                }

                SqliteSession.SaveOrUpdate(document, isSaveLocal, true);

                UpdateDocumentSearch(document.Id);
            }
            catch (Exception ex)
            {
                // The document and the flag are logged, and the bare throw rethrows the exception
                // with its stack trace intact.
                LogHelper.Error(this, ex, new object[] { document, isSaveLocal });
                throw;
            }
        }

        /// <summary>
        /// Only the user-name part sits inside the try. If it fails, the error is logged and
        /// whatever names were collected so far are kept, while the field, option, title and status
        /// parts are still added.
        /// </summary>
        private string GenerateDocumentSearch(CxDocument document)
        {
            var users = string.Empty;

            try
            {
                var con = new PrjUserRepository();
                var userCodes = new List<string>
                {
                    document.AuthorPrjUserCode,
                    document.IssuerPrjUserCode
                };
                userCodes.AddRange(document.Addresses.Select(x => x.PrjUserCode));
                // Duplicate codes are merged, then null or empty codes are dropped, so the author,
                // issuer and addressees each appear once.
                userCodes = userCodes.Distinct().Where(x => !string.IsNullOrEmpty(x)).ToList();
                users = string.Join(" ", userCodes);
                // Codes are first resolved as project contacts; any code not matched there is
                // looked up again as an external user below.
                var prjUsers = con.GetContactsByUserCodes(CXApplication.Current.Session.ProjectId, userCodes.ToArray());
                // The null-conditional access leaves empty slots, not an exception, for contacts
                // without a GlobalUser.
                users += " " +
                         string.Join(" ", prjUsers.Select(x =>
                                 $"{x.GlobalUser?.DisplayName} {x.GlobalUser?.FirstName} {x.GlobalUser?.LastName}")
                             .ToList());
                var prjUserCodes = prjUsers.Select(x => x.PrjUserCode).ToList();
                userCodes = userCodes.Where(x => !prjUserCodes.Contains(x)).ToList();
                if (userCodes.Any())
                {
                    var externalUsers = con.GetExternalAsPrjUser(CXApplication.Current.Session.ProjectId,
                        userCodes.ToArray());
                    users += " " + string.Join(" ", externalUsers.Select(x =>
                            $"{x.GlobalUser.DisplayName} {x.GlobalUser.FirstName} {x.GlobalUser.LastName}")
                        .ToList());
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { document });
            }

            // Only user-field values with HasValue contribute, both as raw UFValue text and
            // through their selected options.
            var userfields = document.UserFieldValues.Where(x => x.HasValue);
            var userfieldValues = string.Join(" ", userfields.Select(x => x.UFValue));

            var userFieldOptionValues = userfields.Where(x => x.UserfieldOptionValues.Any()
                ).SelectMany(x => x.UserfieldOptionValues).Distinct();
            // Each option adds its description, path, full description and code, so a search can
            // match any of them.
            string userFieldOptions = string.Join(" ", userFieldOptionValues.Select(x =>
                $"{x.UserfieldOption.Description} {x.UserfieldOption.Path} {x.UserfieldOption.FullDescription} {x.UserfieldOption.Code}"));

            // The result is padded with a space at each end, and status comes from
            // PrjDocSettingDocStatus.DocumentStatus.
            return
                $" {document.Title} {document.Reference} {document.PrjDocSettingDocStatus.DocumentStatus.Name} {users} {userFieldOptions} {userfieldValues} ";
        }
        /// <summary>
        /// Deletes child tables before TblDoc_UserfieldValue. The pin delete must run before the
        /// value delete because its subquery reads UserfieldPinValueId from the value rows. Returns
        /// true when all statements succeed.
        /// </summary>
        private bool DeleteUserFieldSubList(long docId, long originalDocumentId)
        {
            try
            {
                var sql = new StringBuilder();
                // docId is a long, so it is formatted into the SQL as a plain number.
                sql.AppendFormat("delete from TblDoc_UserfieldAttachValue where UserfieldValueId in (select Id from TblDoc_UserfieldValue where documentid={0})", docId);
                SqliteClient.Current.ExecuteNonQuery(sql.ToString());

                sql.Clear();
                sql.AppendFormat("delete from TblDoc_UserfieldDocumentValue where UserfieldValueId in (select Id from TblDoc_UserfieldValue where documentid={0})", docId);
                SqliteClient.Current.ExecuteNonQuery(sql.ToString());

                sql.Clear();
                sql.AppendFormat("delete from TblDoc_UserfieldOptionValue where UserfieldValueId in (select Id from TblDoc_UserfieldValue where documentid={0})", docId);
                SqliteClient.Current.ExecuteNonQuery(sql.ToString());

                sql.Clear();
                sql.AppendFormat("delete from TblDoc_ContactPrjEntityValue where UserfieldValueId in (select Id from TblDoc_UserfieldValue where documentid={0})", docId);
                SqliteClient.Current.ExecuteNonQuery(sql.ToString());

                sql.Clear();
                sql.AppendFormat("delete from TblDoc_UserfieldPinValue where Id in (select UserfieldPinValueId from TblDoc_UserfieldValue where documentid={0})", docId);
                SqliteClient.Current.ExecuteNonQuery(sql.ToString());

                sql.Clear();
                sql.AppendFormat("delete  from TblDoc_UserfieldValue where documentid={0}", docId);
                SqliteClient.Current.ExecuteNonQuery(sql.ToString());

                sql.Clear();
                return true;
            }
            catch (Exception)
            {
                // The fallback deletes row by row through the session and returns false. The
                // docfield object stays in memory after its row is deleted, so its Id and
                // UserfieldPinValueId still locate the children. Exceptions thrown here reach the
                // caller.
                foreach (var docfield in SqliteSession.Query<UserfieldValue>(x => x.DocumentId == docId).ToList())
                {
                    SqliteSession.Delete(docfield);
                    foreach (var userfield in SqliteSession.Query<UserfieldOptionValue>(x => x.UserfieldValueId == docfield.Id).ToList())
                    {
                        SqliteSession.Delete(userfield);
                    }

                    foreach (var userfield in SqliteSession.Query<UserfieldDocumentValue>(x => x.UserfieldValueId == docfield.Id).ToList())
                    {
                        SqliteSession.Delete(userfield);
                    }


                    foreach (var userfield in SqliteSession.Query<UserfieldAttachmentValue>(x => x.UserfieldValueId == docfield.Id).ToList())
                    {
                        SqliteSession.Delete(userfield);
                    }
                    foreach (var userfield in SqliteSession.Query<ContactPrjEntityValue>(x => x.UserfieldValueId == docfield.Id).ToList())
                    {
                        SqliteSession.Delete(userfield);
                    }
                    SqliteSession.DeleteByConditions<UserfieldPinValue>(x => x.Id == docfield.UserfieldPinValueId);
                }

                return false;
            }

        }
        #endregion

        #region Private Method
        private void GetPinUserFieldValue(CxDocument doc)
        {
            if (doc == null || doc.UserFieldValues == null)
            {
                return;
            }
            // Ids of zero are left out; positive and negative pin ids are both loaded, and
            // Distinct lists each id once in the IN clause.
            var pinIdList = doc.UserFieldValues.Where(x => x.UserfieldPinValueId > 0 || x.UserfieldPinValueId < 0).Select(x => x.UserfieldPinValueId).Distinct();
            var mapping =
                CXMappings.Get<UserfieldPinValue>().Table as TblDoc_UserfieldPinValue;
            // The raw condition targets the query's column alias, built as "T1_" plus the mapped
            // column name.
            var condition = new CustomCondition(mapping.ColId, "",
                $" T1_{mapping.ColId.Name} in ({string.Join(",", pinIdList)}) ");
            var pinValues =
                SqliteSession.Query(
                    SqliteSession.CreateQuery<UserfieldPinValue>().Where(condition)).ToList();
            // Each loaded pin is assigned to every user-field value whose UserfieldPinValueId
            // matches its Id, so values sharing a pin share one object.
            pinValues.ForEach(t => doc.UserFieldValues.Where(uf => uf.UserfieldPinValueId == t.Id).ForEach(uf => uf.UserfieldPinValue = t));
        }
        #endregion
    }
}
