/*
 * Declares storage for Notification records and the document settings tied to them, keyed by
 * project-user id or document id. Listing pages through results with offset and limit. Deletes can
 * remove one notification, all of a user's notifications, or earlier ones for a document.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.ToDo
{
    public interface INotificationRepository
    {
        IEnumerable<long> GetDocumentIdsByNotificationStaus(int prjUserId, bool isDone);
        void DeleteNotifications(int prjUserId);
        void DeleteNotification(Notification notification);
        void DeletePreviousNotifications(long documentId, int notificationId);
        void SaveNotification(Notification notification);
        /// <summary>
        /// offset is the number of records to skip, and limit is the page size.
        /// </summary>
        IList<Notification> GetNotifications(int prjUserId, int offset, int limit);
        Notification GetNotificationByDocumentId(long documentId);
        IList<PrjDocSetting> GetUnablePrjDocSettings(int prjUserId, bool loadDocSettingDetail = false);
    }
}
