/*
 * Keeps the session user's local to-do notifications in step with the server. TickOffNotifications
 * sends the server the document ids of notifications marked done locally, and
 * DownloadNotifications stores the server's notifications that are not done. SyncNotifications
 * merges a timestamp-bounded batch, keeping at most one local notification per document. It then
 * queues a download of each affected document and marks the calling splitter request as updated.
 * The counts in each SyncResultItem are the number of items the server sent, not the number of
 * rows written.
 */
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.ToDo;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncRequests;
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Document;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class NotificationSyncHelper : SyncHelperBase
    {
        /// <summary>
        /// Both services are resolved once per helper and used by all three sync methods.
        /// </summary>
        private INotificationService _notificationService = Ioc.Resolve<INotificationService>();
        private IDocumentService _documentService = Ioc.Resolve<IDocumentService>();

        internal NotificationSyncHelper(RequestItem requestItem)
            : base(requestItem)
        { }


        public SyncResultItem TickOffNotifications()
        {
            SyncResultItem result = new SyncResultItem { ActuallySyncedItems = 0, FinshedItems = 0 };

            //取到应该将Done置为TRUE的CXNotification，而不是将CXDocument的DonedDate置为非空再回去将CXNotification置为TRUE之后圈出来的CXNotification
            //如果将CXDocument从UI上看上去的删除一个CXNotification，此时CXDocument的DoneDat已经置为非空了，那么就会出现一种情况，CXNotification的Done仍然保持的是FALSE，也就是Todo仍然是应该保留的，但是CXDocument已经将DoneDate置为非空了。当触发下载已经DONE的CXNotification就可能将本应该保留的CXNotification删除了。
            var documentIds =
                _notificationService.GetDocumentIdsByNotificationStaus(_requestItem.Session.PrjUserId, true);

            // A null id list returns a zero result that is not flagged as failed.
            if (documentIds == null)
                return result;
            var orderedIds = documentIds.ToArray();
            // The counts below are set even when the server call fails.
            result.IsFailed = !CXApplication.ServiceManager.TickOffNotifications(_requestItem, orderedIds);

            result.FinshedItems = orderedIds.Length;
            result.ActuallySyncedItems = orderedIds.Length;

            return result;
        }

        public SyncResultItem DownloadNotifications()
        {
            SyncResultItem result = new SyncResultItem { ActuallySyncedItems = 0, FinshedItems = 0 };

            //下载ToDo便签状态(Tick Off&Undone)，服务器的应该是保存在附件文件里面
            IEnumerable<Notification> notifications = CXApplication.ServiceManager.DownloadNotifications(_requestItem);
            //服务器返回空，则说明从没有For Review状态
            if (notifications == null)
                return result;
            using (ITransactionWrapper ts = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (Notification notification in notifications)
                {
                    //Done状态不要保持，在新的视图不会进来，留着白白麻烦
                    //从Patch7开始，Done的也传回来，在同步For Review列表时再处理
                    if (!notification.DoneDate.HasValue)
                    {
                        // The stored notification is tagged with the session's project user before
                        // saving.
                        notification.PrjUserId = _requestItem.Session.PrjUserId;
                        _notificationService.SaveNotification(notification);
                    }
                }
                ts.Commit();
            }

            // Includes the done notifications the loop skipped.
            result.FinshedItems = notifications.Count();
            result.ActuallySyncedItems = notifications.Count();

            return result;
        }

        public SyncResultItem SyncNotifications(ToDoItemType todoItemType, ToDoListStyle todoListStyle, long[] tickOffNotificationIds, string direction, SyncRequestSplitter splitter)
        {
            SyncResultItem result = new SyncResultItem { ActuallySyncedItems = 0, FinshedItems = 0 };
            //相对于D.E XT2.2.0：1.不再需要发送请求带上本地已经有哪些todo，而是发送本地有的todo的最大(最小)时间戳给服务后端，希望获取最大(最小)时间戳的Notification之后(前，不包含本身)的todo。
            //2.服务端将会返回本地新增(删除)的todo，以及Delete的已经DONE的todo。这些todo将会覆盖本地的todo
            //3.如果本地的Notification和服务器返回的Notification Id相同，将已DONE的本地Notification删除
            IEnumerable<Notification> notifications = CXApplication.ServiceManager.SyncNotifications(_requestItem, todoItemType, todoListStyle,
                tickOffNotificationIds == null ? new long[] { } : tickOffNotificationIds);

            if (notifications == null || notifications.Count() == 0)
                return result;
            // Entries with timestamp 0 or less are dropped before any work. If none remain, the
            // result stays at zero.
            notifications = notifications.Where(x=>x.Timestamp>0).ToList();
            if (!notifications.Any())
               return result;
            // Documents are loaded only for notifications that are not done. For a done one, doc
            // is null below and its queued timestamp is 0.
            var updatedNotifications = notifications.Where(x => !x.DoneDate.HasValue).Select(x => x.DocumentId).ToList();
            var docs = _documentService.GetDocumentsForComment(updatedNotifications);
            var newnotificationIds = new List<ItemSync>();
            var newcommentIds = new List<ItemSync>();

            using (ITransactionWrapper ts = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                //把所有返回的旧元素相关更新的doucment都要下载
                bool ifNeedUpdate = true;
                foreach (Notification notification in notifications)
                {
                    // 如果本地已经存在相同的ID，则证明我已经执行过了Done操作，服务器却给我了一个已经Done的notification，则直接把本地的删除
                    var temp = _notificationService.GetNotificationByDocumentId( notification.DocumentId);
                    ifNeedUpdate = true;
                    if (temp != null)
                    {
                        //已经Tick off或者被别人的Notification更新了此Document
                        if (notification.DoneDate.HasValue)
                        {
                            // Only an exact id match deletes the local copy and skips the
                            // download. A done notification with another id deletes nothing, but
                            // its document is still queued.
                            if (temp.Id == notification.Id)
                            {
                                _notificationService.DeleteNotification(temp);
                                ifNeedUpdate = false;
                            }
                        }
                        else
                        {
                            //从服务器返回的Notification大于本地的，说明此时本地的Notification已经不正确啦，删除掉
                            if (notification.Timestamp > temp.Timestamp)
                            {
                                _notificationService.DeleteNotification(temp);
                                notification.PrjUserId = _requestItem.Session.PrjUserId;
                                _notificationService.SaveNotification(notification);
                            }
                        }
                    }
                    else
                    {
                        // A done notification with no local row is not stored, but its document is
                        // still queued.
                        if (!notification.DoneDate.HasValue)
                        {
                            notification.PrjUserId = _requestItem.Session.PrjUserId;
                            _notificationService.SaveNotification(notification);
                        }
                    }
                    if (ifNeedUpdate)
                    {
                        //3 下载notification的document文件，而不是下载所有notification文件, 原因是老bug中，之前下载executeNotification，
                        //id和timestamp不一样时，下载document文件，现在判断了相同就会跳过，因此不再判断
                        var doc = docs.FirstOrDefault(x => x.Id == notification.DocumentId);
                        // Each document is queued once, even if the batch has several
                        // notifications for it.
                        if (newnotificationIds.Where(x => x.Id == notification.DocumentId).FirstOrDefault() == null)
                        {
                            newnotificationIds.Add(new ItemSync(){Id = notification.DocumentId,Timestamp = doc != null?doc.Timestamp:0});
                            newcommentIds.Add(new ItemSync() { Id = notification.DocumentId, Timestamp = doc != null ? doc.GetMaxCommentId() : 0 });
                        }
                    }
                }
                ts.Commit();
            }
            if (newnotificationIds.Any())
            {
                // Runs after the commit, as one request for all collected documents.
                SyncFactory.DownloadDoucmentByIds(null, newnotificationIds.ToArray()
                                                  , SyncRequestSourceType.MANUAL, 4, null,
                                                  new SyncRequestListComparable(), 0);
            }
            // Bounds come from the filtered batch. Example: timestamps 5, 9 and 7 give High 9 and
            // Low 5.
            result.HighTimestamp = notifications.Max(x => x.Timestamp);
            result.LowTimestamp = notifications.Min(y => y.Timestamp);

            result.FinshedItems = notifications.Count();
            result.ActuallySyncedItems = notifications.Count();

            //ForFile 更改request
            if (direction == "Latest")
            {
                SyncNotificationRequest rsi = splitter as SyncNotificationRequest;
                // If the splitter is not of the matching request type, nothing is marked.
                if (rsi != null)
                {
                    rsi.IsUpdated = true;
                    rsi.FinishedItemCount = result.FinshedItems;
                }
            }
            else
            {
                DownloadEarlierNotificationRequest rsi = splitter as DownloadEarlierNotificationRequest;
                if (rsi != null)
                {
                    rsi.IsUpdated = true;
                    rsi.FinishedItemCount = result.FinshedItems;
                }
            }
            return result;
        }
    }
}
