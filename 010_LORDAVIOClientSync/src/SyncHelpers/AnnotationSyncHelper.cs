/*
 * Moves pin annotations of one revision between the device database and the server. GetAnnotation
 * saves the server's changes in a transaction under a static lock, then queues background
 * downloads for the documents those annotations reference. UploadAnnotationLayer pushes the
 * revision's unsent annotations in one call and saves them locally again only when that call
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    /// <summary>
    /// Sync annotation from server
    /// </summary>
	public class AnnotationSyncHelper : SyncHelperBase, IDisposable
	{
	    /// <summary>
	    /// Passed unchanged as the first argument of SyncFactory.DownloadDoucmentByIds when
	    /// GetAnnotation requests documents.
	    /// </summary>
	    public const int SYNCDOCUMENTSFLAG = 0x400;
	    private IUserfieldService userfieldService = Ioc.Resolve<IUserfieldService>();
        public AnnotationSyncHelper(RequestItem requestItem)
			: base(requestItem)
        {
        }

	    /// <summary>
	    /// Static, so every instance shares it: concurrent GetAnnotation calls run their
	    /// delete-and-save transactions one at a time, while the document download after it runs
	    /// outside the lock.
	    /// </summary>
	    private static object _lockObject = new object();
        /// <summary>
        /// Pulls the annotations of one revision changed since the newest local annotation
        /// timestamp and saves them in place of the device's sent copies. Progress is always
        /// reported as one item, even when the server returns nothing.
        /// </summary>
        public SyncResultItem GetAnnotation(int revisionId)
        {
            var result = new SyncResultItem { IsFailed = false, ActuallySyncedItems = 1 };

            var timestamp = userfieldService.GetAnnotationLastTimestampByRevisionId(revisionId);

            // The revision id and its timestamp go to the server as a one-entry dictionary keyed
            // by revision id.
            var annotationList = CXApplication.ServiceManager.GetAnnotations(_requestItem, new Dictionary<int, long>() { { revisionId, timestamp } });
            IList<long> docList = new List<long>();
	        if (annotationList.Any())
	        {
	            lock (_lockObject)
	            {
	                using (var tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
	                {
	                    // The device's annotations of the revision that were sent (positive ids),
	                    // which the server gives back, are deleted before the server copies are
	                    // saved; unsent ones and unchanged server ones stay. If the server list is
	                    // empty, this step is skipped and local data stays as it is.
	                    userfieldService.DeletePinAnnotations(userfieldService.GetAnnotations(revisionId).Where(x => x.Id > 0 && x.CreatedType == AnnotationCreatedType.Local).ToList());
	                    foreach (var annotation in annotationList)
	                    {
	                        // docList may repeat a document id when several annotations sit on one
	                        // document; the Except below yields each id once.
	                        docList.Add(annotation.DocumentId);
	                        // The nested ContainerSize from the server is copied into the flat
	                        // ContainerHeight and ContainerWidth fields before saving, and
	                        // UploadAnnotationLayer rebuilds ContainerSize from them.
	                        annotation.ContainerHeight = annotation.ContainerSize.height;
	                        annotation.ContainerWidth = annotation.ContainerSize.width;
	                        // Marked as Import so the Local-only delete filter above does not
	                        // select these copies on a later pull.
	                        annotation.CreatedType = AnnotationCreatedType.Import;
	                        userfieldService.SaveAnnotation(annotation, false);
	                    }
	                    tran.Commit();
	                }
	            }

	            // Documents that GetDocumentsForComment returns are left out of the download
	            // request.
	            var docs =
	                Ioc.Resolve<IDocumentService>()
	                    .GetDocumentsForComment(docList)
	                    .Select(x => x.Id)
	                    .ToList();

	            // Each remaining id is requested with Timestamp 0. For example, docList {5, 5, 7}
	            // with docs {5} gives one request item, for id 7.
	            SyncFactory.DownloadDoucmentByIds(SYNCDOCUMENTSFLAG, docList.Except(docs).Select(x => new ItemSync() { Id = x, Timestamp = 0 }).ToArray(), SyncRequestSourceType.Background, 4, null, new SyncRequestListComparable(), 0);
	        }
	        result.FinshedItems = 1;
            return result;
        }

        /// <summary>
        /// Reports one finished, synced item and no failure whether or not anything was sent and
        /// whether or not the server call returned true.
        /// </summary>
        public SyncResultItem UploadAnnotationLayer(int revisionId)
        {
            var result = new SyncResultItem { IsFailed = false };

            var annotationList = userfieldService.GetAnnotations(revisionId);
            if (annotationList.Any())
            {
                annotationList = annotationList.Where(x => x.Id <= 0).ToList();
                if (annotationList.Any())
                {
                    // The whole batch is sent under the first annotation's DocumentId and
                    // RevisionId; the list comes from a single revision, so RevisionId is shared.
                    var first = annotationList.FirstOrDefault();

                    foreach (var annotation in annotationList)
                    {
                        annotation.ContainerSize = new SizeF { height = annotation.ContainerHeight, width = annotation.ContainerWidth };
                        annotation.CreatedType = AnnotationCreatedType.Android;
                        // A null Points list becomes empty so the parse step below can fill it.
                        if (annotation.Points == null)
                        {
                            annotation.Points = new List<PointF>();
                        }
                        // Stored points are kept as "x,y;x,y". For example, "1.5,2;3,4" becomes
                        // two points. float.Parse uses the invariant culture, and an entry without a
                        // comma throws.
                        if (!annotation.Points.Any()
                            && !String.IsNullOrEmpty(annotation.PointsString))
                        {
                            var pointsSplits = annotation.PointsString.Split(';');
                            pointsSplits.ForEach(p =>
                            {
                                var pointSplits = p.Split(',');
                                annotation.Points.Add(new PointF
                                {
                                    x = float.Parse(pointSplits[0], CultureInfo.InvariantCulture),
                                    y = float.Parse(pointSplits[1], CultureInfo.InvariantCulture)
                                });
                            });
                        }
                    }

                    // Local rows are saved again, with the CreatedType, ContainerSize and Points
                    // set above, only when the server call returns true; otherwise the stored rows
                    // are untouched and still match the Id filter on the next upload.
                    if (CXApplication.ServiceManager.AddAnnotationOnRevisionPlan(_requestItem, first.DocumentId, first.RevisionId, annotationList.ToList()))
                    {
                        using (var tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                        {
                            if (annotationList.Any())
                            {
                                foreach (var annotation in annotationList)
                                {
                                    userfieldService.SaveAnnotation(annotation, false);
                                }
                            }
                            tran.Commit();
                        }
                    }
                }
            }

            result.ActuallySyncedItems = 1;
            result.IsFailed = false;
            result.FinshedItems = 1;

            return result;
        }
	    

		public void Dispose()
		{
		}

	}
}
