/*
 * Drives a revision-file viewer screen: it picks which local file to show, queues downloads of the
 * file, its page thumbnails and its annotations, and turns stored annotations into draw objects
 * and back. Construct it with a view and revision, then call InitPresenter, which sets the view
 * model, resources and DocumentManager that almost every other method reads. ConvertToDrawObjects
 * writes RatioX and RatioY into the view model, and every later save divides screen coordinates by
 * them. CreateDocument stages a pin, and ProcessAfterCreatDefect completes it. Sync-completion
 * events reach HandleSyncTaskCompleted only between RegisterSyncTaskEvent and
 * UnRegisterSyncTaskEvent or Dispose.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using AndroidX.Core.Content;
using Java.IO;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Lordavio.Client.Core.MarkUp;
using LORDAVIO.Client.Android.Manager;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Android.UIManagers;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.File;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers.SyncRequests;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Mobile.Common.Helper;
using CXApi = LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Android.Contract
{
    /// <summary>
    /// Implements IDisposable only to detach the sync-completion handler; the services are resolved
    /// once in the constructor and kept for the presenter's lifetime.
    /// </summary>
    public class PublicationSpaceRevisionFilePresenter : IBasePresenter, IDisposable
    {
        protected IPublicationSapceRevisionFileView view;
        protected Revision revision;
        protected DocumentManager documentManager;
        protected IList<PrjDocSetting> prjDocSettings;
        /// <summary>
        /// Cache of document status groups, filled on demand by GetPinDrawbleId and also read when
        /// text colors are worked out for pins; entries are appended and never removed.
        /// </summary>
        protected List<DocumentStatusGroup> documentStatusGroups = new List<DocumentStatusGroup>();

        private IDocumentSettingService documentSettingService;
        private IUserfieldService userfieldService;
        private IRevisionService revisionService;
        /// <summary>
        /// Shared screen state: file path, display flags, scale ratios and the pin being created
        /// live here and are read and written by most methods.
        /// </summary>
        protected IPublicationSapceRevisionFileView.ViewModel viewModel;
        protected Resources resources;
        /// <summary>
        /// Set once CheckPinEanble has decided EnablePin, so the plan lookup runs at most once per
        /// presenter.
        /// </summary>
        private bool initPinFlag;

        public PublicationSpaceRevisionFilePresenter(IPublicationSapceRevisionFileView view, Revision revision)
        {
            this.revision = revision;
            this.view = view;
            this.documentSettingService = Ioc.Resolve<IDocumentSettingService>();
            this.userfieldService = Ioc.Resolve<IUserfieldService>();
            this.revisionService = Ioc.Resolve<IRevisionService>();
            // The view is handed this presenter before InitPresenter has run, so viewModel and
            // documentManager are still null at this point.
            view.SetPresenter(this);
        }


        public void InitPresenter(IPublicationSapceRevisionFileView.ViewModel viewModel, Resources resources, DocumentManager documentManager = null)
        {
            this.viewModel = viewModel;
            this.resources = resources;
            // Callers may pass their own DocumentManager; otherwise a new one is made.
            // InitRevisionFilePath needs it, so it must be assigned first.
            this.documentManager = documentManager ?? new DocumentManager();
            InitRevisionFilePath();
        }

        public void InitRevisionFilePath()
        {
            // Tries the source revision file first and keeps it only if it is already on disk;
            // otherwise it falls back to the register revision file path, which may still need
            // downloading.
            viewModel.RevisionFilePath = Mobile.Common.Helper.RevisionHelper.GetSourceRevisionFilePath(viewModel.FolderPath, revision);
            if (documentManager.IsFileDownloaded(viewModel.RevisionFilePath))
            {
                viewModel.IsDisplaySourceRevFile = true; //Slider:Display SourceRevFile
            }
            else
            {
                viewModel.RevisionFilePath = RegisterDocManager.GetRevisionFilePath(viewModel.FolderPath, revision);
                viewModel.IsDisplaySourceRevFile = false; //Slider:Display RevFile
            }
            // The PDF and GIF flags follow whichever path was chosen above, so they must be
            // recomputed whenever RevisionFilePath changes.
            viewModel.IsPdf = documentManager.IsPdfFile(viewModel.RevisionFilePath);
            viewModel.IsGif = documentManager.IsGIFFile(viewModel.RevisionFilePath);
        }

        /// <summary>
        /// Runs its checks and queueing on a worker thread, then updates the view after the await.
        /// Being async void, exceptions are not returned to the caller.
        /// </summary>
        public async void CheckFileDownload(Context context, int pageNumber, bool isMarkupViewState)
        {
            var imageManager = ImageManagerFactory.GetManager();
            await Task.Run(() =>
            {
                // The image disk cache is cleared before anything is checked or queued, so
                // previously cached images are dropped each time this runs.
                imageManager.CleanDiskCache(context);

                var filePath = viewModel.RevisionFilePath;
                if (!viewModel.IsFromRevisionPlan)
                {
                    if (!documentManager.IsFileDownloaded(filePath))
                    {
                        EnqueueDownloadFileInfo();
                    }
                }
                else
                {
                    // When opened from a revision plan, a file that is neither a supported type, a
                    // PDF, nor previewable is shown through its page thumbnail instead. The
                    // thumbnail path for pageNumber is then checked, and only the thumbnail is
                    // queued for download.
                    if (!documentManager.IsFileExtSupported(filePath) && !viewModel.IsPdf && !documentManager.IsFileExtSupportedPreview(filePath))
                    {
                        filePath = RegisterDocManager.GetRevisionFileThumbPath(viewModel.FolderPath, revision, pageNumber, false, false, viewModel.IsDisplaySourceRevFile);
                        if (!documentManager.IsFileDownloaded(filePath))
                        {

                            EnqueueDownloadRevisionThumb();
                        }
                    }
                    else if (!documentManager.IsFileDownloaded(filePath))
                    {
                        EnqueueDownloadFileInfo();
                    }
                }

                // Annotations are always re-requested from the server, and the local copy is
                // reloaded into revision.Annotations before the view is refreshed below.
                EnqueueDownloadAnnotations();
                ReloadAnnotations();
            });

            // The markup state and annotation refresh apply only outside the revision-plan flow;
            // the annotations passed in are the ones ReloadAnnotations just loaded.
            if (!viewModel.IsFromRevisionPlan)
            {
                view?.UpdateMarkupDisableState();
                if (isMarkupViewState)
                {
                    view?.RefreshAnnotation(revision.Annotations, removeTemp: false);
                }
            }
        }

        public void EnqueueDownloadAnnotations()
        {
            // Fire-and-forget: the request is queued on a worker thread and nothing waits for it.
            // The result reaches this screen later through HandleSyncTaskCompleted as a
            // DownloadAnnotationRequest.
            Task.Run(() =>
            {
                SyncFactory.DownloadAnnotationByRevIds(null, new[]
                {
                    new ItemSync()
                    {
                        // Timestamp 0 is sent with the revision id. A revision id that does not
                        // fit in a long makes Convert.ToInt64 throw inside the task.
                        Id = Convert.ToInt64(revision.Id),
                        Timestamp = 0
                    }
                },
                   SyncRequestSourceType.User,
                   5, null, new SyncRequestListComparable());
            });
        }

        public void EnqueueDownloadFileInfo()
        {
            EnqueueDownloadFile(false);
        }

        public void EnqueueDownloadRevisionThumb()
        {
            EnqueueDownloadFile(true);
        }

        /// <summary>
        /// Shared by the file and thumbnail download paths. Without a network connection nothing is
        /// queued and only a warning is shown.
        /// </summary>
        private void EnqueueDownloadFile(bool isThumbFile)
        {
            if (!SyncConnectionManager.NetworkConnected)
            {
                view?.ShowNoNetWorkWarning();
            }
            else
            {
                var downloadTaskListener = new DownloadTaskListener();
                FileDownloadMonitor.AddTaskListener(downloadTaskListener);
                // Thumbnail downloads listen on the negated revision id so they stay distinct from
                // the file download of the same revision; for example, revision 42 gives 42 for
                // the file and -42 for its thumbnail.
                downloadTaskListener.ListeningID = isThumbFile ? -1 * revision.Id : revision.Id;
                // The listener is registered with the monitor before the request is queued, so
                // progress events raised early still reach the view.
                downloadTaskListener.DownloadEvent += view.ListenDownloadTask;
                if (isThumbFile)
                {
                    Task.Run(() =>
                    {
                        // The thumbnail request is queued as an automatic sync, while the file
                        // request below is queued as a user sync. The progress bar is shown right
                        // after queueing without waiting for the task.
                        SyncFactory.DownloadRevisionThumbFile(null, revision.Id, SyncRequestSourceType.Auto, 12, null, new SyncRequestComparable(), 0);
                    });
                    view.ShowDownLoadProgressBar("Generating Markup Canvas", 0);
                }
                else
                {
                    Task.Run(() =>
                    {
                        SyncFactory.DownloadRevisionFile(null, revision.Id, 0, SyncRequestSourceType.User, 12, null, new SyncRequestComparable(), 0);
                    });
                    view.ShowDownLoadProgressBar(revision.FileInfo.Name, 0);
                }
            }
        }

        /// <summary>
        /// Prepares a new pin from the exported canvas: it saves the bitmap as an attachment,
        /// builds a pin annotation, and stores both in the view model. ProcessAfterCreatDefect
        /// later completes the pin once a document id is known.
        /// </summary>
        public async void CreateDocument(Bitmap exportBitmap, PCDrawingImageView.DrawObject drawObject, int pageNumber, int prjDocSettingId, CxDocument doc, bool isNew = false)
        {
            // Container size is the bitmap size scaled back by the current ratios; for example, a
            // 2000 px wide bitmap with RatioX 2 gives a container width of 1000. This is read
            // before the bitmap is recycled inside the task.
            var width = ((float)exportBitmap.Width) / viewModel.RatioX;
            var height = ((float)exportBitmap.Height) / viewModel.RatioY;

            await Task.Run(() =>
            {
                var stream = new System.IO.MemoryStream();
                // The bitmap is written as JPEG at quality 100 into memory and saved through the
                // file service with document id 0, because no document exists yet.
                exportBitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);

                var format = "{0}.JPG";
                // The file name comes from the local clock as day-month-year with a 12-hour time
                // and AM/PM marker, plus a .JPG extension.
                var fileName = string.Format(format, DateTime.Now.ToString("dd-MM-yyyy hh-mm-ss tt"));
                var storeUri = Ioc.Resolve<IFileService>().SaveNewAttachment(CXApplication.Current.Session.PrjUserId, 0, fileName, stream);
                // Recycled right after saving; exportBitmap must not be drawn or read again after
                // this call.
                exportBitmap.Recycle();

                // The pin point is the top-left of the draw rectangle, offset and divided by the
                // ratios. For example, Left 100 with RatioX 2 gives x = (100 + 12) / 2 = 56.
                var markX = (drawObject.DrawRect.Left + 12) / viewModel.RatioX;
                var markY = (drawObject.DrawRect.Top + 32) / viewModel.RatioY;
                var annotation = new CxAnnotation
                {
                    RevisionId = revision.Id,
                    Points = new List<CXApi.PointF>
                    {
                        new CXApi.PointF
                        {
                            x = markX,
                            y = markY
                        }
                    },
                    PageNumber = pageNumber,
                    ContainerHeight = height,
                    ContainerWidth = width,
                    Type = AnnotationType.Pin,
                    CreatedType = AnnotationCreatedType.Mobile
                };

                viewModel.DefectAttachmentPath = storeUri;
                viewModel.DrawAnnotation = annotation;
                viewModel.DrawObject = drawObject;

                // The view gets the updated model from the worker thread, before the document is
                // opened or the pin is shown.
                view?.SetViewModel(viewModel);

                if (!isNew)
                {
                    // For an existing document, the document is staged on the application object;
                    // ProcessAfterCreatDefect reads it into the pin annotation and then clears it.
                    MyApplication.Current.Document = doc;

                    var attachment = new CxAttachment();
                    var index = storeUri.LastIndexOf("/") + 1;
                    attachment.DocumentId = doc.Id;
                    attachment.Name = fileName;
                    attachment.RealImagePath = storeUri;
                    // The thumbnail path puts "thumb_" before the last path segment; for example,
                    // "a/b/c.JPG" becomes "a/b/thumb_c.JPG". If the path has no "/", the index is
                    // 0 and the whole path gets the prefix.
                    attachment.ThumbnailImagePath = string.Format("{0}thumb_{1}", storeUri.Substring(0, index), storeUri.Substring(index));
                    attachment.UFRowIndex = 0;
                    attachment.RowStatus = RowStatusType.Insert;
                    var newAttachments = new List<CxAttachment>();
                    // The new attachment takes a negative id from the document manager, which is
                    // given the still-empty list. It is marked as an insert for a later upload.
                    attachment.Id = documentManager.RetrieveNextNegativeAttachmentId(newAttachments);
                    if (doc.Attachments != null)
                    {
                        doc.Attachments.Add(attachment);
                    }
                    else
                    {
                        newAttachments.Add(attachment);
                        doc.Attachments = newAttachments;
                    }

                    view?.showPin(doc);
                }
            });

            // A new document is opened only after the background work has finished, so the view
            // model already holds the pending pin when the document screen starts.
            if (isNew)
            {
                view?.OpenDocument(doc, isNew, prjDocSettingId);
            }
        }

        /// <summary>
        /// Builds a send intent with project and document details in the subject and body, attaches
        /// the current revision file, and lets the user pick a mail client.
        /// </summary>
        public void SharePDFAsEmail(Context context, string title)
        {
            var intent = new Intent(Intent.ActionSend);
            intent.PutExtra(Intent.ExtraSubject, string.Format("Fabrikam CX-[{0}]-[{1}]", CXApplication.Current.Session.PrjUser.ProjectTitle, revision.RegisterDoc.Document.Reference));
            intent.PutExtra(Intent.ExtraText, string.Format("Attached:\r\nProject Number:{0}\r\nProject Name:{1}\r\nDocument Number:{2}\r\nDocument Title:{3}\r\n\r\nSent via Fabrikam CX Mobile App", CXApplication.Current.Session.PrjUser.ProjectName, CXApplication.Current.Session.PrjUser.ProjectTitle, revision.RegisterDoc.Document.Reference, title));

            var path = viewModel.RevisionFilePath;
            global::Android.Net.Uri fileUri = null;
            var file = new Java.IO.File(path);
            // On API level 24 and above, the file is shared through a FileProvider content URI
            // with the package name plus ".fileprovider" as authority, and read permission is
            // granted. Below that, a plain file URI is used.
            if ((int)Build.VERSION.SdkInt >= 24)
            {
                fileUri = FileProvider.GetUriForFile(context, context.PackageName + ".fileprovider", file);
                intent.AddFlags(ActivityFlags.GrantReadUriPermission);
            }
            else
            {
                fileUri = global::Android.Net.Uri.FromFile(file);
            }
            intent.PutExtra(Intent.ExtraStream, fileUri);
            intent.SetType("image/*");
            intent.SetType("message/rfc822");
            intent = Intent.CreateChooser(intent, "Choose Email Client");

            //當用戶選擇要開啟的app。
            context.StartActivity(intent);
        }

        /// <summary>
        /// Converts every draw object into an annotation on the given page with the current ratios,
        /// saves them, and marks the revision as marked up. It all runs synchronously on the
        /// caller's thread.
        /// </summary>
        public void SaveImageAsMarkup(Bitmap exportBitmap, IEnumerable<PCDrawingImageView.DrawObject> drawObjects, int pageNumber)
        {
            var width = ((float)exportBitmap.Width) / viewModel.RatioX;
            var height = ((float)exportBitmap.Height) / viewModel.RatioY;
            var annotations = drawObjects.Select(x => new CxAnnotation
            {
                Color = CxAnnonationHelper.ConvertColor(x),
                PageNumber = pageNumber,
                RevisionId = revision.Id,
                Type = CxAnnonationHelper.ConvertToAnnotationType(x),
                Points = CxAnnonationHelper.ConvertPoints(x, viewModel.RatioX, viewModel.RatioY),
                ContainerHeight = height,
                ContainerWidth = width,
                ContainerSize = new CXApi.SizeF { width = width, height = height },
                CreatedType = AnnotationCreatedType.Mobile,
                TextContent = x.DrawText
            }).ToList();
            // Annotations are saved before the revision flag is set and the revision saved.
            RegisterDocManager.SaveAnnotation(annotations);
            revision.IsMarkUp = true;
            RegisterDocManager.SaveRevision(revision);
        }

        /// <summary>
        /// Makes sure the status group for the document is cached, reads its category color, and
        /// maps the lowercased color string to a fixed drawable resource id. Any color not listed
        /// gets the default id.
        /// </summary>
        private int GetPinDrawbleId(CxDocument doc)
        {
            int ret;
            // The cache is checked first, and the service is called only when the group is
            // missing. An empty or null service result leaves the cache unchanged, so the lookup
            // below then passes a null group.
            var groupStatus = documentStatusGroups.FirstOrDefault(x => x.Id == doc.PrjDocSettingDocStatus.DocumentStatus.DocumentStatusGroupId);
            if (groupStatus == null)
            {
                var temp = Ioc.Resolve<IDocumentSettingService>().GetDocumentStatusGroups(new List<long> { doc.PrjDocSettingDocStatus.DocumentStatus.DocumentStatusGroupId });
                if (temp != null && temp.Any())
                {
                    documentStatusGroups.AddRange(temp);
                }
            }

            var docColorString = StatusActionHelper.GetCategoryColor(doc, documentStatusGroups.FirstOrDefault(x => x.Id == doc.PrjDocSettingDocStatus.DocumentStatus.DocumentStatusGroupId), false);
            switch (docColorString.ToLower())
            {
                case "#0067b1":
                    ret = 2131165618;
                    break;
                case "#666666":
                    ret = 2131165632;
                    break;
                case "#e51300":
                    ret = 2131165636;
                    break;
                case "#ff931e":
                    ret = 2131165622;
                    break;
                case "#7ac943":
                    ret = 2131165609;
                    break;
                case "#000000":
                    ret = 2131165599;
                    break;
                case "#880015":
                    ret = 2131165605;
                    break;
                case "#fff200":
                    ret = 2131165640;
                    break;
                case "#3f7522":
                    ret = 2131165616;
                    break;
                case "#4cb3fe":
                    ret = 2131165634;
                    break;
                case "#a349a4":
                    ret = 2131165628;
                    break;
                case "#ffffff":
                    ret = 2131165638;
                    break;
                case "#c3c3c3":
                    ret = 2131165611;
                    break;
                case "#b97a57":
                    ret = 2131165603;
                    break;
                case "#ffaec9":
                    ret = 2131165626;
                    break;
                case "#ffc90e":
                    ret = 2131165607;
                    break;
                case "#efe4b0":
                    ret = 2131165597;
                    break;
                case "#99d9ea":
                    ret = 2131165595;
                    break;
                case "#7092be":
                    ret = 2131165624;
                    break;
                case "#c8bfe7":
                    ret = 2131165614;
                    break;
                default:
                    ret = 2131165620;
                    break;
            };

            return ret;
        }

        /// <summary>
        /// Builds or updates the draw objects for one page. With toggleOnly false, existObjects is
        /// cleared and rebuilt from the annotations, and the scale ratios are reset. With
        /// toggleOnly true, only the Hide flags of the existing objects change. In both cases the
        /// same list instance is returned.
        /// </summary>
        public List<PCDrawingImageView.DrawObject> ConvertToDrawObjects(IList<CxAnnotation> annotations, List<PCDrawingImageView.DrawObject> existObjects,
            Bitmap bitmap, float baseScale, float strokeWidth, IList<int> filterMenusSelectedIndex, int pageNumber, bool toggleOnly, bool removeTemp)
        {
            // Only the parameter is reassigned, so the caller's collection is left untouched; all
            // later matching uses this page-filtered list.
            annotations = annotations.Where(x => x.PageNumber == pageNumber).ToList();
            if (!toggleOnly)//reload Revision annotation
            {
                existObjects.Clear();

                var filePath = viewModel.RevisionFilePath;
                // Unsupported file types were shown as a page thumbnail, so the conversion
                // measures against that thumbnail path instead of the file.
                if (!documentManager.IsFileExtSupported(filePath))
                {
                    filePath = RegisterDocManager.GetRevisionFileThumbPath(viewModel.FolderPath, revision, pageNumber, false, false, viewModel.IsDisplaySourceRevFile);
                }
                var objects = CxAnnonationHelper.ConvertCxAnnotationToDrawObject(annotations, bitmap, baseScale, strokeWidth, filePath, out var ratioX, out var ratioY);

                // These ratios come from the conversion and are used by every later save to turn
                // screen coordinates back into container coordinates.
                viewModel.RatioX = ratioX;
                viewModel.RatioY = ratioY;

                foreach (var dobj in objects)
                {
                    // Non-pin markup is always visible when the Pins filter is selected.
                    // Otherwise, text depends on the MarkupText filter and every other shape on
                    // the AllMarkup filter.
                    if (dobj.DrawType != DrawType.Pin)
                    {
                        if (filterMenusSelectedIndex.Contains((int)PrjDocSettingFilterTypeMobile.Pins))
                        {
                            dobj.Hide = false;
                        }
                        else if (dobj.DrawType == DrawType.Text)
                        {
                            dobj.Hide = !filterMenusSelectedIndex.Contains((int)PrjDocSettingFilterTypeMobile.MarkupText);
                        }
                        else
                        {
                            dobj.Hide = !filterMenusSelectedIndex.Contains((int)PrjDocSettingFilterTypeMobile.AllMarkup);
                        }
                    }
                    else
                    {
                        // A pin is matched to its annotation by document id. Pins with no matching
                        // annotation or no document keep their default Hide value and get no
                        // drawable.
                        var annotation = annotations.FirstOrDefault(x => x.Type == AnnotationType.Pin && x.DocumentId == dobj.DocumentId);
                        if (annotation != null && annotation.Document != null)
                        {
                            var drawable = resources.GetDrawable(GetPinDrawbleId(annotation.Document));
                            var docColorString = StatusActionHelper.GetCategoryColor(annotation.Document, documentStatusGroups.FirstOrDefault(x => x.Id == annotation.Document.PrjDocSettingDocStatus.DocumentStatus.DocumentStatusGroupId), true);
                            dobj.TextColor = global::Android.Graphics.Color.ParseColor(Mobile.Common.Helper.StatusActionHelper.GetTextColorByIcon(docColorString));
                            // The rules differ by document state. A draft needs AllDocuments plus
                            // either the Pins filter or its own setting id. Late, closed and other
                            // documents need AllDocuments or their state filter (Overdue, Closed,
                            // UnclosedActive), and also Pins or their setting id.
                            if (documentManager.IsDraftDoc(annotation.Document))
                            {
                                dobj.Hide = !filterMenusSelectedIndex.Contains((int)PrjDocSettingMobile.AllDocuments)
                                        || (!filterMenusSelectedIndex.Contains((int)PrjDocSettingFilterTypeMobile.Pins) && !filterMenusSelectedIndex.Contains(annotation.Document.PrjDocSettingId));
                            }
                            else if (documentManager.IsLateDoc(annotation.Document))
                            {
                                dobj.Hide = !((filterMenusSelectedIndex.Contains((int)PrjDocSettingMobile.AllDocuments) || filterMenusSelectedIndex.Contains((int)PrjDocSettingFilterTypeMobile.Overdue))
                                        && (filterMenusSelectedIndex.Contains((int)PrjDocSettingFilterTypeMobile.Pins) || filterMenusSelectedIndex.Contains(annotation.Document.PrjDocSettingId)));
                            }
                            else if (documentManager.IsCloseDoc(annotation.Document))
                            {
                                dobj.Hide = !((filterMenusSelectedIndex.Contains((int)PrjDocSettingMobile.AllDocuments) || filterMenusSelectedIndex.Contains((int)PrjDocSettingFilterTypeMobile.Closed))
                                        && (filterMenusSelectedIndex.Contains((int)PrjDocSettingFilterTypeMobile.Pins) || filterMenusSelectedIndex.Contains(annotation.Document.PrjDocSettingId)));
                            }
                            else
                            {
                                dobj.Hide = !((filterMenusSelectedIndex.Contains((int)PrjDocSettingMobile.AllDocuments) || filterMenusSelectedIndex.Contains((int)PrjDocSettingFilterTypeMobile.UnclosedActive))
                                        && (filterMenusSelectedIndex.Contains((int)PrjDocSettingFilterTypeMobile.Pins) || filterMenusSelectedIndex.Contains(annotation.Document.PrjDocSettingId)));
                            }

                            dobj.Drawable = drawable;
                        }
                    }
                }

                existObjects.AddRange(objects);
            }
            else //Show or Hide annotation
            {
                // In toggle mode, a pin stays visible only if its document appears among this
                // page's annotations. The caller decides which annotations to pass, so the
                // filtering is done in FilterAnnotationByDocumentStatus.
                var ducomentIds = annotations.Where(x => x.Document != null)
                    .Select(x => x.Document.Id);
                foreach (var dobj in existObjects)
                {
                    // Every existing object loses its new flag on toggle, including pins, before
                    // its visibility is set.
                    dobj.IsNew = false;
                    if (dobj.DrawType == DrawType.Pin)
                    {
                        dobj.Hide = !ducomentIds.Contains(dobj.DocumentId);
                        continue;
                    }

                    if (filterMenusSelectedIndex.Contains((int)PrjDocSettingFilterTypeMobile.Pins))
                    {
                        dobj.Hide = false;
                    }
                    else if (dobj.DrawType == DrawType.Text)
                    {
                        dobj.Hide = !filterMenusSelectedIndex.Contains((int)PrjDocSettingFilterTypeMobile.MarkupText);
                    }
                    else
                    {
                        dobj.Hide = !filterMenusSelectedIndex.Contains((int)PrjDocSettingFilterTypeMobile.AllMarkup);
                    }
                }
            }

            return existObjects;
        }

        /// <summary>
        /// Chooses which of the revision's annotations to show from the selected filter entries.
        /// Positive entries are treated as document setting ids, and negative ones as filter types.
        /// A null revision or null annotation list yields an empty list without refreshing the
        /// view.
        /// </summary>
        public IList<CxAnnotation> FilterAnnotationByDocumentStatus(IList<int> filterMenusSelectedIndex, bool existUploadingDoc, long recentCreateDocId, bool isRefreshAnnotations = true)
        {
            var annotations = new List<CxAnnotation>();

            if (revision == null || revision.Annotations == null)
            {
                return annotations;
            }

            // AllDocuments together with Pins shows everything. AllDocuments alone shows pins
            // whose document setting is selected, plus all non-pin markup when AllMarkup is also
            // selected.
            if (filterMenusSelectedIndex.Contains((int)PrjDocSettingMobile.AllDocuments)
                && filterMenusSelectedIndex.Contains((int)PrjDocSettingFilterTypeMobile.Pins))
            {
                //Get all annotations
                annotations = revision.Annotations.ToList();
            }
            else if (filterMenusSelectedIndex.Contains((int)PrjDocSettingMobile.AllDocuments))
            {
                var settingIds = filterMenusSelectedIndex.Where(x => x > 0).ToList();
                annotations.AddRange(revision.Annotations.Where(x => x.Document != null && settingIds.Contains(x.Document.PrjDocSettingId)));

                if (filterMenusSelectedIndex.Contains((int)PrjDocSettingFilterTypeMobile.AllMarkup))
                {
                    annotations.AddRange(revision.Annotations.Where(x => x.Type != AnnotationType.Pin));
                    annotations = annotations.Distinct().ToList();
                }
            }
            else
            {
                // Without AllDocuments, the candidates start as every annotation, or as the
                // selected settings' pins (plus markup under AllMarkup) when Pins is not selected.
                // The state filters below then pick from these candidates.
                IList<CxAnnotation> sourceAnnotations = revision.Annotations;
                if (!filterMenusSelectedIndex.Contains((int)PrjDocSettingFilterTypeMobile.Pins))
                {
                    var settingIds = filterMenusSelectedIndex.Where(x => x > 0).ToList();
                    sourceAnnotations = revision.Annotations.Where(x => x.Document != null && settingIds.Contains(x.Document.PrjDocSettingId)).ToList();
                    if (filterMenusSelectedIndex.Contains((int)PrjDocSettingFilterTypeMobile.AllMarkup))
                    {
                        sourceAnnotations = sourceAnnotations.Union(revision.Annotations.Where(x => x.Type != AnnotationType.Pin)).ToList();
                        sourceAnnotations = sourceAnnotations.Distinct().ToList();
                    }
                }

                // Pins and AllMarkup were handled above, so only the remaining negative entries
                // are treated as state filters.
                var menusIndexs = filterMenusSelectedIndex.Where(x => x < 0 && x != (int)PrjDocSettingFilterTypeMobile.Pins && x != (int)PrjDocSettingFilterTypeMobile.AllMarkup);
                foreach (var item in menusIndexs)
                {
                    switch (item)
                    {
                        // AllActive replaces whatever has been gathered with all candidates, while
                        // the other states append, so the outcome for AllActive depends on the
                        // order of the entries. Distinct afterwards drops repeats.
                        case (int)PrjDocSettingFilterTypeMobile.AllActive:
                            annotations = sourceAnnotations.ToList();
                            break;
                        case (int)PrjDocSettingFilterTypeMobile.UnclosedActive:
                            // Unclosed means a document in none of the close, bad-close,
                            // quick-close, quick-cancel or draft states, with a due date not
                            // earlier than now. Annotations without a document are left out.
                            var unclosed = sourceAnnotations.Where(x => x.Document != null
                                && !x.Document.PrjDocSettingDocStatus.DocumentStatus.IsClose
                                && !x.Document.PrjDocSettingDocStatus.DocumentStatus.IsBadClose
                                && !x.Document.PrjDocSettingDocStatus.DocumentStatus.IsQuickClose
                                && !x.Document.PrjDocSettingDocStatus.DocumentStatus.IsQuickCancel
                                && !x.Document.PrjDocSettingDocStatus.DocumentStatus.IsDraft
                                && x.Document.DueDate >= DateTime.Now).ToList();
                            annotations.AddRange(unclosed);
                            break;
                        case (int)PrjDocSettingFilterTypeMobile.Overdue:
                            var lates = sourceAnnotations.Where(x => documentManager.IsLateDoc(x.Document));
                            annotations.AddRange(lates);
                            break;
                        case (int)PrjDocSettingFilterTypeMobile.Closed:
                            var closes = sourceAnnotations.Where(x => documentManager.IsCloseDoc(x.Document));
                            annotations.AddRange(closes);
                            break;
                    }
                }

                annotations = annotations.Distinct().ToList();
            }

            // Annotations without a document are always kept. Pins on bad-closed documents are
            // removed, except for the most recently created document, which stays visible.
            annotations = annotations.Where(x => x.Document == null
                || (x.Document != null && (x.DocumentId == recentCreateDocId || !x.Document.PrjDocSettingDocStatus.DocumentStatus.IsBadClose))).ToList();
            if (isRefreshAnnotations)
            {
                view?.RefreshAnnotation(annotations, !existUploadingDoc, false);
            }
            return annotations;
        }

        /// <summary>
        /// Saves moved pins and new markup. Each moved pin gets a new point and container size plus
        /// a fresh JPEG snapshot stored as a document attachment. uploadAttachmentIds is cleared
        /// and refilled with the ids of those attachments for the caller.
        /// </summary>
        public async void UpdatePinAnnonations(PCDrawingImageView currentDrawingImageView, IList<PCDrawingImageView.DrawObject> updateObjects,
            IList<int> uploadAttachmentIds)
        {
            // The view's drawable must be a BitmapDrawable; its size and the current ratios give
            // the container size for every moved pin.
            var exportBitmap = ((global::Android.Graphics.Drawables.BitmapDrawable)currentDrawingImageView.Drawable).Bitmap;
            var width = ((float)exportBitmap.Width) / viewModel.RatioX;
            var height = ((float)exportBitmap.Height) / viewModel.RatioY;

            await Task.Run(() =>
            {
                var updateAnnotations = new List<CxAnnotation>();
                var dictionary = new Dictionary<string, CxDocument>();
                uploadAttachmentIds.Clear();

                var pinDrawObjects = updateObjects.Where(x => x.DrawType == DrawType.Pin);
                foreach (var obj in pinDrawObjects)
                {
                    //Get Annotation by DrawObject id.
                    var annotation = revision.Annotations.FirstOrDefault(x => x.Document != null && x.DocumentId == obj.DocumentId);
                    if (annotation != null)
                    {
                        var markX = (obj.DrawRect.Left + 12) / viewModel.RatioX;
                        var markY = (obj.DrawRect.Top + 32) / viewModel.RatioY;

                        annotation.ContainerHeight = height;
                        annotation.ContainerWidth = width;
                        annotation.Type = AnnotationType.Pin;
                        annotation.CreatedType = AnnotationCreatedType.Mobile;
                        annotation.Points = new List<CXApi.PointF> { new CXApi.PointF { x = markX, y = markY } };
                        updateAnnotations.Add(annotation);

                        var exportBitmap2 = currentDrawingImageView.GetPinDrawable(obj, true, true);
                        var stream = new System.IO.MemoryStream();
                        exportBitmap2.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);

                        var format = "{0}.JPG";
                        var fileName = string.Format(format, DateTime.Now.ToString("dd-MM-yyyy hh-mm-ss tt"));
                        var storeUri = Ioc.Resolve<IFileService>().SaveNewAttachment(CXApplication.Current.Session.PrjUserId, annotation.DocumentId, fileName, stream);
                        // Keyed by the stored file path and paired with the pin's document, so the
                        // attachment records can be created after the annotations are moved.
                        dictionary.Add(storeUri, annotation.Document);//let attachments can update data
                        exportBitmap2.Recycle();
                        stream = null;
                    }
                }

                documentManager.MoveAnnotation(updateAnnotations);

                var pinAnnotation = updateAnnotations.FirstOrDefault();

                // Non-pin objects are saved only when at least one pin was matched. They all take
                // the page, container size and document id of the first moved pin.
                var annotations = updateObjects.Where(x => pinAnnotation != null && x.DrawType != DrawType.Pin).Select(x => new CxAnnotation
                {
                    Color = CxAnnonationHelper.ConvertColor(x),
                    PageNumber = pinAnnotation.PageNumber,
                    RevisionId = revision.Id,
                    Type = CxAnnonationHelper.ConvertToAnnotationType(x),
                    Points = CxAnnonationHelper.ConvertPoints(x, viewModel.RatioX, viewModel.RatioY),
                    ContainerHeight = pinAnnotation.ContainerHeight,
                    ContainerWidth = pinAnnotation.ContainerWidth,
                    ContainerSize = new CXApi.SizeF { width = pinAnnotation.ContainerWidth, height = pinAnnotation.ContainerHeight },
                    CreatedType = AnnotationCreatedType.Mobile,
                    TextContent = x.DrawText,
                    DocumentId = pinAnnotation.DocumentId
                }).ToList();
                documentManager.SaveAnnotation(annotations);

                // Attachment records are created last, after the annotation moves and markup
                // saves, and their ids are what the caller receives.
                foreach (var item in dictionary)
                {
                    var attachment = documentManager.SaveAnnotationAttachment(item.Key, item.Value);
                    uploadAttachmentIds.Add(attachment.Id);
                }
            });

            // The view is refreshed from revision.Annotations once the work is done, and save and
            // undo are both disabled.
            view?.RefreshAnnotation(revision.Annotations, removeTemp: true);
            view?.SetSaveAndUndoEnabled(false, false);
        }

        /// <summary>
        /// Completes the pin staged by CreateDocument using the result intent. A null intent drops
        /// the staged pin and annotation without saving anything.
        /// </summary>
        public void ProcessAfterCreatDefect(Intent data, IList<PCDrawingImageView.DrawObject> drawObjects, CxDocument doc = null)
        {
            if (data != null)
            {
                // Missing extras read as 0, and both ids are passed to the view as given.
                var docId = data.GetLongExtra("DocId", 0);
                var originalDocId = data.GetLongExtra("OriginalDocId", 0);

                view?.AddUploadDocumentId(docId, originalDocId);

                if (viewModel.DrawObject != null && viewModel.DrawAnnotation != null)
                {
                    viewModel.DrawObject.DocumentId = docId;
                    viewModel.DrawAnnotation.DocumentId = docId;
                    // The document staged on the application object is moved onto the pin
                    // annotation and the staging slot is cleared, so a later pin cannot reuse it.
                    viewModel.DrawAnnotation.Document = MyApplication.Current.Document;
                    MyApplication.Current.Document = null;

                    view?.AddPinAnnotation(viewModel.DrawAnnotation);
                    viewModel.DrawObject.IsNew = false;

                    // Every draw object is marked not new and turned into an annotation that
                    // shares the pin's page, container size and new document id.
                    var annonations = drawObjects.Select(x =>
                    {
                        x.IsNew = false;
                        return new CxAnnotation
                        {
                            Color = CxAnnonationHelper.ConvertColor(x),
                            PageNumber = viewModel.DrawAnnotation.PageNumber,
                            RevisionId = revision.Id,
                            Type = CxAnnonationHelper.ConvertToAnnotationType(x),
                            Points = CxAnnonationHelper.ConvertPoints(x, viewModel.RatioX, viewModel.RatioY),
                            ContainerHeight = viewModel.DrawAnnotation.ContainerHeight,
                            ContainerWidth = viewModel.DrawAnnotation.ContainerWidth,
                            ContainerSize = new CXApi.SizeF { width = viewModel.DrawAnnotation.ContainerWidth, height = viewModel.DrawAnnotation.ContainerHeight },
                            CreatedType = AnnotationCreatedType.Mobile,
                            TextContent = x.DrawText,
                            DocumentId = docId
                        };
                    }).ToList();

                    annonations.Add(viewModel.DrawAnnotation);
                    view?.AddDrawObjectAfterCreateDefect(viewModel.DrawObject);

                    // Saving runs in the background. The staged view-model fields are cleared only
                    // after the annotations are saved, and the document is saved last.
                    Task.Run(() =>
                    {
                        documentManager.SaveAnnotation(annonations);
                        viewModel.DrawObject = null;
                        viewModel.DrawAnnotation = null;
                        documentManager.SaveDocument(doc);
                    });
                }
            }
            else
            {
                viewModel.DrawObject = null;
                viewModel.DrawAnnotation = null;
            }
        }

        /// <summary>
        /// The document settings are loaded once and cached in prjDocSettings. The recently created
        /// setting ids are fetched again on every call.
        /// </summary>
        public async Task<Tuple<IList<PrjDocSetting>, RecentlyCreatePrjDocSettingIds>> GetPrjDocSettings()
        {
            var result = await Task.Run(() =>
            {
                if (prjDocSettings == null)
                {
                    prjDocSettings = documentSettingService.GetSimplePrjDocSettings(CXApplication.Current.Session.ProjectId, CXApplication.Current.Session.PrjUserId, true);
                }
                var ids = documentSettingService.GetRecentlyCreateDocumentSetting(CXApplication.Current.Session.ProjectId, CXApplication.Current.Session.PrjUserId);
                var data = new Tuple<IList<PrjDocSetting>, RecentlyCreatePrjDocSettingIds>(prjDocSettings, ids);

                return data;
            });

            return result;
        }

        /// <summary>
        /// Replaces revision.Annotations with the stored ones. Each pinned document's setting id is
        /// also added once to the activity's selected filters, so new settings start out selected.
        /// The view must be a PublicationSpaceRevisionFileActivity here.
        /// </summary>
        public void ReloadAnnotations()
        {
            var annotations = userfieldService.GetAnnotations(revision.Id);

            var settings = annotations.Where(x => x.Type == AnnotationType.Pin && x.Document != null)
                .Select(x => x.Document.PrjDocSetting).Distinct();
            foreach (var item in settings)
            {
                if (!(view as PublicationSpaceRevisionFileActivity).filterMenusSelectedIndex.Contains(item.Id))
                {
                    (view as PublicationSpaceRevisionFileActivity).filterMenusSelectedIndex.Add(item.Id);
                }
            }

            revision.Annotations = annotations;
        }

        /// <summary>
        /// Pins are allowed when the screen comes from a revision plan, when there is no plan
        /// setting, or when the setting allows pinning on any plan. Otherwise they are allowed only
        /// if the revision has a plan.
        /// </summary>
        public void CheckPinEanble()
        {
            if (!initPinFlag)
            {
                if (viewModel.IsFromRevisionPlan)
                {
                    viewModel.EnablePin = true;
                    initPinFlag = true;
                }
                else
                {
                    var planSetting = userfieldService.GetPlanSetting();
                    if (planSetting == null || planSetting.IsAllowPinAnyPlan)
                    {
                        viewModel.EnablePin = true;
                        initPinFlag = true;
                    }
                    else
                    {
                        var plan = userfieldService.GetRevisionPlan(revision, true);
                        viewModel.EnablePin = plan != null;
                        initPinFlag = true;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the held revision with the latest one for the same register document and the
        /// current user, then reloads its annotations.
        /// </summary>
        public Revision ReloadRevision()
        {
            revision = revisionService.GetLatestRevisionByDocId(revision.RegisterDocId, CXApplication.Current.Session.PrjUserId);
            ReloadAnnotations();
            return revision;
        }

        /// <summary>
        /// Converts each draw object on its own page into an annotation, saves it, and then queues
        /// a layer upload for the revision, all on a worker thread.
        /// </summary>
        public void SaveLayerAnnotations(IList<PCDrawingImageView.DrawObject> drawObjects, float containerWidth, float containerHeight)
        {
            Task.Run(() =>
            {
                var annotations = drawObjects.Select(x => new CxAnnotation
                {
                    Color = CxAnnonationHelper.ConvertColor(x),
                    PageNumber = x.PageNumber,
                    RevisionId = revision.Id,
                    Type = CxAnnonationHelper.ConvertToAnnotationType(x),
                    Points = CxAnnonationHelper.ConvertPoints(x, viewModel.RatioX, viewModel.RatioY),
                    ContainerHeight = x.DrawType != DrawType.Scrabble ? containerHeight : containerHeight * (float)ImageManagerFactory.backImageScaleRatio,
                    ContainerWidth = x.DrawType != DrawType.Scrabble ? containerWidth : containerWidth * (float)ImageManagerFactory.backImageScaleRatio,
                    ContainerSize = new CXApi.SizeF
                    {
                        width = x.DrawType != DrawType.Scrabble ? containerWidth : containerWidth * (float)ImageManagerFactory.backImageScaleRatio,
                        height = x.DrawType != DrawType.Scrabble ? containerHeight : containerHeight * (float)ImageManagerFactory.backImageScaleRatio
                    },
                    CreatedType = AnnotationCreatedType.Mobile,
                    TextContent = x.DrawText
                }).ToList();
                documentManager.SaveAnnotation(annotations);
                // The upload is queued only after the annotations are saved locally, so the layer
                // being uploaded already includes them.
                SyncFactory.UploadRevisionLayer(null, revision.Id, SyncRequestSourceType.User, syncRequestComparable: new SyncRequestComparable(), prjUserId: CXApplication.Current.Session.PrjUserId);
            });
        }

        /// <summary>
        /// Dispatches on the request's splitter type, compared as an assembly-qualified type name.
        /// Requests with no type match, or with a null SyncRequest, are ignored.
        /// </summary>
        private void HandleSyncTaskCompleted(object sender, SyncTaskEventArgs e)
        {
            if (e.SyncRequest == null)
            {
                return;
            }
            else if (e.SyncRequest.SplitterObjectType == typeof(UploadDocumentsRequest).AssemblyQualifiedName)
            {
                // After a document upload the annotations are reloaded and the view gets the
                // revision again before its UI is updated.
                ReloadAnnotations();
                view?.SetRevision(revision);
                view?.UpdateUIAfterSyncTaskCompleted(e.SyncRequest);
            }
            else if (e.SyncRequest.SplitterObjectType == typeof(UploadAttachmentByIdRequest).AssemblyQualifiedName)
            {
                view?.UpdateUIAfterSyncTaskCompleted(e.SyncRequest);
            }
            else if (e.SyncRequest.SplitterObjectType == typeof(DownloadLatestAccessibleRevisionRequest).AssemblyQualifiedName)
            {
                //讀取未讀revision
                if (e.SyncRequest.ObjectId == revision.RegisterDocId)
                {
                    revision = ReloadRevision();
                    view?.SetRevision(revision);
                    view?.UpdateUIAfterSyncTaskCompleted(e.SyncRequest);
                }
            }
            else if (e.SyncRequest.SplitterObjectType == typeof(UploadAnnotationLayerRequest).AssemblyQualifiedName
                || e.SyncRequest.SplitterObjectType == typeof(DownloadAnnotationRequest).AssemblyQualifiedName
                || e.SyncRequest.SplitterObjectType == typeof(DownloadDoucmentRequestByIds).AssemblyQualifiedName)
            {
                // Layer uploads, annotation downloads and document downloads all change the stored
                // annotations, so they are reloaded before the view updates.
                ReloadAnnotations();
                view?.UpdateUIAfterSyncTaskCompleted(e.SyncRequest);
            }
        }

        /// <summary>
        /// Detaches the same handler as UnRegisterSyncTaskEvent; removing it when it is not
        /// attached has no effect.
        /// </summary>
        public void Dispose()
        {
            SyncManager.Current.TaskProcessor.TaskCompleted -= HandleSyncTaskCompleted;
        }

        public void RegisterSyncTaskEvent()
        {
            // Each call adds one more subscription, so every call should be matched by
            // UnRegisterSyncTaskEvent or Dispose, or completions are handled more than once.
            SyncManager.Current.TaskProcessor.TaskCompleted += HandleSyncTaskCompleted;
        }

        public void UnRegisterSyncTaskEvent()
        {
            SyncManager.Current.TaskProcessor.TaskCompleted -= HandleSyncTaskCompleted;
        }
    }
}
