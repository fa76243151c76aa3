/*
 * Pages through notifications for the current session's project user. Callers set Offset, Limit
 * and Direction, then call LoadNotificationsAsync. That call queries the resolved
 * INotificationService in the background, converts the results with NotificationManager, and
 * raises LoadNotificationListCompleted. Outside code raises the two download events itself through
 * their public Raise methods.
 */
using System;
using System.Collections.Generic;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using Connector = LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.ToDo;

namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    public class NotificationListBindRepository
    {
        public int Offset { get; set; }
        public int Limit { get; set; }
        public string Direction { get; set; }
        public INotificationService Service { get; set; }
        public NotificationManager Manager { get; set; }
        public NotificationListBindRepository()
        {
            // Offset starts at 0, so the first request without setup asks for items 0 to 24.
            Limit = 25;
            Service = Ioc.Resolve<INotificationService>();
            Manager = new NotificationManager();
        }
        public event EventHandler<Connector.ParameterEventArgs<IList<NotificationItem>>> LoadNotificationListCompleted;
        protected void RaiseLoadNotificationListCompleted(IList<NotificationItem> notifications)
        {
            Connector.Utilities.SafeRaise(LoadNotificationListCompleted, this, new Connector.ParameterEventArgs<IList<NotificationItem>>(notifications));
        }
        public void LoadNotificationsAsync(bool isUpdated=true)
        {
            Async<IList<NotificationItem>>.RunAsync(() =>
            {
                IList<NotificationItem> notifications=new List<NotificationItem>();
                // A fetch happens only for "Latest", or for "Earlier" when isUpdated is true. For
                // example, Direction "Earlier" with isUpdated false skips the fetch, as does a
                // null Direction.
                if((Direction == "Earlier" & isUpdated) || Direction=="Latest")
                {
                    IList<Notification> notifys = Service.GetNotifications(CXApplication.Current.Session.PrjUserId,Offset,Limit);
                    // If the service returns null or no items, the empty list stays. Handlers then
                    // see an empty list, not null.
                    if (notifys != null && notifys.Count > 0)
                    {
                        notifications = Manager.ConvertNotification(notifys);
                    }
                }
                else
                {
                    // Null tells handlers that no fetch was attempted, which is different from a
                    // fetch that found nothing.
                    notifications = null;
                }
                return notifications;
            }, model =>
            {
                RaiseLoadNotificationListCompleted(model);
            });
        }
        public event EventHandler<Connector.ParameterEventArgs<int>> DownloadNotificationsCompleted;
        /// <summary>
        /// Passes the count through unchanged to DownloadNotificationsCompleted handlers.
        /// </summary>
        public void RaiseFinishedNotificationsDownloadCompleted(int itemcount)
        {
            Connector.Utilities.SafeRaise(DownloadNotificationsCompleted, this, new Connector.ParameterEventArgs<int>(itemcount));
        }

        public event EventHandler<Connector.ParameterEventArgs<IList<long>>> DownloadHotlistDoucmentsCompleted;
        public void RaiseFinishedDownloadHotlistDoucmentsCompleted(IList<long> downloadedIDs)
        {
            Connector.Utilities.SafeRaise(DownloadHotlistDoucmentsCompleted, this, new Connector.ParameterEventArgs<IList<long>>(downloadedIDs));
        }
        
    }
}
