/*
 * Service contract for notifications that lists the same eight members as the notification
 * repository in a different order. Reads are keyed by project-user id or document id, and listing
 * is paged.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.ToDo
{
    public interface INotificationService
    {
        void DeleteNotifications(int prjUserId);
        void DeleteNotification(Notification notification);
        void DeletePreviousNotifications(long documentId, int notificationId);
        void SaveNotification(Notification notification);
        IList<Notification> GetNotifications(int prjUserId, int offset, int limit);
        Notification GetNotificationByDocumentId(long documentId);
        /// <summary>
        /// isDone chooses which notification status the returned document ids come from.
        /// </summary>
        IEnumerable<long> GetDocumentIdsByNotificationStaus(int prjUserId, bool isDone);
        IList<PrjDocSetting> GetUnablePrjDocSettings(int prjUserId, bool loadDocSettingDetail = false);
    }
}
