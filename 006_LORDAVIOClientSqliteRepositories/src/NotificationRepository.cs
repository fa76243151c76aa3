/*
 * Reads and writes Notification rows in the local SQLite store through SqliteSession, and works
 * out which documents a project user may not see. GetUnablePrjDocSettings gathers the user's
 * document settings that are deleted or not viewable. GetUnableDocIds expands those settings to
 * documents. GetNotifications leaves those documents out of the paged list of open notifications
 * before attaching each Document. The save and delete methods log exceptions through LogHelper
 * instead of throwing, so callers get no failure signal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Core.ToDo;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    public class NotificationRepository: INotificationRepository
    {
        /// <summary>
        /// Loads all of the user's notifications and filters them in memory. A DoneDate that is
        /// null or DateTime.MinValue counts as not done; any other value counts as done. The result
        /// is a lazy sequence over the loaded list.
        /// </summary>
        public IEnumerable<long> GetDocumentIdsByNotificationStaus(int prjUserId, bool isDone)
        {
            var notifyList = SqliteSession.Query(SqliteSession.CreateQuery<Notification>()
                       .Where(t => t.PrjUserId == prjUserId)).ToList();
            if (isDone)
            {
                return notifyList.Where(x => x.DoneDate != null && x.DoneDate != DateTime.MinValue).Select(t => t.DocumentId);

            }
            else
            {
                return notifyList.Where(x => x.DoneDate == DateTime.MinValue || x.DoneDate == null).Select(t => t.DocumentId);
            }
           
        }
        public IList<PrjDocSetting> GetUnablePrjDocSettings(int prjUserId, bool loadDocSettingDetail = false)
        {
            // With no current session there is no project to scope the query by, so an empty list
            // is returned without querying.
            if (CXApplication.Current.Session == null) return new List<PrjDocSetting>();
            var queryLinq = SqliteSession.CreateQuery<PrjDocSettingSecurity>();

            // The detail branch also loads each setting's DocumentSetting and its document status
            // list; the other branch loads only PrjDocSetting itself.
            if (loadDocSettingDetail)
                queryLinq.LoadOther(x => x.CreateQueryPart(m => m.PrjDocSetting).LoadOther(y => y.CreateQueryPart(t => t.DocumentSetting)).LoadOther(y => y.CreateListPropertyQueryPart(s => s.PrjDocSettingDocStatusList).Load<DocumentStatus>(d => d.DocumentStatus)));
            else
                queryLinq.LoadOther(x => x.CreateQueryPart(m => m.PrjDocSetting));

            queryLinq.Where(m => m.PrjDocSetting.ProjectId == CXApplication.Current.Session.ProjectId && m.PrjUserId == prjUserId);
            // Runs the query twice: once keeping settings whose Status is Delete, once keeping
            // security rows with IsViewable false. Union joins both results and drops duplicates
            // as PrjDocSetting's equality defines them.
            return Enumerable.Where(SqliteSession.Query(queryLinq)
                .Select(x => x.PrjDocSetting),
                x => x.Status == RowStatusType.Delete).ToList()
                .Union(SqliteSession.Query(queryLinq).Where(m => !m.IsViewable)
                .Select(y => y.PrjDocSetting).ToList()).ToList();
        }

        public IList<CxDocument> GetUnableDocIds(int prjUserId)
        {
            // Uses the lighter load without setting details, since only each setting's Id is read
            // below.
            var unablePrjDocSettings = GetUnablePrjDocSettings(prjUserId);
            if (unablePrjDocSettings == null || !unablePrjDocSettings.Any())
                return new List<CxDocument>();
            IList<CxDocument> resultLst = new List<CxDocument>();
            foreach (var prjDocSet in unablePrjDocSettings)
            {
                // Runs one query per unable setting and concatenates the matches, so N settings
                // cost N round trips.
                var query = SqliteSession.CreateQuery<CxDocument>().Where(x => x.PrjDocSettingId == prjDocSet.Id);
                var result = SqliteSession.Query(query).ToList();
                if (result.Count > 0)
                {
                    resultLst = resultLst.Concat(result).ToList();
                    result.Clear();
                }
            }
            return resultLst;
        }

        public IList<Notification> GetNotifications(int prjUserId, int offset, int limit)
        {
            // The mapped table supplies the column names needed for the raw ordering and the
            // custom SQL conditions below.
            var documentMappingConfig = CXMappings.Get<Notification>().Table as TblDoc_Notification;
            var unableDocs = GetUnableDocIds(prjUserId);
            // Notifications of hidden documents are left out by the query itself, so offset and
            // limit count only the rows that are shown.
            var query = SqliteSession.CreateQuery<Notification>()
                .Where(x => x.PrjUserId == prjUserId)
                .Offset(offset).Limit(limit)
                .OrderBy(documentMappingConfig.ColTimestamp, true);
            // Only open notifications are listed: DoneDate must be NULL in the table. A stored
            // DateTime.MinValue does not count as open here.
            query.Where(new CustomCondition(documentMappingConfig.ColDoneDate, "", "{0} IS NULL"));
            // Builds one placeholder per hidden document after {0}, which stands for the column.
            // For documents with Ids 7 and 9 this gives "{0} NOT IN ({1}, {2})" with the values 7
            // and 9.
            query.Where(new CustomCondition(documentMappingConfig.ColDocumentId, "", "{0} NOT IN (" + string.Join(", ", unableDocs.Select((x, i) => "{" + (i + 1) + "}")) + ")", unableDocs.Select(x => (object)x.Id).ToArray()));
            List<Notification> tmpNotList = SqliteSession.Query(query).ToList();
            // Fetches all referenced documents in one call and matches them by Id below. A
            // notification whose document is not returned keeps a null Document.
            var docList = Ioc.Resolve<IDocumentService>().GetDocuments(tmpNotList.Select(x=>x.DocumentId).ToList());
            foreach (var notify in tmpNotList)
            {
                // The stored DueDate is converted to local time each time it is loaded.
                notify.DueDate = notify.DueDate.ToLocalTime();
                notify.Document = docList.FirstOrDefault(x => x.Id == notify.DocumentId);
            }
            return tmpNotList;
        }

        public Notification GetNotificationByDocumentId(long documentId)
        {
            // Without a session the user id falls back to 0.
            var notification = SqliteSession.CreateQuery<Notification>()
                                             .Where(x => x.DocumentId == documentId && x.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId));
            return SqliteSession.Query(notification).FirstOrDefault();
        }

        public void DeletePreviousNotifications(long documentId, int notificationId)
        {
            // Removes each notification of the document whose Id is at most notificationId, so
            // older entries go and later ones stay.
            SqliteSession.DeleteByConditions<Notification>(x => x.DocumentId == documentId && x.Id <= notificationId);
        }

        public void SaveNotification(Notification notification)
        {
            try
            {
                SqliteSession.SaveOrUpdate(notification);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, notification);
            }
        }

        public void DeleteNotification(Notification notification)
        {
            try
            {
                SqliteSession.Delete(notification);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, notification);
            }
        }

        public void DeleteNotifications(int prjUserId)
        {
            try
            {
                SqliteSession.DeleteByConditions<Notification>(x => x.PrjUserId == prjUserId);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, prjUserId);
            }
        }
    }
}
