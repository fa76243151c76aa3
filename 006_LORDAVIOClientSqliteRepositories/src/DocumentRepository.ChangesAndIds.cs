/*
 * Reads and rewrites documents in the local SQLite store: it finds a project user's locally
 * changed or conflicting documents, lists a document setting's documents, relinks or renumbers a
 * document, updates single fields, deletes a document with its dependent rows, and counts
 * documents that match a favourite. The field updates all load a document with GetDocument, change
 * one property and write it back through SaveDocument with the project user id. Id changes and
 * deletion run raw SQL statements one at a time through SqliteClient.Current. Three of the queries
 * start from DocumentSecurity rows, so their results are limited to one project user, and pull in
 * related objects with LoadOther.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;

using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Database.Sqlite;
using LORDAVIO.Client.Database.Sqlite.Mapping;

namespace LORDAVIO.Client.Sqlite.Repositories {
    public partial class DocumentRepository : IDocumentRepository {

         /// <summary>
         /// Returns documents with a negative id that are not in conflict, have IsUpdated set and
         /// are viewable by the given project user; only the Document part of each security row is
         /// loaded, with no status, userfields, addressees or attachments.
         /// </summary>
         public CxDocument[] GetChangedDocuments(int prjUserId) {


             var query = SqliteSession.CreateQuery<DocumentSecurity>()
                                        .LoadOther(x => {
                                            x.CreateQueryPart<CxDocument>(m => m.Document);
                                        }).Where(m => m.Document.Id < 0 && m.Document.IsConflict == false &&
                                            m.Document.IsUpdated == true && m.IsViewable == true && m.PrjUserId == prjUserId);

              // Sorting by id descending on negative ids puts the smallest magnitude first, for
              // example ids -3, -1, -2 come out as -1, -2, -3.
              var documents = SqliteSession.Query(query).Select(t => t.Document).OrderByDescending(t => t.Id).ToArray();

             return documents;

         }


        /// <summary>
        /// Sets the document's OriginalDocumentId to linkedId and saves it, then repoints every
        /// TblDoc_UserfieldDocumentValue row whose DocumentId is docId so it uses linkedId instead.
        /// </summary>
        public void UpdateLinkDocumentId(long docId, long linkedId, int prjUserId) {
            var doc = GetDocument(docId);

            doc.OriginalDocumentId = linkedId;

            SaveDocument(doc, prjUserId);

            // Only the SQL update is inside the try; a failure there is logged with docId and not
            // rethrown, so the saved OriginalDocumentId stays even when the repointing fails.
            try {
            	var  sbudf = new StringBuilder();
                sbudf.AppendFormat("update  TblDoc_UserfieldDocumentValue set DocumentId={0} where documentid ={1}", linkedId, docId);
                SqliteClient.Current.ExecuteNonQuery(sbudf.ToString());
                sbudf.Clear();
            }
            catch (Exception ex) {
                LogHelper.Error(this, ex, new object[] { docId });
            }
        }


        /// <summary>
        /// Moves a document to a new id by loading it, deleting everything stored under the old id
        /// and saving the loaded object again with newId.
        /// </summary>
        public void UpdateDocumentId(int newId, int oldId, int prjUserId) {
            // The document must be read before DeleteDocument runs, because the delete removes its
            // rows; DeleteDocument also logs rather than throws, so the save still runs after a
            // partial delete.
            var doc = GetDocument(oldId);

            DeleteDocument(oldId);

            doc.Id = newId;

            SaveDocument(doc, prjUserId);


        }

        /// <summary>
        /// Removes a document's dependent rows and then the document row itself, one statement at a
        /// time with no transaction shown, so rows deleted before a failing statement stay deleted
        /// and later statements are skipped.
        /// </summary>
        public void DeleteDocument(long docId) {
            try {
                var  sb = new StringBuilder();
                sb.AppendFormat("delete  from  TblDoc_Document_Security where documentid ={0}", docId);
                SqliteClient.Current.ExecuteNonQuery(sb.ToString());
                sb.Clear();

                sb.AppendFormat("delete  from TblDoc_Attachment where documentid={0}", docId);
                SqliteClient.Current.ExecuteNonQuery(sb.ToString());
                sb.Clear();

                sb.AppendFormat("delete  from TblDoc_Addressee where documentid={0}", docId);
                SqliteClient.Current.ExecuteNonQuery(sb.ToString());
                sb.Clear();

                // The userfield child tables are found through a subquery on
                // TblDoc_UserfieldValue, so these deletes must run before that table is cleared
                // below; in the other order the subqueries match nothing and the child rows are
                // left behind.
                sb.AppendFormat("delete from TblDoc_UserfieldAttachValue where UserfieldValueId in (select Id from TblDoc_UserfieldValue where documentid={0})", docId);
                SqliteClient.Current.ExecuteNonQuery(sb.ToString());
                sb.Clear();

                sb.AppendFormat("delete from TblDoc_UserfieldDocumentValue where UserfieldValueId in (select Id from TblDoc_UserfieldValue where documentid={0})", docId);
                SqliteClient.Current.ExecuteNonQuery(sb.ToString());
                sb.Clear();

                sb.AppendFormat("delete from TblDoc_UserfieldOptionValue where UserfieldValueId in (select Id from TblDoc_UserfieldValue where documentid={0})", docId);
                SqliteClient.Current.ExecuteNonQuery(sb.ToString());
                sb.Clear();

                sb.AppendFormat("delete from TblDoc_ContactPrjEntityValue where UserfieldValueId in (select Id from TblDoc_UserfieldValue where documentid={0})", docId);
                SqliteClient.Current.ExecuteNonQuery(sb.ToString());
                sb.Clear();

                // Pin values are linked the other way round: the userfield value row holds
                // UserfieldPinValueId, so this selects that column instead of matching on
                // UserfieldValueId.
                sb.AppendFormat("delete from TblDoc_UserfieldPinValue where Id in (select UserfieldPinValueId from TblDoc_UserfieldValue where documentid={0})", docId);
                SqliteClient.Current.ExecuteNonQuery(sb.ToString());
                sb.Clear();
                sb.AppendFormat("delete  from TblDoc_UserfieldValue where documentid={0}", docId);
                SqliteClient.Current.ExecuteNonQuery(sb.ToString());
                sb.Clear();
                sb.AppendFormat("delete  from TblDoc_Log where documentid={0}", docId);
                SqliteClient.Current.ExecuteNonQuery(sb.ToString());
                sb.Clear();
                // The document row goes last, after security, attachment, addressee, userfield and
                // log rows have all been removed.
                sb.AppendFormat("delete  from TblDoc_Document where id={0}", docId);
                SqliteClient.Current.ExecuteNonQuery(sb.ToString());
                sb.Clear();
            }
            catch (Exception ex) {
                LogHelper.Error(this, ex, new object[] { docId });
            }



        }


        /// <summary>
        /// Replaces the stored Timestamp of one document with the given value.
        /// </summary>
        public void UpdateTimestampForDocument(long docId, long timestamp, int prjUserId) {

            var doc = GetDocument(docId);

            doc.Timestamp = timestamp;

            SaveDocument(doc, prjUserId);
        }

        /// <summary>
        /// Sets the IsUpdated flag of one document; GetChangedDocuments only returns documents with
        /// this flag true.
        /// </summary>
        public void UpdateIsUpadatedForDocument(long docId, bool value, int prjUserId) {
            var doc = GetDocument(docId);

            doc.IsUpdated = value;

            SaveDocument(doc, prjUserId);
        }


        /// <summary>
        /// Loads every conflicting document with its status, userfield values and their children,
        /// addressees and attachments; the user filter comes from the current session's PrjUserId,
        /// or 0 when there is no session.
        /// </summary>
        public IList<CxDocument> GetConflictDocuments(int prjUserId) 
        {
            var query = SqliteSession.CreateQuery<DocumentSecurity>()
                                          .LoadOther(x => {
                                              x.CreateQueryPart<CxDocument>(m => m.Document).
                                                    LoadOther(y => {
                                                        y.CreateQueryPart<PrjDocSettingDocStatus>(m => m.PrjDocSettingDocStatus)
                                                        .LoadOther(z => {
                                                            z.CreateQueryPart<DocumentStatus>(n=>n.DocumentStatus);
                                                        });
                                                    }).LoadOther(y => {
                                                        y.CreateListPropertyQueryPart<UserfieldValue>(t=>t.UserFieldValues)
                                                        .LoadOther(u=>{
                                                            u.CreateListPropertyQueryPart<ContactPrjEntityValue>(t=>t.ContactPrjEntities);
                                                        }).LoadOther(u=>{
                                                            u.CreateListPropertyQueryPart<UserfieldOptionValue>(t => t.UserfieldOptionValues)
                                                             .LoadOther(n => n.CreateQueryPart<UserFieldOption>(t=>t.UserfieldOption));
                                                        }).LoadOther(u=>{
                                                            u.CreateListPropertyQueryPart<UserfieldDocumentValue>(t=>t.UserfieldDocumentValues);
                                                        })
                                                        .LoadOther(u => {
                                                            u.CreateListPropertyQueryPart<UserfieldAttachmentValue>(t=>t.UserfieldAttachmentValues);
                                                        });
                                                    }).LoadOther(y => {
                                                        y.CreateListPropertyQueryPart<CxAddressee>(a=>a.Addresses);
                                                    })
                                                    .LoadOther(y => {
                                                        y.CreateListPropertyQueryPart<CxAttachment>(c=>c.Attachments);
                                                    });
                                              
                                          }).Where(x => x.Document.IsConflict == true && x.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId));

            var confltDocuments = SqliteSession.Query(query).Select(x => x.Document).ToList();

             //除去被删除的正式稿
            var negOrgIds = confltDocuments.Where(x => x.Id < 0).Select(x => x.OriginalDocumentId).ToList();
            // Each negative-id document names an OriginalDocumentId, and any document with that id
            // is dropped: with conflicts 12 and -4 where -4 has OriginalDocumentId 12, only -4 is
            // returned.
            confltDocuments = confltDocuments.Where(x => !negOrgIds.Contains(x.Id)).ToList();

            foreach (var cd in confltDocuments) {
                // Only DueDate is turned into local time here, together with the userfield dates
                // in SetUFDateToLocalTime; GetPinUserFieldValue then fills pin userfield values on
                // the same object.
                cd.DueDate = cd.DueDate.ToLocalTime();
                SetUFDateToLocalTime(cd);
                GetPinUserFieldValue(cd);
            }
            return confltDocuments;

        }


        /// <summary>
        /// Loads all documents of one document setting visible to the session's project user (0
        /// without a session), conflicts included, with the same related objects as the conflict
        /// query.
        /// </summary>
        public IList<CxDocument> GetSimpleDocuments(int prjDocSettingId) {
            var query = SqliteSession.CreateQuery<DocumentSecurity>()
                          .LoadOther(x => {
                              x.CreateQueryPart<CxDocument>(m => m.Document).
                              LoadOther(y => {
                                  y.CreateQueryPart<PrjDocSettingDocStatus>(m => m.PrjDocSettingDocStatus)
                                    .LoadOther(z => {
                                        z.CreateQueryPart<DocumentStatus>(n => n.DocumentStatus);
                                    });
                              }).LoadOther(y => {
                                  y.CreateListPropertyQueryPart<CxAddressee>(a => a.Addresses);
                              }).LoadOther(y => {
                                  y.CreateListPropertyQueryPart<UserfieldValue>(t => t.UserFieldValues)
                                    .LoadOther(u => {
                                        u.CreateListPropertyQueryPart<ContactPrjEntityValue>(t => t.ContactPrjEntities);
                                    }).LoadOther(u => {
                                        u.CreateListPropertyQueryPart<UserfieldOptionValue>(t => t.UserfieldOptionValues)
                                         .LoadOther(n => n.CreateQueryPart<UserFieldOption>(t => t.UserfieldOption));
                                    }).LoadOther(u => {
                                        u.CreateListPropertyQueryPart<UserfieldDocumentValue>(t => t.UserfieldDocumentValues);
                                    })
                                    .LoadOther(u => {
                                        u.CreateListPropertyQueryPart<UserfieldAttachmentValue>(t => t.UserfieldAttachmentValues);
                                    });
                              });

                          }).Where(x => x.Document.PrjDocSettingId == prjDocSettingId && x.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId));

            var confltDocuments = SqliteSession.Query(query).Select(x => x.Document).ToList();


            //除去邮发取消文件
            var negOrgIds = confltDocuments.Where(x => x.Id < 0).Select(x => x.OriginalDocumentId).ToList();
            // Drops documents replaced by a negative-id document, as in the conflict query, and
            // also those whose status has IsQuickCancel set; this reads
            // PrjDocSettingDocStatus.DocumentStatus of each document, so both must have been
            // loaded.
            confltDocuments = confltDocuments.Where(x => !negOrgIds.Contains(x.Id) && !x.PrjDocSettingDocStatus.DocumentStatus.IsQuickCancel).ToList();

            // Unlike the conflict query, all eight document date fields are converted to local
            // time before userfield dates and pin values are handled.
            foreach (var cd in confltDocuments) {
                cd.DueDate = cd.DueDate.ToLocalTime();
                cd.CreatedDate = cd.CreatedDate.ToLocalTime();
                cd.IssuedDate = cd.IssuedDate.ToLocalTime();
                cd.LastModifiedDate = cd.LastModifiedDate.ToLocalTime();
                cd.LastChangedDate = cd.LastChangedDate.ToLocalTime();
                cd.ClosedDate = cd.ClosedDate.ToLocalTime();
                cd.ActionChangedDate = cd.ActionChangedDate.ToLocalTime();
                cd.OpenedDate = cd.OpenedDate.ToLocalTime();

                SetUFDateToLocalTime(cd);
                GetPinUserFieldValue(cd);
            }

            return confltDocuments;
        }

        /// <summary>
        /// Counts non-conflict documents of the favourite's document setting that pass all of its
        /// filters, loading status and search data for them.
        /// </summary>
        public int GetDocumentsByFavouriteCount(Favourite fav)
        {
            var query = SqliteSession.CreateQuery<CxDocument>()
                .LoadOther(x => {
                    x.CreateQueryPart<PrjDocSettingDocStatus>(m => m.PrjDocSettingDocStatus)
                      .LoadOther(z => {
                          z.CreateQueryPart<DocumentStatus>(n => n.DocumentStatus);
                      });
                }).LoadOther(x=>{
                    x.CreateQueryPart<DocumentSearch>(a=>a.DocumentSearch);
                })
                .Where(x => x.PrjDocSettingId == fav.PrjDocSettingId && x.IsConflict == false);
            // These filters receive the query before it runs, so their conditions become part of
            // the database query.
            FilterLocation(fav, query);
            FilterStatus(fav, query);
            FilterContact(fav, query);
            FilterUserfield(fav, query);
            FilterReference(fav, query);
            FilterKeywords(fav, query);
            var documents = SqliteSession.Query(query).ToList();
            // The date filter runs in memory on the loaded list and returns a new list, so every
            // row that passed the query filters is loaded before counting.
            documents = FilterDate(fav, documents);
            return documents.Count;
        }
    }
}
