/*
 * Loads data for a document list without blocking the caller and reports each result through a
 * matching Raise...Completed method. Each load resolves a service from Ioc and runs the query as
 * the first delegate of Async<T>.RunAsync; the second delegate receives the returned value and
 * raises the event. The hotlist load rebuilds the favourite's criteria from the current user and
 * their contact groups under a static lock, then fetches the documents. It then swaps conflicting
 * documents for the service's conflict list, attaches each document's PrjDocSetting and sorts by
 * title. Loading by IDs keeps only documents of supported document types and can fall back to the
 * latest revision of a document it cannot find.
 */
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Core.Search;
using LORDAVIO.Client.QueueManager;
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentConfig = LORDAVIO.Client.Core.DocumentConfig;
using Document = LORDAVIO.Client.Core.Document;
using Contact = LORDAVIO.Client.Core.Contact;

namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    /// <summary>
    /// Binding Repository for DocumentListPage.
    /// </summary>
    public class DocumentListPageRunTimeBindRepository : DocumentListPageBindRepository
    {
        /// <summary>
        /// Static, so hotlist loads from every instance share one lock; the criteria rebuild and
        /// hotlist query mutate the passed Favourite and must not interleave with another load
        /// doing the same.
        /// </summary>
        private static object _lockObject = new object();

        #region override methods

        public override void LoadDocumentTypeAsync(int docTypeId)
        {

            // The first lambda's return value is the data argument of the second, so the event
            // carries exactly what GetPrjDocSetting returned, including null.
            Async<PrjDocSetting>.RunAsync(() => {
                                                      return Ioc.Resolve<DocumentConfig.IDocumentSettingService>().GetPrjDocSetting(docTypeId);    
                                                  },
                                                         (data)=>{
                                                       RaiseDocumentTypeCompleted(data);
            });          
        }


        public override void FinishedDocumentDownload(QueueManager.SyncRequestSplitter request)
        {            
            // No background work here: the completion is raised at once with the same request
            // object.
            RaiseFinishedDocumentDownloadCompleted(request);
        }


        public override void LoadDocumentTypeStatusesAsync(int docTypeId, bool includeNotViewable = false)
        {
            // includeNotViewable defaults to false and is passed to GetStatuses unchanged.
            Async<IList<PrjDocSettingDocStatus>>.RunAsync(() => {
                                                      return Ioc.Resolve<Document.IPrjDocSettingDocStatusService>().GetStatuses(docTypeId, includeNotViewable);
                                                  },
                                                         (data)=>{
                                                       RaiseDocumentTypeStatusesCompleted(data);
            });
        }


        public override void LoadUserfieldsAsync(int docTypeId)
        {
            Async<IList<PrjDocSettingUserField>>.RunAsync(() => {
                                                      return Ioc.Resolve<DocumentConfig.IUserfieldService>().GetUserfields(docTypeId, false); 
                                                  },
                                                         (data)=>{
                                                       RaiseLoadUserfieldsCompleted(data);
            });
        }

        public override void LoadDocumentListAsync(Favourite businessFav, int offset, int limit)
        {
            Async<IList<CxDocument>>.RunAsync(() => {
                                                      // offset and limit go to the service unchanged, so
                                                      // paging is entirely the service's job.
                                                      return Ioc.Resolve<Document.IDocumentService>().GetDocumentsByFavourite(businessFav, offset, limit);
                                                  },
                                                         (data) =>
                                                         {
                                                             RaiseLoadDocumentListCompleted(data);
                                                         });
        }

        /// <summary>
        /// SetFavouriteContact.
        /// </summary>
        private Favourite SetFavouriteContact(IList<PrjEntity> prjEntityList, Favourite fav, string favName, string usercode)
        {
            // Walks groups upward: each entity whose member list holds usercode gets a criterion,
            // then the walk repeats with that entity's code. Example: user U1, G1 members "U1", G2
            // members "G1,X" gives 'G1' and then 'G2'.
            foreach (PrjEntity prjEntity in prjEntityList)
            {
                // MembersCode is a comma-separated list of codes, so only a whole matching code
                // counts.
                if (!string.IsNullOrEmpty(prjEntity.MembersCode) && prjEntity.MembersCode.Split(',').Contains(usercode))
                {
                    // Quoted the same way as the attention criterion for the user, so every
                    // criterion Value has the form 'CODE'.
                    FavouriteCriterion favouriteCtierion = new FavouriteCriterion()
                    {
                        FilterType = FilterType.Contains,
                        Name = favName,
                        PrjDocSettingUfId = -1,
                        Value = string.Format("'{0}'", prjEntity.Code)
                    };
                    fav.Criterions.Add(favouriteCtierion);

                    // The same Favourite is mutated and returned, so reassigning fav keeps the one
                    // object that collects all criteria.
                    fav = SetFavouriteContact(prjEntityList, fav, favName, prjEntity.Code);
                }
            }
            return fav;
        }

        /// <summary>
        /// LoadHotlistDocumentListAsync.
        /// </summary>
        public override void LoadHotlistDocumentListAsync(Favourite fav, PrjUser currentPrjUser, IList<long> hotlistVaildIDs)
        {
            Async<IList<CxDocument>>.RunAsync(() =>
            {
                IList<CxDocument> documents = new List<CxDocument>();
                // Without a session the empty list is returned, and the completion callback still
                // raises with an empty result.
                if (CXApplication.Current.Session == null) { return documents; }

                var prjDocService = Ioc.Resolve<Document.IDocumentService>();
                lock (_lockObject)
                {
                    var prjContactGroupList = Ioc.Resolve<Contact.IUserGroupService>().GetUserGroups(CXApplication.Current.Session.ProjectId, currentPrjUser.Id, true);
                    // Clearing first stops criteria from a previous hotlist load piling up on a
                    // reused Favourite; the user's own code is always the first criterion.
                    fav.Criterions.Clear();
                    
                    FavouriteCriterion attentionFav = new FavouriteCriterion()
                    {
                        FilterType = FilterType.Contains,
                        Name = "attn",
                        PrjDocSettingUfId = -1,
                        Value = string.Format("'{0}'", currentPrjUser.PrjUserCode)
                    };
                    fav.Criterions.Add(attentionFav);
                    // Adds one criterion for each group the user belongs to, directly or through
                    // nested groups.
                    fav = SetFavouriteContact(prjContactGroupList, fav, "attn", currentPrjUser.PrjUserCode);

                    // Builds the comma-joined quoted codes, for example "'U1','G1','G2'".
                    HotPrjUserCodeList = string.Join(",", fav.Criterions.Select(x => x.Value));

                    // Drafts are flagged after this call, so only drafts the service already returned
                    // can be marked. It reads the criteria that a second load would clear.
                    documents = prjDocService.GetHotlistDoucments(fav, currentPrjUser.PrjUserCode, hotlistVaildIDs);
                }
                foreach (var doc in documents)
                {
                    // Only drafts written by the current user are flagged; drafts by other authors
                    // stay unflagged.
                    if (doc.PrjDocSettingDocStatus.DocumentStatus.IsDraft && doc.AuthorPrjUserCode == currentPrjUser.PrjUserCode)
                    {
                        doc.PrjDocSettingDocStatus.IsDraftForHotlist = true;
                    }
                }

                // Conflicting hotlist entries are dropped and the conflict list for the user is
                // appended instead. The appended documents came after the draft pass above, so
                // they are never flagged.
                documents = documents.Where(x => !x.IsConflict).ToList();
                documents = documents.Concat(prjDocService.GetConflictDocuments(currentPrjUser.Id)).ToList();

                DocumentConfig.IDocumentSettingService prjDocSettingService = Ioc.Resolve<DocumentConfig.IDocumentSettingService>();
                // Distinct IDs let each setting be fetched once in bulk rather than once per
                // document.
                IList<int> prjDocSettingIdList = documents.Select(x => x.PrjDocSettingId).Distinct().ToList();

                //Prepare PrjDocSetting for each doc (doc loaded from web service does not have PrjDocSetting value)
                IList<PrjDocSetting> prjDocSettingList = prjDocSettingService.GetPrjDocSettings(prjDocSettingIdList);
                // Caches settings already loaded with approvers, so GetPrjDocSettingWithApprovers
                // runs once per setting ID no matter how many for-approval documents share it.
                List<PrjDocSetting> prjDocSettingWithApprovers = new List<PrjDocSetting>();
                foreach (CxDocument doc in documents)
                {
                    if (doc.PrjDocSettingDocStatus.DocumentStatus.IsForApproval)
                    {
                        PrjDocSetting prjDocSetting = prjDocSettingWithApprovers.FirstOrDefault(x => x.Id == doc.PrjDocSettingId);
                        if (prjDocSetting == null)
                        {
                            prjDocSetting = prjDocSettingList.FirstOrDefault(x => x.Id == doc.PrjDocSettingId);
                            // The bulk-loaded setting, which may be null, is passed as the base
                            // that approvers are loaded onto.
                            prjDocSetting = prjDocSettingService.GetPrjDocSettingWithApprovers(doc.PrjDocSettingId, currentPrjUser.PrjCompanyId, prjDocSetting);
                            prjDocSettingWithApprovers.Add(prjDocSetting);
                        }
                        doc.PrjDocSetting = prjDocSetting;
                    }
                    else
                    {
                        PrjDocSetting prjDocSetting = prjDocSettingList.FirstOrDefault(x => x.Id == doc.PrjDocSettingId);
                        // A setting missing from the bulk result is fetched singly and added to
                        // the list, so later documents with the same ID find it there.
                        if (prjDocSetting == null)
                        {
                            prjDocSetting = prjDocSettingService.GetPrjDocSetting(doc.PrjDocSettingId);
                            prjDocSettingList.Add(prjDocSetting);
                        }
                        doc.PrjDocSetting = prjDocSetting;
                    }
                    // The sort below reads the first character of Title, so an empty title is
                    // replaced by the code.
                    if (string.IsNullOrEmpty(doc.PrjDocSetting.DocumentSetting.Title))
                    {
                        doc.PrjDocSetting.DocumentSetting.Title = doc.PrjDocSetting.DocumentSetting.Code;
                    }
                }

                //Order by non-lowercase first then sort by lowercase 
                documents = documents.Where(x => !char.IsLower(x.PrjDocSetting.DocumentSetting.Title[0])).OrderBy(x=> x.PrjDocSetting.DocumentSetting.Title)
                                        .Concat(documents.Where(x => char.IsLower(x.PrjDocSetting.DocumentSetting.Title[0])).OrderBy(x=> x.PrjDocSetting.DocumentSetting.Title))
                                        .ToList();

                // Documents keep their own references to the settings, so emptying these lists
                // does not detach any setting from a document.
                prjDocSettingList.Clear();
                prjDocSettingList = null;
                prjDocSettingWithApprovers.Clear();
                prjDocSettingWithApprovers = null;

                return documents;
            },
            (data) =>
            {
                RaiseLoadDocumentListCompleted(data);
            });
        }

        public override void LoadFavouriteObjectAsync(int favouriteId)
        {
            Async<Favourite>.RunAsync(() => {
                                                      return Ioc.Resolve<IFavoriteService>().GetFavouriteById(favouriteId); 
                                                  },
                                                         (data)=>{
                                                       RaiseLoadFavouriteCompleted(data);
            });
        }

        public override void SaveFavouriteAsync(Favourite businessFavourite)
        {
            Async<Favourite>.RunAsync(() => {
                // The favourite is saved inside a transaction and committed before being returned.
                // If SaveFavorite throws, Commit is skipped and the using block disposes the
                // transaction.
                using (ITransactionWrapper tx = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    Ioc.Resolve<IFavoriteService>().SaveFavorite(businessFavourite);
                    tx.Commit();
                    return businessFavourite;
                }
            },
                                                         (data) => {
                                                             RaiseSaveFavouriteCompleted(data);
                                                         });
        }

        public override void LoadContactsAsync(System.Collections.Generic.IList<FavouriteCriterion> criterions)
        {
            Async<IDictionary<int, string>>.RunAsync(() => {
                // Keyed by PrjDocSettingUfId; Dictionary.Add throws on a repeated key, so each
                // criterion needs a distinct userfield ID.
                Dictionary<int, string> dic = new Dictionary<int, string>();
                foreach (FavouriteCriterion criterion in criterions)
                {
                    var prjUser = Ioc.Resolve<Contact.IPrjUserService>().GetPrjUserByCode(CXApplication.Current.Session.ProjectId, criterion.Value);
                    // The display name comes from GlobalUser when one is linked; otherwise the
                    // user's Description is used.
                    dic.Add(criterion.PrjDocSettingUfId, prjUser.GlobalUser == null ? prjUser.Description : prjUser.GlobalUser.DisplayName);
                }

                return dic;
            },
            RaiseLoadContactsCompleted);
        }

        public override void LoadDocumentsByIDsAsync(IList<long> documentIDs, bool IncludeRevDoc = false)
        {
            Async<IList<CxDocument>>.RunAsync(() => {

                List<CxDocument> documents = new List<CxDocument>();
                // Null or empty input skips all lookups and raises the completion with an empty
                // list.
                if (documentIDs != null && documentIDs.Any())
                {
                    var revisionService = Ioc.Resolve<IRevisionService>();
                    var prjDocSettingService = Ioc.Resolve<DocumentConfig.IDocumentSettingService>();
                    IList<CxDocument> allDocument = Ioc.Resolve<IDocumentService>().GetDocuments(documentIDs);
                    // The query is built over the list returned by GetDocuments, so the
                    // reassignments of allDocument below do not change which IDs count as found.
                    var normalDocIds = allDocument.Where(x => x.Id > 0).Select(x => x.Id).Distinct();
                    List<int> prjDocSettingIds = allDocument.Select(x => x.PrjDocSettingId).Distinct().ToList();
                    var prjDocSettings = prjDocSettingService.GetPrjDocSettings(prjDocSettingIds);
                    foreach (PrjDocSetting prj in prjDocSettings)
                    {
                        // Documents whose setting is missing or whose document type is unsupported
                        // are left out of the result.
                        if (prj != null && Utility.GetSupportedDocTypes().Contains(prj.DocumentSetting.DocumentType.Code))
                        {
                            var documentsForSetting = allDocument.Where(x => x.PrjDocSettingId == prj.Id).ToList();
                            documentsForSetting.ForEach(x => x.PrjDocSetting = prj);
                            documents.AddRange(documentsForSetting);
                            allDocument = allDocument.Where(x => x.PrjDocSettingId != prj.Id).ToList();
                        }
                    }

                    // IDs with no fetched document of positive Id are loaded one by one. Example:
                    // for IDs [5, 9] where only 5 came back, 9 goes to GetDocument; if that
                    // returns null and IncludeRevDoc is set, the latest revision's register
                    // document is used.
                    foreach (long id in documentIDs.Where(x => !normalDocIds.Contains(x)))
                    {
                        // GetDocument and GetLatestRevisionByDocId take an int, so the long ID is
                        // narrowed here.
                        var documentId = (int)id;
                        var document = Ioc.Resolve<IDocumentService>().GetDocument(documentId, false);
                        if (document != null)
                        {
                            // Single loads pass the same supported-type check as the bulk path.
                            if (Utility.GetSupportedDocTypes().Contains(document.PrjDocSetting.DocumentSetting.DocumentType.Code))
                            {
                                documents.Add(document);
                            }
                        }
                        else if (IncludeRevDoc)
                        {
                            // With no session, 0 is passed as the user ID.
                            var revision = revisionService.GetLatestRevisionByDocId(documentId, CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId);
                            // A revision is only used when it leads all the way to a document;
                            // anything less adds nothing.
                            if (revision != null && revision.RegisterDoc != null && revision.RegisterDoc.Document != null)
                            {
                                documents.Add(revision.RegisterDoc.Document);
                            }
                        }
                    }
                }

                return documents;
            },
            (data) =>
            {
                RaiseLoadDocumentsByIDsCompleted(data);
            });
        }

        public override void LoadDefectPlanAsync()
        {
          Async<IList<RevisionPlan>>.RunAsync(() => {
                                                      // Takes no document type and passes the service's
                                                      // revision plan list straight to the completion
                                                      // event.
                                                      return Ioc.Resolve<DocumentConfig.IUserfieldService>().GetRevisionPlan();     
                                                  },
                                                         (data)=>{
                                                       RaiseLoadDefectPlanCompleted(data);
            });
        }
        #endregion
    }
}
