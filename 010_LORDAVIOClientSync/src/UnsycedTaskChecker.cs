/*
 * Does nothing while the network is disconnected. Otherwise it reads the current sync request
 * queue and starts document and revision uploads with an argument of 5. It ticks off notifications
 * when every queued request is a notification request. It also queues attachment download and
 * upload retries when the queue is non-empty, no request of that kind is already queued, and the
 * attachment service reports pending attachments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Sync.QueueManagers.SyncRequests;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;

namespace LORDAVIO.Client.Sync
{
	public class UnsycedTaskChecker : IUnsycedTaskChecker
	{
		public void DoCheck()
		{
			if (!SyncConnectionManager.NetworkConnected)
			{
				return;
			}
			// The queue is read once, before the uploads start, and every check below uses this
			// snapshot.
			IList<SyncRequest> queries = SyncManager.Current.SyncService.GetRequests().ToList();
			// These uploads run whenever the network is connected, whatever the queue holds.
			DocumentUploadSyncHelper.UploadDocuments(5);
			RevisionFileSyncHelper.UploadRevision(5);
			if (queries.Any())
			{
				// Checked only on a non-empty queue, because All is true for an empty list.
				if (queries.All((SyncRequest x) => x.SplitterObjectType == typeof(SyncNotificationRequest).AssemblyQualifiedName))
				{
					// The helper gets a request item carrying only the current session.
					NotificationSyncHelper notificationSyncHelper = new NotificationSyncHelper(new RequestItem
					{
						Session = CXApplication.Current.Session
					});
					notificationSyncHelper.TickOffNotifications();
				}
			}
			// Not-updated attachments are downloaded only when the queue is non-empty and none of
			// the queued requests is already of that kind.
			if (queries.Count() > 0 && queries.All((SyncRequest x) => x.SplitterObjectType != typeof(DownloadNotUpdatedAttachmentsRequest).AssemblyQualifiedName))
			{
				global::System.Collections.Generic.IEnumerable<CxAttachment> downloadNotUpdatedAttachments = Ioc.Resolve<IAttachmentService>().GetDownloadNotUpdatedAttachments();
				// A request is queued only when the service returns at least one attachment, at
				// priority 12.
				if (downloadNotUpdatedAttachments != null && downloadNotUpdatedAttachments.Any())
				{
					SyncFactory.DownloadNotUpdatedAttachments(null, SyncRequestSourceType.Sync, 12);
				}
			}
			// Same guard as the download check above, here for failed uploads; the retry is queued
			// at priority 8.
			if (queries.Count() > 0 && queries.All((SyncRequest x) => x.SplitterObjectType != typeof(UploadFailedAttachmentRequest).AssemblyQualifiedName))
			{
				global::System.Collections.Generic.IEnumerable<CxAttachment> uploadFailedAttachments = Ioc.Resolve<IAttachmentService>().GetUploadFailedAttachments();
				if (uploadFailedAttachments != null && uploadFailedAttachments.Any())
				{
					SyncFactory.UploadFailedAttachments(null, SyncRequestSourceType.Sync, 8);
				}
			}
		}
	}
}
