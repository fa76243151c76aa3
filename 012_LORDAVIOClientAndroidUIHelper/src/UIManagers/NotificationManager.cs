/*
 * Maps service notifications into NotificationItem display entries, and returns an empty list for
 * null input. Each entry copies fields from its notification and converts DueDate to local time.
 * Action comes from the attention list, and the flags and Icon come from the Type bits.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Connector.CXApi;
using System;

namespace LORDAVIO.Client.Android.UIHelper.UIManagers
{
    public class NotificationManager
    {
        public IList<NotificationItem> ConvertNotification(IEnumerable<Connector.CXApi.Notification> notifications)
        {
            var notificationList = new List<NotificationItem>();

            if (notifications == null) 
                return notificationList;

            // One DocumentManager serves every user-name lookup in this call.
            var docManager = new DocumentManager();

            foreach (Connector.CXApi.Notification notification in notifications)
            {
                // Only DueDate is converted to local time; AddedDate is copied as it comes from
                // the service.
                var item = new NotificationItem
                {
                    BusinessNotificationItem = notification,
                    Document = notification.Document,
                    AddedDate = notification.AddedDate,
                    DocumentId = notification.DocumentId,
                    DueDate = notification.DueDate.ToLocalTime(),
                    ForInformation = notification.CCList,
                    NotificationId = notification.Id,
                    Reference = notification.Reference,
                    Status = notification.StatusName,
                    Title = notification.Description,
                    IsLate = (notification.Type & NotificationOption.IsLate) > 0
                };

                // With more than one comma-separated code the entry shows "Multiple Users": "a,b"
                // gives 2 parts. A trailing comma such as "a," also gives 2 parts.
                string[] attendedUserCodes = notification.AttnList.Split(',');
                if (attendedUserCodes.Length > 1)
                {
                    item.Action = "Multiple Users";
                }
                else
                {
                    // With no comma, the whole AttnList is a single code, and it is passed to the
                    // lookup as is.
                    item.Action = docManager.GetUserNameByUserCode(notification.AttnList);
                }

                if ((notification.Type & NotificationOption.IsActionItem) > 0)
                {
                    item.IsForMyAction = true;
                    item.Icon = "Action";
                }
                // The icon checks overwrite one another, so Late beats Info and Info beats Action.
                // A Type flagged action and late gets Icon "Late" and still sets IsForMyAction.
                if ((notification.Type & NotificationOption.IsInformationItem) > 0)
                {
                    item.IsForMyInfo = true;
                    item.Icon = "Info";
                }
                if ((notification.Type & NotificationOption.IsLate) > 0)
                {
                    item.IsLate = true;
                    item.Icon = "Late";
                }

                notificationList.Add(item);
            }
            
            return notificationList;
        }
    }
}
