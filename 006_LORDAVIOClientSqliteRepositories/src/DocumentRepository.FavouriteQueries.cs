/*
 * Finds the documents that match a saved favourite filter, in two ways. GetDocumentsByActionUser
 * builds raw SQL to collect the ids of open documents the session's project user may see and
 * either authored or must act on as a listed addressee, then loads those documents by id.
 * GetDocumentsByFavourite builds a typed, paged query, narrows it with the private Filter helpers
 * and a security check, then filters by date and quick-cancel status in memory and fills in
 * attachment paths. GetDocListForDisplaying attaches statuses from a supplied list and drops
 * documents in the same way. Both queries sort by the document timestamp column.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Document;
using System.Collections.Generic;
using LORDAVIO.Client.Core.File;
using LORDAVIO.Client.Core.ToDo;
using LORDAVIO.Client.Database.Sqlite;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.ClientObjects;
using System.Linq;
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;
using LORDAVIO.Client.Core;
using System;
using System.Text;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    public partial class DocumentRepository:IDocumentRepository
    {
        /// <summary>
        /// Runs two queries: raw SQL that yields matching document ids, then a mapped query that
        /// loads those documents with their status chain, addressees and attachments. With no
        /// session it returns an empty list at once.
        /// </summary>
        public IList<CxDocument> GetDocumentsByActionUser(Favourite fav, string userCode, IList<long> hotlistVaildIDs)
        {
            if (CXApplication.Current.Session == null)
                return new List<CxDocument>();
            // After the early return above, both values always come from the session.
            int prjUserID = CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId;
            int projectId = CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.ProjectId;
            string ids = string.Empty;
            // Doubling single quotes lets the user code sit inside the quoted literals below, so
            // a'b becomes a''b.
            string safeUserCode = userCode == null ? null : userCode.Replace("'", "''");
            var searchScope = CXMappings.Get<CxDocument>().Table as TblDoc_Document;
            var cxDocumentSQLStringBuilder = new StringBuilder();
            // Distinct is needed because the security and addressee joins can return one document
            // many times.
            cxDocumentSQLStringBuilder.Append("select distinct T1.Id from TblDoc_Document T1");
            cxDocumentSQLStringBuilder.Append(" inner join TblDoc_Document_Security T2 on T1.Id = T2.DocumentId");
            cxDocumentSQLStringBuilder.Append(" inner join TblDs_PrjDocSettingDocStatus T3 on T1.PrjDocSettingDocStatusId=T3.Id");
            cxDocumentSQLStringBuilder.Append(" inner join TblDs_DocumentStatus T4 on T3.DocumentStatusId=T4.Id");
            cxDocumentSQLStringBuilder.Append(" inner join TblDoc_Addressee T5 on T1.Id=T5.DocumentId");
            // Keeps only security rows for this project and user, and only statuses that are not
            // closed.
            cxDocumentSQLStringBuilder.AppendFormat(" where T2.ProjectId=={0} and T2.PrjUserId= {1} and T4.IsClose=0 ", projectId, prjUserID);

            // Settings that the notification service reports as unusable for this user are
            // excluded, and the clause is added only when there is at least one.
            var noPrjDocuments = Ioc.Resolve<INotificationService>().GetUnablePrjDocSettings(CXApplication.Current.Session == null ? 0 :CXApplication.Current.Session.PrjUserId, false);
            if (noPrjDocuments.Any())
            {
                cxDocumentSQLStringBuilder.AppendFormat(" and T1.PrjDocSettingId not in ({0})",  string.Join(",", noPrjDocuments.Select(x=>x.Id)));
            }
            // The OR has three branches: an authored draft that is not quick-cancelled, any
            // authored document, or an addressee row with code 'A' for one of the favourite's
            // users, either sequence -2 in an approval status or sequence -1 in an open,
            // non-pending status.
            cxDocumentSQLStringBuilder.AppendFormat(" and ((T1.AuthorPrjUserCode='{0}' and T4.IsDraft=1 and T4.IsQuickCancel=0)", safeUserCode);
            cxDocumentSQLStringBuilder.AppendFormat(" or (T1.AuthorPrjUserCode='{0}'  )", safeUserCode);
            cxDocumentSQLStringBuilder.Append(" or (((T4.IsForApproval=1 and T5.Sequence=-2) ");
            cxDocumentSQLStringBuilder.Append(" or (T5.Sequence=-1  and T4.IsPending=0 and T4.isopen=1)) and T5.Code='A' and ");
            // Every criterion value of the favourite is an addressee user code that its caller has
            // already quoted, whatever its filter type.
            cxDocumentSQLStringBuilder.AppendFormat(" T5.PrjUserCode in ({0})))", string.Join(",", fav.Criterions.Select(x => x.Value)));

            // A null or empty id list ends the method before the second query is built.
            var documentIDs = SqliteClient.Current.ExecuteReader(cxDocumentSQLStringBuilder.ToString());
            if (documentIDs == null || !documentIDs.Any())
                return new List<CxDocument>();
            ids = string.Join(",", documentIDs);
            // The ids are inlined into a custom condition on the mapped T1_Id column, so ids 3 and
            // 7 give "T1_Id in (3,7)".
            var condition = new CustomCondition(searchScope.ColId, "", string.Format("T1_Id in ({0})", ids));
            var query = SqliteSession
                .CreateQuery<CxDocument>()
                .LoadOther(y =>
                    {
                        y.CreateQueryPart<PrjDocSettingDocStatus>(m => m.PrjDocSettingDocStatus)
                        .LoadOther(z =>
                        {
                            z.CreateQueryPart<DocumentStatus>(n => n.DocumentStatus);
                        });
                    })
                .LoadOther(y =>
                {
                    y.CreateListPropertyQueryPart<CxAddressee>(a => a.Addresses);
                })
                .LoadOther(y =>
                {
                    y.CreateListPropertyQueryPart<CxAttachment>(c => c.Attachments);
                })
                .Where(condition);
            var table = query.FromClassMapTable.Table as TblDoc_Document;
            query.OrderBy(table.ColTimeStamp, true);
            return SqliteSession.Query(query).ToList();
        }

        /// <summary>
        /// Offset and limit page the SQL result, but date and quick-cancel filtering run afterwards
        /// in memory, so a page can hold fewer than limit documents.
        /// </summary>
        public IList<CxDocument> GetDocumentsByFavourite(Favourite fav,int offset,int limit)
        {
            var queryPart = SqliteSession
                .CreateQuery<CxDocument>()
                .LoadOther(y =>
                    {
                        y.CreateQueryPart<PrjDocSettingDocStatus>(m => m.PrjDocSettingDocStatus)
                        .LoadOther(z =>
                        {
                            z.CreateQueryPart<DocumentStatus>(n => n.DocumentStatus);
                        });
                    })
                .LoadOther(y =>
                {
                    y.CreateListPropertyQueryPart<CxAddressee>(a => a.Addresses);
                })
                .LoadOther(y =>
                {
                    y.CreateListPropertyQueryPart<UserfieldValue>(t => t.UserFieldValues)
                        .LoadOther(u =>
                        {
                            u.CreateListPropertyQueryPart<UserfieldOptionValue>(t => t.UserfieldOptionValues)
                                .LoadOther(n =>
                                {
                                    n.CreateQueryPart<UserFieldOption>(t => t.UserfieldOption);
                                });
                        });
                })
                .LoadOther(y =>
                {
                    y.CreateListPropertyQueryPart<CxAttachment>(m => m.Attachments);
                })
                .LoadOther(y =>
                {
                    y.CreateQueryPart<DocumentSearch>(a => a.DocumentSearch);
                })
                .Offset(offset)
                .Limit(limit);

            // A PrjDocSettingId of 0 adds no restriction on the document setting.
            if (fav.PrjDocSettingId != 0)
            {
                queryPart.Where(x => x.PrjDocSettingId == fav.PrjDocSettingId);
            }
            var searchScope = queryPart.FromClassMapTable.Table as TblDoc_Document;
            queryPart.OrderBy(searchScope.ColTimeStamp, true);
            //筛选原始类型

            FilterPrjDocSetting(fav, queryPart);
            //筛选位置
            FilterLocation(fav, queryPart);
            //筛选状态
            FilterStatus(fav, queryPart);
            //筛选关系人
            FilterContact(fav, queryPart);
            //筛选Userfield
            FilterUserfield(fav,queryPart);
            //筛选Reference
            FilterReference(fav, queryPart);
            //筛选关键字
            FilterKeywords(fav,queryPart);
            
            // The Exists subquery keeps only documents that have a security row for the session's
            // project user, or for user 0 when there is no session.
            queryPart.Exists<DocumentSecurity>()
                .Where(x => x.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId));

            var docList = SqliteSession.Query<CxDocument>(queryPart).ToList();
            //过滤日期
            docList = FilterDate(fav, docList);
            //移除没有状态的文档
            docList = docList.Where(x => x.PrjDocSettingDocStatus != null&&!x.PrjDocSettingDocStatus.DocumentStatus.IsQuickCancel).ToList();
            //获取文件路径
            var fileService = Ioc.Resolve<IFileService>();
            docList.ForEach(doc =>
                {
                    
                    GetPinUserFieldValue(doc);
                    
                    foreach (var attachment in doc.Attachments)
                    {
                        // Each attachment's local path is built from the session user, the
                        // document id and the attachment name.
                        attachment.RealImagePath = fileService.GetAttachmentPath(CXApplication.Current.Session.PrjUserId,
                        doc.Id, attachment.Name,false);
                    }
                });
            return docList;
        }

        /// <summary>
        /// Gives each document the first status whose Id equals its PrjDocSettingDocStatusId, or
        /// null, which changes the passed documents. It then returns a new list without those that
        /// have no status or a quick-cancelled one.
        /// </summary>
        public IList<CxDocument> GetDocListForDisplaying(IList<CxDocument> docList, IList<PrjDocSettingDocStatus> statusList)
        {
            docList.ForEach(x => x.PrjDocSettingDocStatus = statusList.FirstOrDefault(y => y.Id == x.PrjDocSettingDocStatusId));
            //移除没有状态的文档
            return docList.Where(x => x.PrjDocSettingDocStatus != null&&!x.PrjDocSettingDocStatus.DocumentStatus.IsQuickCancel).ToList();
        }

        /// <summary>
        /// 类型筛选
        /// </summary>
        private void FilterPrjDocSetting(Favourite fav, QueryPart<CxDocument> queryPart)
        {
            // Only the first PrjSetting criterion is used, and its value is a comma-separated id
            // list, so "4,9" becomes an IN condition over the strings "4" and "9".
            var filterItem = fav.Criterions.Where(x => x.FilterType == FilterType.PrjSetting).FirstOrDefault();
            if (filterItem != null && !string.IsNullOrEmpty(filterItem.Value))
            {
                var ids = filterItem.Value.Split(',').ToList();
                var tblDocDocument = queryPart.FromClassMapTable.Table as TblDoc_Document;
                var inCondition = new InCondition(tblDocDocument.ColPrjDocSettingId, "", ids.Select(x => (object)x).ToArray());
                queryPart.Where(inCondition);
            }
        }
        /// <summary>
        /// 筛选关键字
        /// </summary>
        private void FilterKeywords(Favourite fav, QueryPart<CxDocument> queryPart)
        {
            // Keyword criteria are told apart by PrjDocSettingUfId: -17 holds the subject search
            // text and -18 holds the full-text scope setting.
            var filterItems = fav.Criterions.Where(x => x.FilterType == FilterType.Keyword);
            if (filterItems.Any())
            {
                //只搜标题
                var subjectItem = filterItems.FirstOrDefault(x => x.PrjDocSettingUfId == -17);
                if (subjectItem != null && !string.IsNullOrEmpty(subjectItem.Value))
                {
                    // Asterisks are stripped and written back into the criterion itself.
                    subjectItem.Value = subjectItem.Value.Replace("*", "");
                    // Text that contains " AND " in any case switches to match-all and removes the
                    // AND tokens, so "pump and valve" yields pump and valve joined by AND, while
                    // "pump valve" joins them by OR.
                    var matchAll = subjectItem.Value.ToUpper().Contains(" AND ");
                    var keywords = subjectItem.Value.Split(" ").Where(k => !(matchAll && k.Equals("AND", StringComparison.OrdinalIgnoreCase))).ToList();
                    //扩大搜索范围,索引表
                    var fulltextSetItem = filterItems.FirstOrDefault(x => x.PrjDocSettingUfId == -18);
                    // Content search is added only when a -18 item exists and its value is not
                    // "-1".
                    var fulltextSet = fulltextSetItem == null || fulltextSetItem.Value == "-1";
                    ConditionWrapper conditionWrapper;
                    if (matchAll)
                        conditionWrapper = new ConditionWrapper("AND");
                    else
                        conditionWrapper = new ConditionWrapper("OR");
                    var tblTitle = queryPart.FromClassMapTable.Table as TblDoc_Document;
                    foreach (string keyword in keywords)
                    {
                        // The pattern "%" plus the keyword has no trailing wildcard, so under LIKE
                        // it matches titles that end with the keyword.
                        conditionWrapper.Add(new LikeCondition(tblTitle.ColTitle,"",("%" + keyword))
                        {
                            IsColumnUpper=true
                        });
                    }
                    if(!fulltextSet)
                    {
                        var tblSearch = CXMappings.Get<DocumentSearch>().Table as TblDoc_DocumentSearch;
                        foreach (string keyword in keywords)
                        {
                            // Here the keyword must appear in the search content with a space on
                            // each side, as in "% valve %".
                            conditionWrapper.Add(new LikeCondition(tblSearch.ColSearchContent,"", ("% " + keyword + " %"))
                            {
                                IsColumnUpper=true
                            });
                        }
                    }
                    // Title and content conditions share one wrapper, so all of them are combined
                    // with the same AND or OR.
                    queryPart.Where(conditionWrapper);
                }

            }
        }
    }
}
