/*
 * Notification access for the client core. Every method forwards its arguments unchanged to the
 * injected INotificationRepository. These cover querying document ids by done state, paging
 * notifications for a user, finding one by document, deleting single, per-user or earlier
 * notifications, and listing PrjDocSettings. No checks or state exist here beyond the repository
 * reference.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;

namespace LORDAVIO.Client.Core.ToDo
{
    public class NotificationService : INotificationService
    {
        #region instance fields

        private INotificationRepository _notificationRepository;

        #endregion

        #region constructor
        public NotificationService(INotificationRepository notificationRepository)
        {
            this._notificationRepository = notificationRepository;
        }

        #endregion



        #region INotificationService 成员


        public IEnumerable<long> GetDocumentIdsByNotificationStaus(int prjUserId, bool isDone)
        {
            // The isDone flag selects which notification state the document ids come from; the
            // method name's spelling must be kept because the repository call uses it.
            return _notificationRepository.GetDocumentIdsByNotificationStaus(prjUserId, isDone);
        }

        public void DeleteNotifications(int prjUserId)
        {
            _notificationRepository.DeleteNotifications(prjUserId);
        }

        public void DeleteNotification(Connector.CXApi.Notification notification)
        {
            _notificationRepository.DeleteNotification(notification);
        }

        /// <summary>
        /// Both the document id and a notification id are passed, so the repository can tell which
        /// notifications for that document count as previous.
        /// </summary>
        public void DeletePreviousNotifications(long documentId, int notificationId)
        {
            _notificationRepository.DeletePreviousNotifications(documentId, notificationId);
        }

        public void SaveNotification(Connector.CXApi.Notification notification)
        {
            _notificationRepository.SaveNotification(notification);
        }

        /// <summary>
        /// Paging is done by the repository. For example, offset 20 and limit 10 ask for the third
        /// page of ten.
        /// </summary>
        public IList<Connector.CXApi.Notification> GetNotifications(int prjUserId, int offset, int limit)
        {
            return _notificationRepository.GetNotifications(prjUserId, offset, limit);
        }

        public Connector.CXApi.Notification GetNotificationByDocumentId(long documentId)
        {
            return _notificationRepository.GetNotificationByDocumentId(documentId);
        }

        /// <summary>
        /// loadDocSettingDetail defaults to false and is forwarded explicitly, so details are
        /// loaded only on request.
        /// </summary>
        public IList<PrjDocSetting> GetUnablePrjDocSettings(int prjUserId, bool loadDocSettingDetail = false)
        {
            return _notificationRepository.GetUnablePrjDocSettings(prjUserId,loadDocSettingDetail);
        }
        #endregion
    }
}
