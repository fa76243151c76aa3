/*
 * Extends the module-list entry with notification fields and adds a LINQ extension that reduces a
 * notification list to one entry per document and then filters it by type. The filter keeps the
 * newest item for each DocumentId. It then selects by bit flags on the underlying Notification's
 * Type, sorting newest first, with ties broken by the earliest due date.
 */
using LORDAVIO.Client.Connector.CXApi;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Android.UIHelper.DisplayObjects
{
    public class NotificationItem : ModuleItem
    {        
        public CxDocument Document { get; set; }
        public Notification BusinessNotificationItem { get; set; }
        public int NotificationId { get; set; }
        public long DocumentId { get; set; }
        public string Reference { get; set; }
        public string Status { get; set; }
        public string Action { get; set; }
        public bool IsUploading { get; set; }
        public bool IsForMyAction { get; set; }
        public bool IsForMyInfo { get; set; }
        public bool IsLate { get; set; }
        public bool IsConflict { get; set; }
        public bool CanEdit { get; set; }
        public bool CanMove { get; set; }
        public DateTime? DueDate { get; set; }
        public DateTime? AddedDate { get; set; }
        public string ForInformation { get; set; }
    }

    public static class NotificationFilter
    {
        public static IEnumerable<NotificationItem> NotificationsByType(this IEnumerable<NotificationItem> notifications, NotificationOption notificationType)
        {
            // The distinct document ids fix the output to at most one entry per document, whatever
            // the input order.
            var documentIds = notifications.Select(notif => { return notif.DocumentId; }).Distinct().ToArray();

            List<NotificationItem> notificationItems = new List<NotificationItem>();

            foreach (int docId in documentIds)
            {
                // Every item must have AddedDate set, because .Value throws
                // InvalidOperationException on null. For a document with entries added at times t1
                // < t2, the t2 entry is kept.
                var notification = notifications.Where(x => x.DocumentId == docId).OrderByDescending(x => x.AddedDate.Value).FirstOrDefault();
                if (notification != null)
                {
                    notificationItems.Add(notification);
                }
            }

            // Any option other than these three returns null, not an empty sequence, so callers
            // must check for null.
            switch (notificationType)
            {
                case NotificationOption.IsActionItem:
                    // Each case materializes an array. Within equal AddedDate values, items with a
                    // null DueDate sort before dated ones.
                    var actionNotifications = notificationItems.Where(notif => (notif.BusinessNotificationItem.Type & NotificationOption.IsActionItem) > 0).OrderByDescending(notif => notif.AddedDate).ThenBy(notif => notif.DueDate).ToArray();
                    return actionNotifications;

                case NotificationOption.IsInformationItem:
                    // Items flagged both action and information are left out here, so each such
                    // item appears only in the action list.
                    var infoNotifications = notificationItems.Where(notif => ((notif.BusinessNotificationItem.Type & NotificationOption.IsInformationItem) > 0) && (((notif.BusinessNotificationItem.Type & NotificationOption.IsActionItem) == 0))).OrderByDescending(notif => notif.AddedDate).ThenBy(notif => notif.DueDate).ToArray();
                    return infoNotifications;

                case NotificationOption.IsLate:
                    // The late flag is tested on its own, so one item can appear in the late list
                    // and in the action or information list.
                    var lateNotifications = notificationItems.Where(notif => (notif.BusinessNotificationItem.Type & NotificationOption.IsLate) > 0).OrderByDescending(notif => notif.AddedDate).ThenBy(notif => notif.DueDate).ToArray();
                    return lateNotifications;

                default:
                    return null;
            }
        }
    }
}
