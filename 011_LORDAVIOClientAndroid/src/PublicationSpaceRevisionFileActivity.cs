/*
 * Displays one revision file in an Android activity and lets the user draw markup and place
 * document pins on it. Files the drawing view supports go straight into it, while PDFs are
 * streamed into a Syncfusion viewer. That viewer's DocumentLoaded handler builds a page-thumbnail
 * grid and a ThumbnailGenerator that renders pages to image files, and a chosen page image is then
 * loaded into the drawing view for markup. Other files show a type icon and an open button.
 * ChangeViewState decides which of these views is visible, and currentViewState, currentPageNumber
 * and viewModel are read and written across the handlers. Saving, pin creation and filtering go
 * through the presenter, whose sync callbacks (ListenDownloadTask, UpdateUIAfterSyncTaskCompleted)
 * redraw annotations and hide the saving dialog, and the filter, document-list and form-type
 * popups are built lazily and then reused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.Activitys;
using LORDAVIO.Client.Android.Contract;
using LORDAVIO.Client.Android.Fragments;
using LORDAVIO.Client.Android.Manager;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Android.UIManagers;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers.SyncRequests;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Mobile.Common;
using Lordavio.Client.Core.MarkUp;
using ImageViews.Photo;
using Newtonsoft.Json;
using Syncfusion.Maui.PdfViewer;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using CoreIoc = LORDAVIO.Client.Core.Ioc;
using Uri = Android.Net.Uri;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Orientation, keyboard and screen-size changes are declared as handled by the activity, so
    /// rotation does not recreate it; OnConfigurationChanged runs instead and only has to deal with
    /// popups that were sized for the old screen.
    /// </summary>
    [Activity(Label = "PublicationSpaceRevisionFileActivity", ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.KeyboardHidden | global::Android.Content.PM.ConfigChanges.ScreenSize | global::Android.Content.PM.ConfigChanges.LayoutDirection)]
    public class PublicationSpaceRevisionFileActivity : MvpBaseActivity<PublicationSpaceRevisionFilePresenter>, IPublicationSapceRevisionFileView, MessageQueue.IIdleHandler
    {
        /// <summary>
        /// Message of the confirmation dialog that QueueIdle builds; OnBackPressed shows it when
        /// the markup view still holds unsaved drawings.
        /// </summary>
        private const string DISCARD_ATTACHMENT = "Any changes will be discarded." +
                                                      "Do you want to continue?";

        /// <summary>
        /// Passed to the presenter through InitPresenter, and used here to test whether a path is
        /// downloaded, whether it is a file type the drawing view can show directly, and whether it
        /// is a PDF.
        /// </summary>
        private DocumentManager documentManager = new DocumentManager();
        /// <summary>
        /// Maps the id of a document being uploaded to its original document id.
        /// AddUploadDocumentId fills it, UpdateUIAfterSyncTaskCompleted removes an entry when the
        /// upload request finishes, and IsUploadingDocument matches a document against either side;
        /// every access takes _lockObject.
        /// </summary>
        private readonly Dictionary<long, long> UploadDocumentIds = new Dictionary<long, long>();

        /// <summary>
        /// Normal or Markup. ToggleMakup flips it and SetMarkupMode shows the tool box and edit
        /// mode to match; the value outlives view-state changes, so ChangeViewState turns edit mode
        /// back on when it is still Markup.
        /// </summary>
        internal AttachmentDisplayMode AttachmentDisplayMode { get; set; }
        /// <summary>
        /// Request codes for DocumentDetailActivity; OnActivityResult uses them to tell creating a
        /// new pinned document apart from viewing an existing one.
        /// </summary>
        public const int CREATE_DEFECT_REQ = 1008;
        public const int VIEW_DEFECT_REQ = 1009;
        public const string DEF_ATT_PATH_KEY = "defectAttachmentPath";
        /// <summary>
        /// Ids checked in the filter popup. Negative ids are the fixed rows from
        /// FilterMenuAdapter.GetItemId (-1 All, -2 Open, -3 Late, -4 Closed, -5 all layers, -6
        /// Annotations, -7 QRCode) and positive ids are form-type setting ids. The start value
        /// selects all statuses plus the annotations layer, and the list is handed to the presenter
        /// whenever annotations are filtered or converted to drawings.
        /// </summary>
        public List<int> filterMenusSelectedIndex = new List<int> { -1, -6 };

        public const string MARK_UP_POINTS = "markup_points";
        /// <summary>
        /// Request codes used by StartActivity; which one the caller receives depends on
        /// isFromRevisionPlan, and Finish returns a different set of extras for each case.
        /// </summary>
        public const int VIEW_PLAN_REQ = 1006;
        public const int VIEW_REV_REQ = 1007;
        /// <summary>
        /// Keys shared by the saved-state bundle, the result intent and the application-wide
        /// transient variables (MyApplication.PutTransVariable and GetTransVariable), which carry
        /// the revision and drawing objects that are not put into the bundle.
        /// </summary>
        private const string KEY_REVISION = "currentRevision";
        private const string KEY_VIEWSTATE = "current_view_state";
        private const string KEY_DRAW_OBJECT = "draw_object";
        private const string KEY_PAGE_NUMBER = "page_number";
        private const string KEY_CURRENT_PIN = "current_pin_draw_object";
        private const string KEY_CURRENT_ANNOTATION = "current_pin_annotation";
        private const string KEY_CREATEDDEFECTCOUNT = "createdDefectCount";
        private const string KEY_HASDOCUMENTUPDATED = "hasDocumentUpdated";
        private const string KEY_HASREVISIONFILESYNCUPDATED = "hasRevisionFileSyncUpdated";
        /// <summary>
        /// currentViewState holds one of the view-state constants below, or VIEW_STATE_NONE, which
        /// ResetViewState sets at the start of every ChangeViewState call.
        /// </summary>
        private const int VIEW_STATE_NONE = -1;
        private int currentViewState = VIEW_STATE_NONE;
        private PCDrawingToolBoxView drawingToolBoxView;
        /// <summary>
        /// Drawings restored from KEY_DRAW_OBJECT after recreation; InitView hands this list to the
        /// drawing view, and from then on the drawing view's own objects are used.
        /// </summary>
        private List<PCDrawingImageView.DrawObject> drawingObjects = new List<PCDrawingImageView.DrawObject>();

        private PCDrawingImageView currentDrawingImageView;

        private RelativeLayout bottomMenu;
        private TextView undoText;
        private TextView saveText;

        private AlertView discardAlertView;
        private View titleBar;
        private View _pdfView;
        private FrameLayout _scroolView;
        private SfPdfViewer pdfViewer;
        private PdfLoadedDocument pdfLoadedDocument;
        AndroidX.RecyclerView.Widget.RecyclerView recyclerView;
        ThumbnailGenerator thumbnailGenerator;
        TextView openFileTextView;
        TextView notopentTextView;
        ImageView shareImageView;
        ProgressBar loadingView;
        /// <summary>
        /// Stream opened by TryReadStream for the PDF; the viewer loads from it, and DocumentLoaded
        /// opens a PdfLoadedDocument on the same stream for thumbnails and page sizes.
        /// </summary>
        FileStream fileStream;
        MyRecyclerviewAdapter recyclerviewAdapter;

        Revision currentRevision;

        /// <summary>
        /// Upload right on the folder, read in OnCreate; false disables markup in
        /// UpdateMarkupDisableState.
        /// </summary>
        private bool isFolderCanUpload = true;
        /// <summary>
        /// View states for ChangeViewState: PDF_VIEWSTATE is the page-thumbnail grid, PDF_SCROLL
        /// the scrolling PDF viewer, MARKUP_VIEW one page image in the drawing view, OTHER_FILE the
        /// file-type icon with an open button, and GENERATOR_IMAGE a spinner while a page image is
        /// rendered.
        /// </summary>
        private const int PDF_VIEWSTATE = 1;
        private const int MARKUP_VIEW = 2;
        private const int OTHER_FILE = 3;
        private const int GENERATOR_IMAGE = 4;
        private const int PDF_SCROLL = 5;
        private const int INVAILID_PAGE_NUM = -1;
        /// <summary>
        /// Handed to the presenter by UpdatePinAnnonations; UpdateUIAfterSyncTaskCompleted removes
        /// each finished attachment upload and reloads annotations once the list is empty.
        /// </summary>
        List<int> uploadAttachmentIds = new List<int>();

        /// <summary>
        /// One-based page shown in the markup view, or INVAILID_PAGE_NUM when no page has been
        /// chosen.
        /// </summary>
        private int currentPageNumber = INVAILID_PAGE_NUM;
        ImageView toggleStateView;
        View containerView;

        /// <summary>
        /// Id of the most recently created or uploaded document. RefreshAnnotation keeps its
        /// annotation even when its status is a bad close, and the presenter's filter receives it
        /// as well.
        /// </summary>
        long _recentCreateDocId = 0;
        private View filterImageView;
        private View filterDocsImageView;
        private PopupWindow popDocumentsWindow;
        private PopupWindow filterMenusWindow;
        private int titleBarHeight;
        private int statusHeight;
        /// <summary>
        /// Set once the first display has been chosen; OnResume reloads the file only while it is
        /// false, so coming back to the activity does not load it again.
        /// </summary>
        private bool isFileHasLoaded = false;
        private bool disableMarkup = false;
        /// <summary>
        /// True while the user has chosen the scrolling PDF viewer over the thumbnail grid; back
        /// navigation and the toggle button return to whichever of the two was chosen.
        /// </summary>
        private bool inScrollView;
        private bool fullScreen;

        const string fullScreenDialogTag = "FullScreenDialog";
        private FullScreenDialogFragment _fullScreenDialog;

        private IPublicationSapceRevisionFileView.ViewModel viewModel;
        private PopupDialog formTypePicker;

        /// <summary>
        /// Page to use for paths, filters and drawing: currentPageNumber when it is set, otherwise
        /// 1, so a restored non-markup state (where InitData sets -1) still addresses page 1.
        /// </summary>
        private int RealPageNumber
        {
            get
            {
                if (currentPageNumber != INVAILID_PAGE_NUM)
                    return currentPageNumber;
                return 1;
            }
        }

        /// <summary>
        /// Builds one JSON object that groups annotations by page under a zero-based page key, each
        /// page holding a shapeAnnotation array, e.g. { "pdfAnnotation" : { "0" : {...}, "2" :
        /// {...}}}. A null list or an empty one gives an empty string. Page sizes are read from
        /// pdfLoadedDocument, so DocumentLoaded must have run first.
        /// </summary>
        private string ConvertToPdfAnntotaionJson(IList<CxAnnotation> annotations, SfPdfViewer viewer)
        {
            if (annotations == null)
                return string.Empty;

            IList<string> pageJsons = new List<string>();
            var pageGroups = annotations.GroupBy(x => x.PageNumber).ToList();
            foreach (var pageGroup in pageGroups)
            {
                var pdfAnnotation = new PdfAnnotation();
                IList<object> shapes = new List<object>();
                foreach (var annotation in pageGroup)
                {
                    // Annotation points are stored in the pixel space of the container they were
                    // drawn in; the ratios scale them to PDF page units, and y is flipped because
                    // PDF coordinates grow upward from the page bottom. Example: a 600x800 page
                    // drawn in a 300x400 container gives ratio 2, so the point (50,100) becomes
                    // (100, 800-200) = (100, 600).
                    float pdfW = pdfLoadedDocument.Pages[annotation.PageNumber - 1].Size.Width;
                    float pdfH = pdfLoadedDocument.Pages[annotation.PageNumber - 1].Size.Height;
                    float ratioX = pdfW / annotation.ContainerWidth;
                    float ratioY = pdfH / annotation.ContainerHeight;

                    // An arrow becomes a Line annotation from Points[0] to Points[1] with an open
                    // arrow at the tail; the stroke is written 2 units wider than the stored
                    // width.
                    if (annotation.Type == AnnotationType.Arrow)
                    {
                        var line = new ShapeAnnotation();
                        line.type = "Line";
                        line.page = (annotation.PageNumber - 1).ToString();
                        line.start = $"{annotation.Points[0].x * ratioX},{pdfH - annotation.Points[0].y * ratioY}";
                        line.end = $"{annotation.Points[1].x * ratioX},{pdfH - annotation.Points[1].y * ratioY}";
                        line.color = annotation.Color;
                        line.flags = "print";
                        line.head = "None";
                        line.tail = "OpenArrow";
                        line.width = (annotation.StrokeWidth + 2).ToString();
                        line.IT = "LineArrow";
                        line.leaderExtend = "0";
                        line.leaderLength = "0";
                        line.rect = new PdfRect { x = "0", y = "0", width = "0", height = "0" };
                        shapes.Add(line);
                    }
                    else if (annotation.Type == AnnotationType.Circle || annotation.Type == AnnotationType.Rectangle || annotation.Type == AnnotationType.FreeHand)
                    {
                        var shape = new ShapeAnnotation();
                        // Circle maps to Circle, Rectangle to Square and FreeHand to Ink.
                        shape.type = annotation.Type == AnnotationType.Circle ? "Circle" : (annotation.Type == AnnotationType.Rectangle ? "Square" : "Ink");
                        shape.page = (annotation.PageNumber - 1).ToString();
                        shape.color = annotation.Color;
                        shape.flags = "print";
                        shape.width = (annotation.StrokeWidth + 2).ToString();
                        if (annotation.Type == AnnotationType.FreeHand)
                        {
                            var gesturePoints = new List<string>();
                            // PointsString holds "x,y" pairs separated by ";". Each pair is scaled
                            // and flipped like the other points and all numbers are joined into
                            // one comma list, e.g. "10,20;30,40" with ratio 1 on an 800-high page
                            // gives "10,780,30,760". A pair without a comma or with a non-number
                            // throws.
                            foreach (var point in annotation.PointsString.Split(";"))
                            {
                                var xy = point.Split(",");
                                gesturePoints.Add($"{double.Parse(xy[0]) * ratioX},{pdfH - double.Parse(xy[1]) * ratioY}");
                            }
                            shape.gesture = string.Join(",", gesturePoints.ToArray());
                        }
                        // The rectangle's width and height slots are filled from Points[0] and its
                        // x and y slots from Points[2], all in scaled, flipped page units.
                        shape.rect = new PdfRect
                        {
                            width = (annotation.Points[0].x * ratioX).ToString(),
                            height = (pdfH - annotation.Points[0].y * ratioY).ToString(),
                            x = (annotation.Points[2].x * ratioX).ToString(),
                            y = (pdfH - annotation.Points[2].y * ratioY).ToString()
                        };
                        shapes.Add(shape);
                    }
                    else if (annotation.Type == AnnotationType.Text)
                    {
                        var text = new TextAnnotation();
                        text.type = "FreeText";
                        text.page = (annotation.PageNumber - 1).ToString();
                        text.flags = "print";
                        text.color = "";
                        text.interior_color = "";
                        text.border = "0,0,0";
                        text.defaultappearance = "0 0 0 rg ";
                        text.q = "0";
                        text.IT = "FreeTextCallout";
                        text.head = "None";
                        text.contents = annotation.TextContent;

                        // Finds the font size the text fits in: the size grows by one while the
                        // measured text is no wider than the box, and the --fontSize below steps
                        // back to the last size that fit. Example: text that fits at 11 but not at
                        // 12 leaves fontSize at 12 and is written as 11 * 0.75 = 8.25pt. With
                        // empty text the loop never runs and 0pt is written.
                        int fontSize = 1;
                        float textWidth = Math.Abs(annotation.Points[0].x - annotation.Points[2].x) * ratioX;
                        var paint = new Paint();
                        paint.TextSize = fontSize;
                        while (!string.IsNullOrEmpty(annotation.TextContent) && paint.MeasureText(annotation.TextContent) <= textWidth)
                        {
                            paint.TextSize = ++fontSize;
                        }
                        var fontMetrics = paint.GetFontMetrics();
                        float lineHeight = fontMetrics.Bottom - fontMetrics.Top;

                        // The text rectangle starts at Points[0], spans the measured box width and
                        // drops by one line height from the font metrics of the last size tried;
                        // all values are in flipped page units.
                        text.rect = new PdfRect
                        {
                            x = (annotation.Points[0].x * ratioX).ToString(),
                            y = (pdfH - annotation.Points[0].y * ratioY).ToString(),
                            width = (annotation.Points[0].x * ratioX + textWidth).ToString(),
                            height = (pdfH - (annotation.Points[0].y * ratioY + lineHeight)).ToString()
                        };
                        text.defaultStyle = new DefaultStyle
                        {
                            font = $"Helvetica {(--fontSize) * 0.75}pt",
                            style = "Regular",
                            _x0020_color = annotation.Color
                        };
                        shapes.Add(text);
                    }
                }
                pdfAnnotation.shapeAnnotation = shapes.ToArray();
                pageJsons.Add($" \"{pageGroup.Key - 1}\" : {JsonConvert.SerializeObject(pdfAnnotation)}");
            }

            if (!pageJsons.Any())
                return string.Empty;

            return "{ \"pdfAnnotation\" : {" + string.Join(",", pageJsons.ToArray()) + "}}";
        }

        /// <summary>
        /// InitData must run before InitView because the views read currentRevision and viewModel,
        /// and the presenter it sets up is then asked to check the download of the current page's
        /// file. The idle handler defers the extra title-bar icons to QueueIdle, which runs once
        /// the main message queue first goes idle.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Default page; InitData overwrites it when restoring saved state.
            currentPageNumber = 1;
            this.SetTheme(global::Android.Resource.Style.ThemeLightNoTitleBar);
            SetContentView(Resource.Layout.ActivityPublicationSpaceRevisionFile);
            InitData(bundle);
            InitView();
            this.presenter.CheckFileDownload(this, this.RealPageNumber, this.currentViewState == MARKUP_VIEW);
            MainLooper.Queue.AddIdleHandler(this);

            if (this.currentRevision != null)
            {
                // Reads the upload right for the register document folder's parent for the
                // session's project user; UpdateMarkupDisableState uses it later.
                var result = CoreIoc.Resolve<IFolderService>()
                                        .GetFolderSecurity(currentRevision.RegisterDoc.Folder.ParentId,
                                         CXApplication.Current.Session.PrjUserId);
                isFolderCanUpload = result.IsCanUpload;
            }

            ImageManagerFactory.backImageScaleRatio = 1;
            curDocument = currentRevision.RegisterDoc.Document;
            // Removing before adding keeps a single subscription to the static event even if this
            // runs twice. OnDestroy removes it again, since a static event holding this handler
            // would otherwise keep the activity reachable.
            DocumentUploadSyncHelper.UploadDocumentHandler -= HandleUploadDocument;
            DocumentUploadSyncHelper.UploadDocumentHandler += HandleUploadDocument;
        }

        /// <summary>
        /// Builds the view model from the launch intent, then lets a saved-state bundle replace it,
        /// so after recreation the folder path and plan flag come from OnSaveInstanceState. The
        /// revision, the pending pin, the pending annotation and unsaved drawings come from
        /// application-wide transient variables instead of the bundle.
        /// </summary>
        private void InitData(Bundle saveInstanceState)
        {
            if (this.Intent != null)
            {
                viewModel = new IPublicationSapceRevisionFileView.ViewModel()
                {
                    FolderPath = this.Intent.GetStringExtra("fullpath"),
                    IsFromRevisionPlan = this.Intent.GetBooleanExtra("isFromRevisionPlan", false)
                };

                // When the caller passes a form-type setting id, it is added to the selected
                // filter ids so annotations of that form type are included from the start.
                var prjDocSettingId = Intent.GetIntExtra("prjDocSettingId", 0);

                if (prjDocSettingId > 0)
                {
                    filterMenusSelectedIndex.Remove(-5);
                    filterMenusSelectedIndex.Add(prjDocSettingId);
                }
            }
            if (saveInstanceState != null)
            {
                viewModel = new IPublicationSapceRevisionFileView.ViewModel()
                {
                    FolderPath = saveInstanceState.GetString("folderpath"),
                    IsFromRevisionPlan = saveInstanceState.GetBoolean("isFromRevisionPlan", false)
                };

                currentViewState = saveInstanceState.GetInt(KEY_VIEWSTATE, VIEW_STATE_NONE);
                // The page is restored only for the markup view; any other state falls back to
                // INVAILID_PAGE_NUM, which RealPageNumber reads as page 1.
                currentPageNumber = currentViewState == MARKUP_VIEW ? saveInstanceState.GetInt(KEY_PAGE_NUMBER, INVAILID_PAGE_NUM) : INVAILID_PAGE_NUM;
                createdDefectCount = saveInstanceState.GetInt(KEY_CREATEDDEFECTCOUNT, 0);
                hasDocumentUpdated = saveInstanceState.GetBoolean(KEY_HASDOCUMENTUPDATED, false);
                hasRevisionFileSyncUpdated = saveInstanceState.GetBoolean(KEY_HASREVISIONFILESYNCUPDATED, false);
            }

            // The revision arrives through the transient variable that StartActivity and
            // OnSaveInstanceState set.
            if (currentRevision == null)
                currentRevision = MyApplication.Current.GetTransVariable<Revision>(KEY_REVISION);

            viewModel.DrawObject = MyApplication.Current.GetTransVariable<PCDrawingImageView.DrawObject>(KEY_CURRENT_PIN);
            viewModel.DrawAnnotation = MyApplication.Current.GetTransVariable<CxAnnotation>(KEY_CURRENT_ANNOTATION);

            var cachedDrawObject = MyApplication.Current.GetTransVariable<List<PCDrawingImageView.DrawObject>>(KEY_DRAW_OBJECT);
            if (cachedDrawObject != null)
                drawingObjects.AddRange(cachedDrawObject);

            isFileHasLoaded = false;
            new PublicationSpaceRevisionFilePresenter(this, currentRevision);
            presenter.InitPresenter(viewModel, Resources, documentManager);
        }

        /// <summary>
        /// Launches the viewer for a revision. The revision travels through a transient variable
        /// under KEY_REVISION and the simple values go as intent extras; the request code tells the
        /// caller which of the two result shapes Finish will send.
        /// </summary>
        public static void StartActivity(Activity context, Revision revision, string folderpath, bool isFromRevisionPlan = false, int prjDocSettingId = 0)
        {
            var intent = new Intent(context, typeof(PublicationSpaceRevisionFileActivity))
                                        .PutExtra("fullpath", folderpath)
                                        .PutExtra("isFromRevisionPlan", isFromRevisionPlan)
                                        .PutExtra("prjDocSettingId", prjDocSettingId);

            MyApplication.Current.PutTransVariable(KEY_REVISION, revision);

            if (isFromRevisionPlan)
                context.StartActivityForResult(intent, VIEW_PLAN_REQ);
            else
                context.StartActivityForResult(intent, VIEW_REV_REQ);
            context.OverridePendingTransition(Resource.Animation.slide_right_in, Resource.Animation.slide_left_out);
        }

        /// <summary>
        /// Same as the activity overload, except the fragment starts the activity and so receives
        /// the result; the slide transition is applied on the fragment's host activity.
        /// </summary>
        public static void StartActivity(AndroidX.Fragment.App.Fragment fragment, Revision revision, string folderpath, bool isFromRevisionPlan = false, int prjDocSettingId = 0)
        {
            Context context = fragment.Context;
            var intent = new Intent(context, typeof(PublicationSpaceRevisionFileActivity))
                                .PutExtra("fullpath", folderpath)
                                .PutExtra("isFromRevisionPlan", isFromRevisionPlan)
                                .PutExtra("prjDocSettingId", prjDocSettingId);
            MyApplication.Current.PutTransVariable(KEY_REVISION, revision);

            if (isFromRevisionPlan)
                fragment.StartActivityForResult(intent, VIEW_PLAN_REQ);
            else
                fragment.StartActivityForResult(intent, VIEW_REV_REQ);
            ((Activity)fragment.Activity).OverridePendingTransition(Resource.Animation.slide_right_in, Resource.Animation.slide_left_out);
        }

        /// <summary>
        /// Loads the file only on first display. From a revision plan, or when returning to a
        /// markup view, a file the drawing view cannot show directly and that is not a PDF is
        /// replaced by the rendered image of the current page.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            if (!this.isFileHasLoaded)
            {
                var filePath = viewModel.RevisionFilePath;

                if (this.viewModel.IsFromRevisionPlan || this.currentViewState == MARKUP_VIEW)
                {
                    if (!documentManager.IsFileExtSupported(filePath) && !viewModel.IsPdf)
                    {
                        filePath = RegisterDocManager.
                            GetRevisionFileThumbPath(viewModel.FolderPath, currentRevision, this.RealPageNumber, false, false, viewModel.IsDisplaySourceRevFile);
                    }
                }
                LoadFile(filePath);
            }
            // Registered here and unregistered in OnSaveInstanceState, so the pair runs once per
            // trip to the background and back.
            presenter.RegisterSyncTaskEvent();
            // Closes any saving dialog still up from before the activity went to the background;
            // HideFullScreenDialog also recomputes the save and undo buttons.
            HideFullScreenDialog();
        }

        /// <summary>
        /// Simple values go into the bundle; the revision, new drawings and the pending pin or
        /// annotation go into transient variables that InitData reads back on recreation.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString("folderpath", viewModel.FolderPath);
            outState.PutBoolean("isFromRevisionPlan", viewModel.IsFromRevisionPlan);
            outState.PutInt(KEY_VIEWSTATE, currentViewState);
            outState.PutInt(KEY_PAGE_NUMBER, currentPageNumber);
            outState.PutInt(KEY_CREATEDDEFECTCOUNT, createdDefectCount);
            outState.PutBoolean(KEY_HASDOCUMENTUPDATED, hasDocumentUpdated);
            outState.PutBoolean(KEY_HASREVISIONFILESYNCUPDATED, hasRevisionFileSyncUpdated);

            MyApplication.Current.PutTransVariable(KEY_REVISION, currentRevision);
            // Only drawings not yet saved (IsNew) are kept, because saved ones are rebuilt from
            // the revision's annotations.
            if (currentDrawingImageView != null)
                if (currentDrawingImageView.GetDrawObjects().Any(x => x.IsNew))
                {
                    MyApplication.Current.PutTransVariable(KEY_DRAW_OBJECT, currentDrawingImageView.GetDrawObjects().Where(x => x.IsNew).ToList());
                }
            if (viewModel.DrawObject != null)
                MyApplication.Current.PutTransVariable(KEY_CURRENT_PIN, viewModel.DrawObject);
            if (viewModel.DrawAnnotation != null)
                MyApplication.Current.PutTransVariable(KEY_CURRENT_ANNOTATION, viewModel.DrawAnnotation);

            presenter.UnRegisterSyncTaskEvent();
        }

        /// <summary>
        /// Popups and dialogs are dismissed before the activity goes away so no window stays
        /// attached to it. Finish already disposes and clears the presenter, so the Dispose call
        /// here only acts when the activity is destroyed without going through Finish.
        /// </summary>
        protected override void OnDestroy()
        {
            if (filterMenusWindow != null)
            {
                filterMenusWindow.Dismiss();
            }

            if (popDocumentsWindow != null)
            {
                popDocumentsWindow.Dismiss();
            }

            if (downLoadProgressView != null)
            {
                downLoadProgressView.Dismiss();
            }

            if (formTypePicker != null)
            {
                formTypePicker.Dismiss();
            }

            presenter?.Dispose();
            DocumentUploadSyncHelper.UploadDocumentHandler -= HandleUploadDocument;
            downLoadProgressView = null;

            if (thumbnailGenerator != null)
                thumbnailGenerator.Dispose();

            // Drops the viewer reference and forces a full collection, waiting for finalizers,
            // before the base teardown; the image manager's memory cache is cleared afterwards.
            pdfViewer = null;
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            base.OnDestroy();
            ImageManagerFactory.GetManager().CleanMemoryCache(this);
        }

        /// <summary>
        /// From a revision plan the caller receives the created pin count and both update flags;
        /// otherwise only whether the revision file was re-synced. The result has to be set before
        /// base.Finish to reach the caller.
        /// </summary>
        public override void Finish()
        {
            if (viewModel.IsFromRevisionPlan)
            {
                var intent = new Intent();
                intent.PutExtra(KEY_CREATEDDEFECTCOUNT, createdDefectCount);
                intent.PutExtra(KEY_HASDOCUMENTUPDATED, hasDocumentUpdated);
                intent.PutExtra(KEY_HASREVISIONFILESYNCUPDATED, hasRevisionFileSyncUpdated);
                SetResult(Result.Ok, intent);
            }
            else
            {
                var intent = new Intent();
                intent.PutExtra(KEY_HASREVISIONFILESYNCUPDATED, hasRevisionFileSyncUpdated);
                SetResult(Result.Ok, intent);
            }
            base.Finish();
            OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_right_out);
            this.currentRevision = null;
            this.presenter?.Dispose();
            this.presenter = null;
        }
        /// <summary>
        /// Because rotation does not recreate the activity, popups sized from the old screen are
        /// dismissed and dropped so ShowFilterMenus and ShowDocumentList rebuild them at the new
        /// size; the form-type picker is resized in place instead. Clearing documentListAdapter
        /// keeps it paired with the popup that ShowDocumentList will recreate.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            if (filterMenusWindow != null)
            {
                filterMenusWindow.Dismiss();
                filterMenusWindow = null;
            }
            if (popDocumentsWindow != null)
            {
                popDocumentsWindow.Dismiss();
                popDocumentsWindow = null;
                documentListAdapter = null;
            }
            if(formTypePicker != null)
            {
                PopupDialog.ResizeDialog(this,formTypePicker);
            }
        }

        protected override void InitCommonTitle()
        {
            base.InitCommonTitle();
        }

        /// <summary>
        /// Finds and wires the views. The PDF viewer is created here but only receives a document
        /// in LoadFile; its DocumentLoaded handler at the end of this method decides between the
        /// thumbnail grid and a single page image.
        /// </summary>
        public override void InitView()
        {
            InitCommonTitle();

            _scroolView = FindViewById<FrameLayout>(Resource.Id.view3);
            // Uses the file name when file info exists, otherwise the document title.
            CommonTitle.Text = this.currentRevision.FileInfo != null ? this.currentRevision.FileInfo.Name : this.currentRevision.RegisterDoc.Document.Title;
            titleBar = FindViewById(Resource.Id.title_bar);
            RightImg.SetImageResource(Resource.Drawable.toggle);
            drawingToolBoxView = FindViewById<PCDrawingToolBoxView>(Resource.Id.drawing_toolbox_view);
            bottomMenu = FindViewById<RelativeLayout>(Resource.Id.bottom_menu);
            undoText = FindViewById<TextView>(Resource.Id.undo);
            saveText = FindViewById<TextView>(Resource.Id.save);

            // Undo and Save share one colour list: one colour while selected, which
            // SetSaveAndUndoEnabled ties to enabled, and another otherwise.
            var colorState = new ColorStateList(
                new int[][]
                {
                    new int[] {global::Android.Resource.Attribute.StateSelected},
                    new int[] {}
                },
                new int[]
                {
                    Resources.GetColor(Resource.Color.common_view_bg_color, null),
                    Resources.GetColor(Resource.Color.common_light_blue, null),
                });

            undoText.SetTextColor(colorState);
            saveText.SetTextColor(colorState);

            openFileTextView = FindViewById<TextView>(Resource.Id.open_file);
            notopentTextView = FindViewById<TextView>(Resource.Id.not_open_file_tip);
            openFileTextView.Visibility = ViewStates.Gone;
            notopentTextView.Visibility = ViewStates.Gone;

            undoText.Click += BarBtnUndo_Clicked;
            saveText.Click += BarBtnSave_Clicked;
            RightImg.Click += ToggleMakup;

            bottomMenu.Click += (s, e) =>
            {
            };

            // The starting tool is Pin when opened from a revision plan and Arrow otherwise;
            // UpdatePinAnnonations resets to the same choice after saving.
            drawingToolBoxView.CurrentSelectedTool = viewModel.IsFromRevisionPlan ? DrawType.Pin : DrawType.Arrow;
            drawingToolBoxView.CurrentSelectedColor = Color.Red;
            drawingToolBoxView.StrokeWidth = 1.8f;

            bottomMenu.Visibility = ViewStates.Gone;
            SetSaveAndUndoEnabled(false, false);

            InitializeDrawingToolPanel();

            // The viewer control is wrapped as an Android view and inserted at index 0 of the
            // frame, so any children already in the frame draw above it.
            pdfViewer = new SfPdfViewer();
            _pdfView = MauiControlToView.Current.SfPdfViewerToView(pdfViewer, this);
            var pdfParams = new RelativeLayout.LayoutParams(-1, -1);
            _scroolView.AddView(_pdfView, 0, pdfParams);


            pdfViewer.ShowToolbars = false;
            pdfViewer.ShowScrollHead = false;

            currentDrawingImageView = FindViewById<PCDrawingImageView>(Resource.Id.current_drawing_view);

            currentDrawingImageView.Zoomable = false;
            currentDrawingImageView.DrawingTouchEnd += CurrentDrawingImageView_DrawingEnd;

            currentDrawingImageView.BeforeDrawText += (s, e) =>
            {
                drawingToolBoxView.SetHidden(false);
            };
            currentDrawingImageView.SetDrawObjects(drawingObjects);

            // Open button for the OTHER_FILE state. Extensions on the no-preview list only get a
            // notice. Otherwise an external viewer intent is started, and if no app handles it the
            // user is offered the Play Store, opened on a fixed app listing for files
            // Utility.IsMSOfficeFile accepts.
            openFileTextView.Click += (s, e) =>
            {
                if (!viewModel.CanPreview)
                {
                    var path = viewModel.RevisionFilePath;
                    var ext = System.IO.Path.GetExtension(path);

                    if (LORDAVIO.Mobile.Common.DrawingCommon.NotPreviewableExtensions().Contains(ext.ToLower()))
                    {
                        var tip = "No preview available for this file type";

                        var tipDlg = new AlertView("", tip, null, new[] { "OK" }, null, this,
                        AlertViewStyle.Alert, (a, h) => { }, false);

                        tipDlg.SetCancelable(false);
                        tipDlg.SetCanceledOnTouchOutside(false);

                        tipDlg.Show();

                        return;
                    }

                    var intent = ActivityHelper.OpenAttachment(this, path);
                    if (intent != null)
                    {
                        if (Utility.HasActivityForInten(this, intent))
                        {
                            StartActivity(intent);
                        }
                        else
                        {
                            new AlertView("Cannot open file"
                                         , "Please install application to open this file", null,
                                          new string[] { "Install", "Cancel" }, null, this,
                                          AlertViewStyle.Alert,
                                          (obj, ev) =>
                                          {
                                              if (ev == 0)
                                              {
                                                  try
                                                  {
                                                      // GetLaunchIntentForPackage returns null when the
                                                      // store app is absent, so SetComponent then throws
                                                      // and the catch opens the web Play Store page
                                                      // instead.
                                                      var marketIntent = this.PackageManager.GetLaunchIntentForPackage("com.android.vending");
                                                      var componentName = new ComponentName("com.android.vending",
                                                          "com.google.android.finsky.activities.LaunchUrlHandlerActivity");
                                                      marketIntent.SetComponent(componentName);
                                                      if (Utility.IsMSOfficeFile(path)) //Add MS Office packageName
                                                      {
                                                          marketIntent.SetData(Uri.Parse("market://details?id=com.microsoft.office.officehub"));
                                                      }
                                                      this.StartActivity(marketIntent);
                                                  }
                                                  catch (System.Exception)
                                                  {
                                                      if (Utility.IsMSOfficeFile(path)) //Add MS Office packageName
                                                          this.StartActivity(new Intent(Intent.ActionView, Uri.Parse("https://play.google.com/store/apps/details?id=com.microsoft.office.officehub")));
                                                      else
                                                          this.StartActivity(new Intent(Intent.ActionView, Uri.Parse("https://play.google.com/store/apps")));
                                                  }
                                              }
                                          }, false).Show() ;
                        }
                    }
                }
            };

            // A tap on a pin opens that pin's document; a tap anywhere else while in Markup mode
            // turns markup off.
            currentDrawingImageView.PhotoTap += (s, e) =>
            {
                var annotationClicked = false;

                if (currentDrawingImageView.GetDrawObjects().Any(x => x.DrawType == DrawType.Pin))
                {
                    var rect = currentDrawingImageView.DisplayRect;

                    var matrix = currentDrawingImageView.DisplayMatrix;

                    float[] matrixValue = new float[9];

                    matrix.GetValues(matrixValue);

                    // Maps the tap back to unscaled image coordinates. e.X and e.Y are fractions
                    // of the displayed rect, and the matrix holds scale at indexes 0 and 4 and
                    // translation at 2 and 5. Example: rect left 100 and width 1000, a tap at 0.5,
                    // translation 100 and scale 2 give (500 + 100 - 100) / 2 = 250.
                    var x = (e.X * rect.Width() + rect.Left - matrixValue[2]) / matrixValue[0];
                    var y = (e.Y * rect.Height() + rect.Top - matrixValue[5]) / matrixValue[4];



                    var objs = currentDrawingImageView.GetDrawObjects().Where(r => r.DrawType == DrawType.Pin);
                    foreach (var drawObject in objs)
                    {
                        if (drawObject.DisplayRect.Contains(x, y))
                        {
                            // A pin whose document is still uploading ignores the tap, and the
                            // return also skips the markup toggle below.
                            if (IsUploadingDocument(drawObject.DocumentId))
                                return;
                            var annotation = currentRevision.Annotations.FirstOrDefault(r => r.Document != null && r.Document.Id == drawObject.DocumentId);
                            if (annotation == null)
                                break;
                            annotationClicked = true;
                            OpenDocument(annotation.Document);
                            break;
                        }
                    }
                }
                if (!annotationClicked && this.AttachmentDisplayMode == AttachmentDisplayMode.Markup && RightImg.Visibility == ViewStates.Visible && disableMarkup == false)
                {
                    ToggleMakup(null, null);
                }
            };


            // Stays hidden until ChangeViewState picks a state that shows it.
            RightImg.Visibility = ViewStates.Gone;

            statusHeight = LORDAVIO.Client.Android.UIHelper.Utility.GetStatusBarHeight(this);
            containerView = (View)currentDrawingImageView.Parent;
            containerView.SetBackgroundColor(Color.Black);
            titleBarHeight = LORDAVIO.Client.Android.UIHelper.Utility.dip2px(this, 40);

            #region -----  recyclerview ---
            recyclerView = FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.recyclerview);
            // Places the grid below the 40dp title bar with a further 15dp gap, in two vertical
            // columns.
            var lp = recyclerView.LayoutParameters as ViewGroup.MarginLayoutParams;
            lp.TopMargin = titleBarHeight + LORDAVIO.Client.Android.UIHelper.Utility.dip2px(this, 15);
            recyclerView.LayoutParameters = lp;
            recyclerView.SetLayoutManager(new AndroidX.RecyclerView.Widget.GridLayoutManager(this, 2, AndroidX.RecyclerView.Widget.GridLayoutManager.Vertical, false));
            recyclerView.AddItemDecoration(new SpaceItemDecoration(20));
            // recyclerviewAdapter is still null at this point; DocumentLoaded attaches the real
            // adapter for multi-page PDFs.
            recyclerView.SetAdapter(recyclerviewAdapter);
            #endregion
            loadingView = FindViewById<ProgressBar>(Resource.Id.loading);
            loadingView.Visibility = ViewStates.Visible;
            toggleStateView = FindViewById<ImageView>(Resource.Id.toggle_state);
            // Switches between the thumbnail grid and the scrolling viewer, leaving full screen
            // first. Going to the grid scrolls it to pdfViewer.PageNumber; going to the viewer
            // jumps to currentPageNumber inside ChangeViewState. RightImg is set after
            // ChangeViewState because that call hides it.
            toggleStateView.Click += (s, e) =>
            {
                if (fullScreen)
                {
                    ViewSingleTap(null,null);
                }

                if (inScrollView)
                {
                    ChangeViewState(PDF_VIEWSTATE);
                    RightImg.Visibility = ViewStates.Invisible;
                    recyclerView.ScrollToPosition(pdfViewer.PageNumber);
                    inScrollView = false;
                    toggleStateView.SetImageDrawable(Common.TintDrawable(Resources.GetDrawable(Resource.Drawable.ic_arrow_expand), Resources.GetColor(Resource.Color.common_light_gray_color)));
                }
                else
                {
                    ChangeViewState(PDF_SCROLL);
                    RightImg.Visibility = ViewStates.Visible;
                    inScrollView = true;
                    toggleStateView.SetImageDrawable(Common.TintDrawable(Resources.GetDrawable(Resource.Drawable.ic_arrows_collapse), Resources.GetColor(Resource.Color.common_light_gray_color)));
                }
            };

            // Runs once the viewer has parsed the stream. It opens a parsed copy for thumbnails
            // and page sizes and builds the grid for multi-page files. It then either shows one
            // page image, for a single page or a restored markup page, or falls through to the
            // grid.
            pdfViewer.DocumentLoaded += (s, e) =>
            {
                // _destinationPath is a format template for page images: the grid formats it with
                // "s" plus the page number for thumbnails, and the single-page path formats it
                // with the bare page number.
                var _destinationPath = RegisterDocManager.GetRevisionFileThumbPath(viewModel.FolderPath, currentRevision, 1, false, true, viewModel.IsDisplaySourceRevFile);
                pdfLoadedDocument = new PdfLoadedDocument(fileStream);
                this.thumbnailGenerator = new ThumbnailGenerator(this.pdfViewer, this.pdfLoadedDocument, _destinationPath);
                // Called with a one-based page and whether the output is the small thumbnail. A
                // thumbnail refreshes grid item pos-1. A full page image is loaded and made
                // current only while the activity is still waiting in the markup or generating
                // state.
                this.thumbnailGenerator.OnTaskComplete += (pos, isCompressed) =>
                {
                    if (isCompressed)
                    {
                        RunOnUiThread(() =>
                        {
                            if (recyclerviewAdapter != null)
                                recyclerviewAdapter.NotifyItemChanged(pos - 1);
                        });
                    }
                    else
                    {
                        if (this.currentViewState == MARKUP_VIEW || this.currentViewState == GENERATOR_IMAGE)
                        {
                            var currentPageImagePath = RegisterDocManager.GetRevisionFileThumbPath(this.viewModel.FolderPath, currentRevision, pos, false, false, viewModel.IsDisplaySourceRevFile);
                            RunOnUiThread(() =>
                            {
                                currentPageNumber = pos;
                                LoadFile(currentPageImagePath);
                            });
                        }
                    }
                };

                viewModel.IsSinglePage = pdfViewer.PageCount == 1;
                loadingView.Visibility = ViewStates.Gone;
                if (!viewModel.IsSinglePage)
                {
                    var annotations = new List<KeyValuePair<string, int>>();
                    // Counts pin annotations linked to a document on page i and passes the count
                    // with the thumbnail path to that grid item; with no annotation list the count
                    // stays 0.
                    var QrCount = 0;
                    for (int i = 1; i <= pdfViewer.PageCount; i++)
                    {
                        if (currentRevision.Annotations != null)
                            QrCount = currentRevision.Annotations.Count(x => x.Document != null && x.Type == AnnotationType.Pin && x.PageNumber == i);

                        annotations.Add(new KeyValuePair<string, int>(string.Format(_destinationPath, $"s{i}"), QrCount));
                    }

                    recyclerviewAdapter = new MyRecyclerviewAdapter(annotations);
                    recyclerviewAdapter.TriggerImageEvent += (vh, pos) =>
                    {
                        // Adapter positions are zero-based and pages one-based, hence the
                        // increment; the adapter's image request queues a thumbnail (true) for
                        // that page.
                        pos++;
                        this.thumbnailGenerator.AddTask(pos, true);
                    };
                    recyclerviewAdapter.OnItemClick += (vh, pos) =>
                    {
                        // Tapping a page opens it for markup. If its full image exists and it is
                        // already the current page, only the view state changes; another page is
                        // loaded through LoadFile. A missing image is queued for rendering and
                        // OnTaskComplete loads it when done.
                        pos++;
                        var imagePath = RegisterDocManager.GetRevisionFileThumbPath(viewModel.FolderPath, currentRevision, pos, false, false, viewModel.IsDisplaySourceRevFile);
                        if (File.Exists(imagePath))
                        {
                            if (pos == currentPageNumber)
                            {
                                ChangeViewState(MARKUP_VIEW);
                            }
                            else
                            {
                                currentPageNumber = pos;
                                LoadFile(imagePath);
                            }
                        }
                        else
                        {
                            this.thumbnailGenerator.AddTask(pos, false);
                            ChangeViewState(GENERATOR_IMAGE);
                        }
                    };
                    recyclerView.SetAdapter(recyclerviewAdapter);
                }

                if (!isFileHasLoaded)
                {
                    // The first load skips the grid when the PDF has one page or a markup page was
                    // restored, going straight to that page image and rendering it first if
                    // absent; the return keeps PDF_VIEWSTATE below from replacing that view.
                    if ((currentPageNumber != INVAILID_PAGE_NUM && this.currentViewState == MARKUP_VIEW) || viewModel.IsSinglePage)
                    {
                        isFileHasLoaded = true;
                        var pos = this.RealPageNumber;
                        var imagePath = string.Format(_destinationPath, pos);

                        if (File.Exists(imagePath))
                            LoadFile(imagePath);
                        else
                        {
                            ChangeViewState(GENERATOR_IMAGE);
                            this.thumbnailGenerator.AddTask(pos, false);
                        }
                        return;
                    }
                }

                isFileHasLoaded = true;
                ChangeViewState(PDF_VIEWSTATE);
            };
        }

        /// <summary>
        /// Runs once, when the main queue first goes idle, and adds the extra title-bar icons: a
        /// filter icon right of the back button, a share icon for markup-capable files and a
        /// document-list icon on the right. It also builds the discard dialog. Returning false
        /// removes an idle handler, and the explicit RemoveIdleHandler does the same.
        /// </summary>
        public bool QueueIdle()
        {
            if (!this.IsFinishing)
            {
                var buttonWidth = Utility.dip2px(this, 18);
                var ivWidth = Utility.dip2px(this, 20);
                var barWidth = Utility.dip2px(this, 28);
                var iv = new ImageView(this);
                Drawable d = Resources.GetDrawable(Resource.Drawable.title_bar_filter_icon);
                iv.SetImageDrawable(d);
                RelativeLayout.LayoutParams rp = new RelativeLayout.LayoutParams(buttonWidth, buttonWidth);
                rp.LeftMargin = Utility.dip2px(this, 8);
                rp.AddRule(LayoutRules.RightOf, BackText.Id);
                rp.AddRule(LayoutRules.CenterVertical);
                BackContentParent.AddView(iv, rp);
                // RelativeLayout rules refer to views by id, so the back container is given an id
                // when it has none, letting the title be placed to its right.
                if (BackContentParent.Id <= 0)
                {
                    BackContentParent.Id = 1002;
                }
                rp = CommonTitle.LayoutParameters as RelativeLayout.LayoutParams;
                rp.AddRule(LayoutRules.RightOf, BackContentParent.Id);
                CommonTitle.LayoutParameters = rp;
                // Right padding of 3.2 bar widths keeps the title text clear of the icons added on
                // the right.
                CommonTitle.SetPadding(0, CommonTitle.PaddingTop, (int)(barWidth * 3.2f), CommonTitle.PaddingBottom);
                iv.Click += (s, e) =>
                {
                    this.ShowFilterMenus();
                };
                this.filterImageView = iv;
                filterImageView.Visibility = (currentViewState == MARKUP_VIEW) ? ViewStates.Visible : ViewStates.Invisible;
                var rpMarkUp = RightImg.LayoutParameters as RelativeLayout.LayoutParams;
                var btnRightMargin = rpMarkUp.RightMargin;
                var parent = RightImg.Parent as ViewGroup;
                var revisionFilePath = viewModel.RevisionFilePath;

                // The share icon only appears for files that support markup.
                if (DrawingCommon.IsSupportMarkup(revisionFilePath))
                {
                    shareImageView = new ImageView(this);
                    shareImageView.SetImageResource(Resource.Drawable.share);
                    RelativeLayout.LayoutParams shareParams = new RelativeLayout.LayoutParams(ivWidth, ivWidth);
                    shareParams.RightMargin = btnRightMargin;
                    shareParams.AddRule(LayoutRules.CenterVertical);
                    shareParams.AddRule(LayoutRules.AlignParentRight);
                    parent.AddView(shareImageView, shareParams);

                    shareImageView.Click += SharePDFAsEmail;
                }

                var documentListIv = new ImageView(this);
                documentListIv.SetImageResource(Resource.Drawable.filter_icon);
                RelativeLayout.LayoutParams docsImageLayoutParams = new RelativeLayout.LayoutParams(buttonWidth, buttonWidth);
                // The document-list icon moves one bar width further left when the share icon is
                // present.
                docsImageLayoutParams.RightMargin = shareImageView != null ? btnRightMargin + barWidth : btnRightMargin;
                docsImageLayoutParams.AddRule(LayoutRules.CenterVertical);
                docsImageLayoutParams.AddRule(LayoutRules.AlignParentRight);
                parent.AddView(documentListIv, docsImageLayoutParams);

                documentListIv.Click += (s, e) =>
                {
                    this.ShowDocumentList();
                };
                documentListIv.Visibility = (currentViewState == MARKUP_VIEW) ? ViewStates.Visible : ViewStates.Invisible;
                this.filterDocsImageView = documentListIv;
                // RightImg moves left by the room the new icons take: with barWidth 56 and ivWidth
                // 40 the margin grows by 56 + (int)(40 * 1.25) = 106 when sharing is shown,
                // otherwise by 56.
                rpMarkUp.RightMargin += (shareImageView != null ? (barWidth + (int)(ivWidth * 1.25f)) : barWidth);
                RightImg.LayoutParameters = rpMarkUp;

                // Run here, after RightImg's layout is final, so a disabled revision's icon is
                // applied to it.
                UpdateMarkupDisableState();

                // OK calls base.OnBackPressed directly, skipping this class's override so the
                // unsaved-drawing check is not repeated.
                discardAlertView = new AlertView("Discard Changes", DISCARD_ATTACHMENT, null,
                                          new string[] { "Ok", "Cancel" }, null, this,
                                          AlertViewStyle.Alert, (s, e) =>
                                          {
                                              if (e == 0) base.OnBackPressed();
                                          }, false);

                var toggleStateIvLp = toggleStateView.LayoutParameters as ViewGroup.MarginLayoutParams;
                // Pushes the toggle button down by the status bar height.
                toggleStateIvLp.TopMargin += statusHeight;
                toggleStateView.LayoutParameters = toggleStateIvLp;
            }
            MainLooper.Queue.RemoveIdleHandler(this);
            return false;
        }

        /// <summary>
        /// For a multi-page PDF in the markup view, back closes any open popup and returns to the
        /// scroll view or the grid, whichever was chosen last, without leaving the activity.
        /// Otherwise, unsaved or edited drawings in the markup view ask for confirmation before
        /// leaving.
        /// </summary>
        public override void OnBackPressed()
        {
            if (viewModel.IsPdf && !viewModel.IsSinglePage && this.currentViewState == MARKUP_VIEW)
            {
                if (filterMenusWindow != null && filterMenusWindow.IsShowing)
                {
                    filterMenusWindow.Dismiss();
                }

                if (popDocumentsWindow != null && popDocumentsWindow.IsShowing)
                {
                    popDocumentsWindow.Dismiss();
                }

                if (inScrollView)
                {
                    ChangeViewState(PDF_SCROLL);
                    // ChangeViewState hides RightImg for PDF_SCROLL, so it is shown again for the
                    // markup toggle.
                    RightImg.Visibility = ViewStates.Visible;
                    return;
                }
                else
                    ChangeViewState(PDF_VIEWSTATE);
            }
            else
            {
                if (currentViewState == MARKUP_VIEW)
                {
                    // discardAlertView exists only after QueueIdle has run.
                    if (this.currentDrawingImageView.HasDrawChild() || this.currentDrawingImageView.GetEditedDrawChild().Any())
                        discardAlertView?.Show();
                    else
                        base.OnBackPressed();
                }
                else
                    base.OnBackPressed();
            }
        }

        /// <summary>
        /// The tool box starts hidden and is shown through SetMarkupMode; its three events copy the
        /// choice into the drawing view.
        /// </summary>
        void InitializeDrawingToolPanel()
        {
            drawingToolBoxView.Visibility = ViewStates.Gone;
            drawingToolBoxView.StrokeWidthValueChange += ToolBoxView_StrokeWidthValueChange;
            drawingToolBoxView.ToolSelected += ToolBoxView_ToolSelected;
            drawingToolBoxView.ColorSelected += ToolBoxView_ColorSelected;
        }

        /// <summary>
        /// Copies the tool box's colour, tool and stroke width into the drawing view.
        /// </summary>
        void LoadCurrentSelectedTool()
        {
            currentDrawingImageView.SelectedColor = drawingToolBoxView.CurrentSelectedColor;
            currentDrawingImageView.SeletedToolType = drawingToolBoxView.CurrentSelectedTool;
            currentDrawingImageView.Thickness = drawingToolBoxView.StrokeWidth;
        }

        void ToolBoxView_ColorSelected(object sender, EventArgs e)
        {
            if (currentDrawingImageView == null)
                return;
            LoadCurrentSelectedTool();
        }

        /// <summary>
        /// Applies the new tool, then saves work tied to the tool being left. A tool change made in
        /// code by UpdatePinAnnonations sets the ManualUpdateSelectedTool tag, so this handler
        /// clears the tag and returns before saving again.
        /// </summary>
        void ToolBoxView_ToolSelected(object sender, EventArgs e)
        {
            if (currentDrawingImageView == null)
                return;

            var oldTool = currentDrawingImageView.SeletedToolType;

            LoadCurrentSelectedTool();
            SetSaveBtnVisibility();

            if (drawingToolBoxView.Tag != null && drawingToolBoxView.Tag.ToString() == "ManualUpdateSelectedTool")
            {
                drawingToolBoxView.Tag = null;
                return;
            }

            if (oldTool != drawingToolBoxView.CurrentSelectedTool)
            {
                // Leaving Move with edited pins saves those edits but keeps the newly chosen tool.
                // Entering Move from a drawing tool other than Pin while this page has unsaved
                // drawings saves them as a layer first.
                if (oldTool == DrawType.Move && currentDrawingImageView.GetEditedDrawChild().Any())
                {
                    UpdatePinAnnonations(false);
                }
                else if (oldTool != DrawType.Move && oldTool != DrawType.Pin && drawingToolBoxView.CurrentSelectedTool == DrawType.Move && currentDrawingImageView.HasDrawChild(true, RealPageNumber))
                {
                    SaveMarkupLayer(true);
                }
            }
        }

        void ToolBoxView_StrokeWidthValueChange(object sender, EventArgs e)
        {
            if (currentDrawingImageView == null)
                return;
            LoadCurrentSelectedTool();
        }

        /// <summary>
        /// Enabled controls clicks and Selected picks the colour from the list set in InitView, so
        /// both are kept equal.
        /// </summary>
        public void SetSaveAndUndoEnabled(bool saveEnable, bool undoEnable)
        {
            undoText.Enabled = undoEnable;
            undoText.Selected = undoEnable;
            saveText.Enabled = saveEnable;
            saveText.Selected = saveEnable;
        }

        /// <summary>
        /// Entering markup on a file the drawing view cannot show needs the current page as an
        /// image. If that image is not on disk it is queued under the GENERATOR_IMAGE spinner; if
        /// it is, it is loaded and LoadImageForMarkupView's callback turns markup on. Only when
        /// already on an image does this flip between Normal and Markup, and a disabled revision
        /// gets an alert instead.
        /// </summary>
        void ToggleMakup(object sender, EventArgs e)
        {
            // In the scroll view the viewer's page becomes the current page before any path is
            // built.
            if (inScrollView)
                currentPageNumber = this.pdfViewer.PageNumber;


            if (currentViewState != MARKUP_VIEW
                && !documentManager.IsFileExtSupported(viewModel.RevisionFilePath)
                && DrawingCommon.IsSupportMarkup(viewModel.RevisionFilePath))
            {
                var localImage = RegisterDocManager.GetRevisionFileThumbPath(viewModel.FolderPath, currentRevision, currentPageNumber, false, false, viewModel.IsDisplaySourceRevFile);

                if (!documentManager.IsFileDownloaded(localImage))
                {
                    _pdfView.Visibility = ViewStates.Invisible;
                    thumbnailGenerator.AddTask(pdfViewer.PageNumber, false);
                    this.ChangeViewState(GENERATOR_IMAGE);
                    return;
                }
                else
                {
                    if (currentViewState != MARKUP_VIEW)
                    {
                        LoadFile(localImage);
                        return;
                    }
                }
            }

            if (disableMarkup)
            {
                var alertView = new AlertView("Annotation Disabled", "You cannot annotate this revision", null, new[] { "Ok" }, null, this, AlertViewStyle.Alert, null, false);
                alertView.Show();
                return;
            }

            switch (this.AttachmentDisplayMode)
            {
                case AttachmentDisplayMode.Normal:
                    {
                        this.AttachmentDisplayMode = AttachmentDisplayMode.Markup;
                        this.SetMarkupMode(true);
                        break;
                    }
                case AttachmentDisplayMode.Markup:
                    {
                        this.AttachmentDisplayMode = AttachmentDisplayMode.Normal;
                        this.SetMarkupMode(false);
                        break;
                    }
            }
        }

        void SetMarkupMode(bool isTurnOn)
        {
            drawingToolBoxView.SetHidden(!isTurnOn);
            if (this.currentDrawingImageView != null)
                this.currentDrawingImageView.IsEditMode = isTurnOn;
        }

        /// <summary>
        /// Revoke removes the last drawing step; the buttons are then recomputed from what is left.
        /// </summary>
        void BarBtnUndo_Clicked(object sender, EventArgs e)
        {
            if (undoText.Enabled)
            {
                currentDrawingImageView.Revoke();
                SetSaveBtnVisibility();
                UpdateUIByDrawingEnd();
            }
        }

        /// <summary>
        /// Pin moves or edits go through UpdatePinAnnonations, which also takes new drawings on
        /// this page; otherwise only the new drawings are saved as a layer.
        /// </summary>
        void BarBtnSave_Clicked(object sender, EventArgs e)
        {
            if (saveText.Enabled)
            {
                if (drawingToolBoxView.CurrentSelectedTool == DrawType.Move || currentDrawingImageView.GetEditedDrawChild().Any())
                {
                    UpdatePinAnnonations();
                }
                else
                {
                    SaveMarkupLayer();
                }

                UpdateUIByDrawingEnd();
            }
        }

        /// <summary>
        /// Saves new non-pin drawings on the current page as layer annotations, then marks them
        /// saved so later saves skip them, and redraws the revision's annotations with temporary
        /// objects removed.
        /// </summary>
        void SaveMarkupLayer(bool showSaving = true)
        {
            if (showSaving)
            {
                ShowFullScreenDialog("Saving Layers");
            }
            var markupLayers = currentDrawingImageView.GetDrawObjects().Where(x => x.IsNew && x.DrawType != DrawType.Pin && x.PageNumber == RealPageNumber).ToList();
            var bitmap = ((BitmapDrawable)currentDrawingImageView.Drawable).Bitmap;

            // The bitmap size is divided by the view model's ratios before it goes to the
            // presenter, e.g. a 2000x1000 bitmap with both ratios 2 gives 1000x500.
            var bitmapWidth = bitmap.Width / viewModel.RatioX;
            var bitmapHeight = bitmap.Height / viewModel.RatioY;
            presenter.SaveLayerAnnotations(markupLayers, bitmapWidth, bitmapHeight);
            currentDrawingImageView.GetDrawObjects().Where(x => x.IsNew && x.DrawType != DrawType.Pin && x.PageNumber == RealPageNumber).ForEach(x => x.IsNew = false);
            RefreshAnnotation(currentRevision.Annotations, false, true);
            SetSaveAndUndoEnabled(false, false);
            // Offline, the dialog is dismissed after a 500 ms pause on a pool thread, marshalled
            // back to the UI thread; online it is left for UpdateUIAfterSyncTaskCompleted to hide.
            if (!SyncConnectionManager.NetworkConnected)
            {
                System.Threading.ThreadPool.QueueUserWorkItem((o =>
                {
                    System.Threading.Thread.Sleep(500);
                    RunOnUiThread(() =>
                    {
                        HideFullScreenDialog();
                    });
                }));
            }
        }

        #region Pin
        /// <summary>
        /// With pins enabled and the Pin tool active, a pin that has no document yet opens the
        /// form-type picker, whose choice creates or links the document for it; other drawings
        /// refresh the buttons.
        /// </summary>
        void CurrentDrawingImageView_DrawingEnd(object sender, EventArgs e)
        {

            if (viewModel.EnablePin && currentDrawingImageView.SeletedToolType == DrawType.Pin)
            {
                if (currentDrawingImageView.GetDrawObjects().Any(x => x.DrawType == DrawType.Pin && x.DocumentId <= 0))
                {
                    currentDrawingImageView.Revoke(true);
                    ShowFormTypePicker();
                }
                else if (currentDrawingImageView.GetDrawObjects().Any(x => x.DrawType != DrawType.Pin))
                {
                    UpdateUIByDrawingEnd();
                }
            }
            else
            {
                SetSaveBtnVisibility();
                UpdateUIByDrawingEnd();
            }
        }

        void SetSaveBtnVisibility()
        {
        }

        /// <summary>
        /// Save and undo are enabled together when this page has new drawings or, with pins
        /// enabled, when saved objects have been edited.
        /// </summary>
        void UpdateUIByDrawingEnd()
        {
            var hasChange = viewModel.EnablePin ? currentDrawingImageView.GetEditedDrawChild().Any() || currentDrawingImageView.HasDrawChild(true, RealPageNumber) : currentDrawingImageView.HasDrawChild(true, RealPageNumber);
            var hasDrawing = hasChange;
            SetSaveAndUndoEnabled(hasChange, hasDrawing);
        }
        #endregion

        /// <summary>
        /// Flips fullScreen; in Markup mode the tool box hides while full screen is on. The toggle
        /// button calls this to leave full screen before it switches views.
        /// </summary>
        void ViewSingleTap(object sender, EventArgs e)
        {
            fullScreen = !fullScreen;
            if (this.AttachmentDisplayMode == AttachmentDisplayMode.Markup)
            {
                drawingToolBoxView.SetHidden(fullScreen);
            }
        }

        //pdf sharing felatures
        void SharePDFAsEmail(object sender, EventArgs e)
        {
            presenter.SharePDFAsEmail(this, CommonTitle.Text);
        }

        /// <summary>
        /// Chooses the view for a path: images the drawing view supports go to the markup view,
        /// PDFs are streamed into the viewer and every other type gets the OTHER_FILE icon. A path
        /// that is not downloaded does nothing, and ListenDownloadTask calls back once the download
        /// finishes. Being async void, callers do not wait for the PDF to open.
        /// </summary>
        public async void LoadFile(string filePath = null)
        {
            if (this.IsDestroyed || this.IsFinishing)
                return;
            presenter.CheckPinEanble();
            if (string.IsNullOrEmpty(filePath))
            {
                filePath = viewModel.RevisionFilePath;
            }

            if (documentManager.IsFileDownloaded(filePath))
            {
                if (documentManager.IsFileExtSupported(filePath))
                {
                    viewModel.CanPreview = true;

                    var param = currentDrawingImageView.LayoutParameters;
                    // isMeasured is true when the layout params hold fixed sizes rather than
                    // MatchParent; in that case the image load is posted 30 ms later.
                    bool isMeasured = param.Height != ViewGroup.LayoutParams.MatchParent && param.Width != ViewGroup.LayoutParams.MatchParent;
                    ChangeViewState(MARKUP_VIEW);
                    loadingView.Visibility = ViewStates.Visible;

                    //! main view must be measured before show image
                    if (isMeasured)
                        currentDrawingImageView.PostDelayed(() => { LoadImageForMarkupView(filePath); }, 30);
                    else
                        LoadImageForMarkupView(filePath);
                }
                else
                {
                    var isPdf = documentManager.IsPdfFile(filePath);
                    bool isSupportMarkup = DrawingCommon.IsSupportMarkup(filePath);
                    // Plain files not opened from a plan turn RightImg into a share button; both
                    // handlers are removed before one is added back so repeated loads do not stack
                    // subscriptions.
                    if (!viewModel.IsFromRevisionPlan && !viewModel.IsPdf && !isSupportMarkup)
                    {
                        RightImg.SetImageResource(Resource.Drawable.share);
                        RightImg.Click -= ToggleMakup;
                        RightImg.Click -= SharePDFAsEmail;
                        RightImg.Click += SharePDFAsEmail;
                    }

                    if (viewModel.IsPdf)
                    {
                        loadingView.Visibility = ViewStates.Visible;
                        // The PDF path ends in DocumentLoaded, which sets isFileHasLoaded, hence
                        // the early return here.
                        fileStream = await TryReadStream(filePath);
                        pdfViewer.LoadDocument(fileStream);
                        if(viewModel.IsSinglePage)
                        {
                            ChangeViewState(MARKUP_VIEW);
                        }
                        return;
                    }
                    else
                    {
                        viewModel.CanPreview = false;
                        ChangeViewState(OTHER_FILE);
                    }
                }

                isFileHasLoaded = true;
            }
        }

        /// <summary>
        /// Disposes the old drawable, then loads the image. The loader's callback waits 300 ms,
        /// switches markup on when allowed (never for GIFs) and draws the revision's annotations on
        /// top. The lines after the call run at once and set the tool, page and button states.
        /// </summary>
        private void LoadImageForMarkupView(string filePath)
        {
            if (currentDrawingImageView.Drawable != null)
                currentDrawingImageView.Drawable.Dispose();

            ImageManagerFactory.GetManager().LoadImage(this, currentDrawingImageView, filePath, false, true, true, () =>
            {
                currentDrawingImageView.PostDelayed(() =>
                {
                    if (viewModel.IsGif)
                        return;
                    if (AttachmentDisplayMode == AttachmentDisplayMode.Normal && RightImg.Visibility == ViewStates.Visible && disableMarkup == false)
                    {
                        ToggleMakup(null, null);
                    }
                    if (currentRevision.Annotations != null)
                        this.RefreshAnnotation(currentRevision.Annotations);
                }, 300);
                loadingView.Visibility = ViewStates.Gone;
            }, new[] { "default" });

            LoadCurrentSelectedTool();
            currentDrawingImageView.CurrentPageNumber = RealPageNumber;
            UpdateUIByDrawingEnd();
        }

        /// <summary>
        /// Opens the file for reading on a pool thread, retrying up to five times one second apart
        /// while opening throws IOException. After five failures (about five seconds) it returns
        /// null; other exceptions are not caught.
        /// </summary>
        async Task<FileStream> TryReadStream(string path)
        {
            return await Task.Run(() =>
            {
                for (int i = 0; i < 5; i++)
                {
                    try
                    {
                        return File.OpenRead(path);
                    }
                    catch (IOException)
                    {
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                return null;
            });
        }

        /// <summary>
        /// ResetViewState hides every state-specific view and turns edit mode off first, so each
        /// branch only shows what its state needs. Pin availability is pushed to the tool box on
        /// every change.
        /// </summary>
        internal void ChangeViewState(int viewState)
        {
            ResetViewState();
            containerView.SetBackgroundColor(Color.Black);
            drawingToolBoxView?.EnablePinAnnotation(viewModel.EnablePin);
            this.currentViewState = viewState;
            if (currentViewState == MARKUP_VIEW)
            {
                toggleStateView.Visibility = ViewStates.Gone;
                _pdfView.Visibility = ViewStates.Gone;
                this.currentDrawingImageView.Zoomable = true;

                // is gif 
                if (viewModel.IsGif)
                {
                    // GIFs are shown without markup: the toggle, both filter icons, the bottom bar
                    // and the tool box stay hidden.
                    this.RightImg.Visibility = ViewStates.Gone;
                    this.currentDrawingImageView.Visibility = ViewStates.Visible;

                    if (filterDocsImageView != null)
                        this.filterDocsImageView.Visibility = ViewStates.Invisible;

                    if (filterImageView != null)
                        this.filterImageView.Visibility = ViewStates.Invisible;
                    this.bottomMenu.Visibility = ViewStates.Gone;
                    this.drawingToolBoxView.Visibility = ViewStates.Gone;
                }
                else
                {
                    this.RightImg.Visibility = ViewStates.Visible;
                    this.currentDrawingImageView.Visibility = ViewStates.Visible;

                    if (filterDocsImageView != null)
                        this.filterDocsImageView.Visibility = ViewStates.Visible;
                    if (filterImageView != null)
                        this.filterImageView.Visibility = ViewStates.Visible;
                    // ResetViewState turned edit mode off, so it is restored here when Markup mode
                    // is still chosen and allowed.
                    if (AttachmentDisplayMode == AttachmentDisplayMode.Markup && RightImg.Visibility == ViewStates.Visible && disableMarkup == false)
                    {
                        SetMarkupMode(true);
                    }
                    this.bottomMenu.Visibility = ViewStates.Visible;
                }
            }
            else if (currentViewState == PDF_VIEWSTATE)
            {
                toggleStateView.Visibility = ViewStates.Visible;
                recyclerView.Visibility = ViewStates.Visible;
                currentDrawingImageView.Visibility = ViewStates.Gone;
                RightImg.Visibility = ViewStates.Gone;
                _pdfView.Visibility = ViewStates.Gone;
                containerView.SetBackgroundColor(Color.Transparent);
            }
            else if (currentViewState == PDF_SCROLL)
            {
                toggleStateView.Visibility = ViewStates.Visible;
                recyclerView.Visibility = ViewStates.Gone;
                currentDrawingImageView.Visibility = ViewStates.Gone;
                RightImg.Visibility = ViewStates.Gone;
                _pdfView.Visibility = ViewStates.Visible;
                containerView.SetBackgroundColor(Color.Transparent);
                pdfViewer.GoToPage(currentPageNumber);
            }
            else if (currentViewState == OTHER_FILE)
            {
                _pdfView.Visibility = ViewStates.Gone;
                toggleStateView.Visibility = ViewStates.Gone;
                RightImg.Visibility = ViewStates.Visible;

                // GetFileTypeImagePath returns a string; when it parses as a number it is used as
                // an icon resource id.
                if (int.TryParse(RegisterDocManager.GetFileTypeImagePath(viewModel.RevisionFilePath), out int res))
                {
                    this.currentDrawingImageView.SetImageResource(res);
                }
                
                this.currentDrawingImageView.Visibility = ViewStates.Visible;
                this.openFileTextView.Visibility = ViewStates.Visible;
                this.notopentTextView.Visibility = ViewStates.Visible;
                // Shrinks the drawing view to a centred 100dp box so it serves as the file-type
                // icon.
                var fl = this.currentDrawingImageView.LayoutParameters as FrameLayout.LayoutParams;
                fl.Height = Utility.dip2px(this, 100);
                fl.Width = Utility.dip2px(this, 100);
                fl.Gravity = GravityFlags.Center;
                this.currentDrawingImageView.LayoutParameters = fl;
            }
            else if (currentViewState == GENERATOR_IMAGE)
            {
                // Only the spinner shows; the ThumbnailGenerator callback loads the page once it
                // is rendered.
                loadingView.Visibility = ViewStates.Visible;
            }
        }

        public void UpdateMarkupDisableState()
        {
            // Since && binds tighter than ||, markup is disabled when the revision has an empty
            // annotation list and is neither Issued nor IssuedNoComment, or the folder forbids
            // uploads, or the revision permission is not Markup. A null annotation list can only
            // disable markup through the last two conditions.
            disableMarkup = currentRevision.Annotations != null && (currentRevision.Type != RevisionType.Issued && currentRevision.Type != RevisionType.IssuedNoComment) && !currentRevision.Annotations.Any() || (!isFolderCanUpload || currentRevision.RevPermission != RevPremission.Markup);
            this.RunOnUiThread(() =>
            {
                if (RightImg != null)
                {
                    if (disableMarkup)
                    {
                        Drawable markupDraw = Common.TintDrawable(Resources.GetDrawable(Resource.Drawable.ic_notepad_disable, null), Resources.GetColor(Resource.Color.common_light_blue, null));
                        RightImg.SetImageDrawable(markupDraw);
                        SetMarkupMode(false);
                    }
                }
            });
        }

        /// <summary>
        /// Hides all state-specific views and turns edit mode off; leaves currentViewState at
        /// VIEW_STATE_NONE for the caller to set.
        /// </summary>
        private void ResetViewState()
        {
            currentDrawingImageView.Visibility = ViewStates.Gone;
            openFileTextView.Visibility = ViewStates.Gone;
            notopentTextView.Visibility = ViewStates.Gone;
            recyclerView.Visibility = ViewStates.Gone;
            loadingView.Visibility = ViewStates.Gone;
            bottomMenu.Visibility = ViewStates.Gone;
            if (filterDocsImageView != null)
                this.filterDocsImageView.Visibility = ViewStates.Invisible;
            if (filterImageView != null)
                this.filterImageView.Visibility = ViewStates.Invisible;
            SetMarkupMode(false);

            this.currentViewState = VIEW_STATE_NONE;
        }

        #region Sync
        /// <summary>
        /// Progress callback for the file download. When it finishes, the presenter re-reads the
        /// file path and the result flag for the caller is set. A negative e.ID selects the
        /// rendered image of the current page; otherwise the empty path makes LoadFile fall back to
        /// viewModel.RevisionFilePath.
        /// </summary>
        public void ListenDownloadTask(FileDownloadInfo e)
        {
            UpdateDownloadProgressBar(e.Precnet, e.IsFinshed);

            if (e.IsFinshed)
            {
                presenter?.InitRevisionFilePath();
                hasRevisionFileSyncUpdated = true;
                var filePath = e.ID < 0 ? LORDAVIO.Client.Android.UIManagers.RegisterDocManager.GetRevisionFileThumbPath(viewModel.FolderPath, currentRevision, this.RealPageNumber, false, false, viewModel.IsDisplaySourceRevFile) : string.Empty;

                // Checked after the presenter and flag updates but before touching any view.
                if (this.IsDestroyed)
                    return;
                RunOnUiThread(() => { LoadFile(filePath); });
            }
        }

        public IList<CxAnnotation> FilterAnnotationByDocumentStatus(bool isRefreshAnnotations = true)
        {
            // The presenter receives the selected filter ids, whether any upload is pending and
            // the newest created document id.
            return presenter?.FilterAnnotationByDocumentStatus(filterMenusSelectedIndex, this.UploadDocumentIds.Any(),
                                                         _recentCreateDocId, isRefreshAnnotations);
        }

        /// <summary>
        /// A new document needs a form-type setting id or nothing opens; it carries the defect
        /// attachment path and uses CREATE_DEFECT_REQ. An existing document is opened by id with
        /// VIEW_DEFECT_REQ, and OnActivityResult handles both.
        /// </summary>
        public void OpenDocument(CxDocument doc, bool isNew = false, int prjDocSettingId = 0)
        {
            if (isNew && prjDocSettingId == 0)
                return;

            var bundle = new Bundle();
            if (isNew)
            {
                bundle.PutString(DEF_ATT_PATH_KEY, viewModel.DefectAttachmentPath);
            }
            bundle.PutBoolean("isFromRevisionPlan", viewModel.IsFromRevisionPlan);
            DocumentDetailActivity.StartActivity(this, isNew ? 0 : doc.Id, isNew ? prjDocSettingId : doc.PrjDocSettingId, null, isNew ? CREATE_DEFECT_REQ : VIEW_DEFECT_REQ, bundle);
        }

        /// <summary>
        /// Labels the newest pin without a document with its form-type code, renders the pin, saves
        /// other new drawings as a layer, and asks the presenter to create (isNew) or link
        /// (existing doc) the document at that pin. With no setting passed, it is looked up in
        /// prjDocSettings by the document's setting id; ShowFormTypePicker loads that list.
        /// </summary>
        private void CreateDefect(PrjDocSetting prjDocSetting, CxDocument doc = null, bool isNew = true)
        {
            var drawObject = currentDrawingImageView.GetDrawObjects().LastOrDefault(x => x.DrawType == DrawType.Pin && x.DocumentId <= 0);
            if (prjDocSetting == null)
                prjDocSetting = prjDocSettings.FirstOrDefault(x => x.Id == doc.PrjDocSettingId);

            var code = prjDocSetting.DocumentSetting.Code;
            // Codes longer than three characters are cut and given an ellipsis, e.g. "DEFECT"
            // becomes "DEF...".
            drawObject.Tag = code.Length > 3 ? $"{code.Substring(0, 3)}..." : code;
            // The 18sp label size is divided by BaseScale so the text keeps its on-screen size at
            // the current zoom.
            LORDAVIO.Client.Android.Manager.CxAnnonationHelper.GetPinTextSize(drawObject, Utility.sp2px(Application, 18f / currentDrawingImageView.BaseScale));
            var bitmap = currentDrawingImageView.GetPinDrawable(drawObject, true);
            SaveMarkupLayer();
            presenter.CreateDocument(bitmap, drawObject, this.RealPageNumber, prjDocSetting.Id, doc, isNew);
        }

        /// <summary>
        /// Rebuilds the drawing view's objects from annotations; with toggleOnly the conversion
        /// still runs but its result is not applied. Annotations of documents in a bad-closed
        /// status are dropped unless the document is the one just created.
        /// </summary>
        public void RefreshAnnotation(IList<CxAnnotation> annotations, bool toggleOnly = false, bool removeTemp = false)
        {
            if (this.IsDestroyed || viewModel.IsGif)
                return;
            if (currentDrawingImageView != null && currentDrawingImageView.Visibility == ViewStates.Visible && currentDrawingImageView.Drawable != null)
            {
                var bitmap = ((BitmapDrawable)currentDrawingImageView.Drawable).Bitmap;
                var curDrawObjects = currentDrawingImageView.GetDrawObjects().ToList();
                var ratio = currentDrawingImageView.BaseScale;
                // Divided by BaseScale to express the stroke in image units rather than screen
                // units.
                var strokeWidth = currentDrawingImageView.Thickness / currentDrawingImageView.BaseScale;
                annotations = annotations.Where(x => x.Document == null
                || (x.Document != null && (x.DocumentId == _recentCreateDocId || !x.Document.PrjDocSettingDocStatus.DocumentStatus.IsBadClose))).ToList();
                var drawObjects = presenter?.ConvertToDrawObjects(annotations, curDrawObjects, bitmap, ratio, strokeWidth, filterMenusSelectedIndex, RealPageNumber, toggleOnly, removeTemp);
                if (!toggleOnly)
                {
                    // The newest unsaved pin without a document is carried over, so a pin still
                    // waiting for its form type is not lost.
                    var newDrawObj = curDrawObjects.LastOrDefault(x =>
                        x.IsNew && x.DrawType == DrawType.Pin && x.DocumentId <= 0);
                    if (newDrawObj != null)
                        drawObjects.Add(newDrawObj);
                    currentDrawingImageView.SetDrawObjects(drawObjects);
                }

                currentDrawingImageView.Revoke(true);
            }
        }

        /// <summary>
        /// Remove then Add replaces an existing entry, since Dictionary.Add throws on a duplicate
        /// key. The lock is shared with IsUploadingDocument and the sync callback.
        /// </summary>
        public void AddUploadDocumentId(long docId, long oriDocId)
        {
            lock (_lockObject)
            {
                UploadDocumentIds.Remove(docId);
                UploadDocumentIds.Add(docId, oriDocId);
                _recentCreateDocId = docId;
            }
        }

        /// <summary>
        /// Each entry overwrites the last, so only the last original id stays in
        /// _recentCreateDocId.
        /// </summary>
        private void HandleUploadDocument(object sender, ParameterEventArgs<Dictionary<long, long>> e)
        {
            var docIds = e.Parameter1;
            foreach (var docId in docIds)
            {
                _recentCreateDocId = docId.Value;
            }
        }

        /// <summary>
        /// Adds the new pin's annotation to the revision and raises that page's pin count in the
        /// grid.
        /// </summary>
        public void AddPinAnnotation(CxAnnotation annotation)
        {
            if (annotation != null && currentRevision != null && currentRevision.Annotations != null)
            {
                currentRevision.Annotations.Add(annotation);
                if (recyclerviewAdapter != null)
                    recyclerviewAdapter.AddPin(annotation.PageNumber);
            }
        }

        /// <summary>
        /// Static, so the lock is shared by every instance of this activity.
        /// </summary>
        private static object _lockObject = new object();
        /// <summary>
        /// Offline it always reports false, so documents waiting to upload can still be opened.
        /// Online, a document counts as uploading when its id matches either an uploaded id or an
        /// original id.
        /// </summary>
        public bool IsUploadingDocument(long docId)
        {
            if (!SyncConnectionManager.NetworkConnected)
                return false;
            lock (_lockObject)
            {
                foreach (var doc in UploadDocumentIds)
                {
                    if (doc.Key == docId || doc.Value == docId)
                        return true;
                }
                return false;
            }
        }
        #endregion

        /// <summary>
        /// After creating a document, this page's new drawings go to the presenter with the result;
        /// a null result removes the unsaved pin through Revoke(false, true). After viewing, an
        /// updated document is tracked as uploading, the list refreshes and hasDocumentUpdated is
        /// reported to the caller.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Back from DocumentDetailActivity 
            if (requestCode == CREATE_DEFECT_REQ)
            {
                var normalMarkups = currentDrawingImageView.GetDrawObjects().Where(x => x.IsNew && x.DrawType != DrawType.Pin && x.PageNumber == RealPageNumber).ToList();

                presenter?.ProcessAfterCreatDefect(data, normalMarkups);

                if (data == null) currentDrawingImageView.Revoke(false, true);

                UpdateUIByDrawingEnd();
            }
            else if (requestCode == VIEW_DEFECT_REQ)
            {
                if (data != null)
                {
                    var isUpadte = data.GetBooleanExtra("UpdateDefect", false);
                    if (isUpadte)
                    {
                        var docId = data.GetLongExtra("DocId", 0);
                        var oripDocId = data.GetLongExtra("OriginalDocId", 0);

                        AddUploadDocumentId(docId, oripDocId);

                        if (documentListAdapter != null)
                            documentListAdapter.NotifyDataSetChanged();
                        MyApplication.Current.Document = null;
                        hasDocumentUpdated = true;
                    }
                }
            }
        }

        #region FilterMenus

        /// <summary>
        /// Builds the popup once: a grey mask that dismisses it and a centred list 65% (tablet) or
        /// 85% of the screen wide, sized to the screen below the title bar. Later calls toggle it
        /// and refresh the form-type rows from the revision's annotations before each show.
        /// </summary>
        private void ShowFilterMenus()
        {
            if (filterMenusWindow == null)
            {
                RelativeLayout rl = new RelativeLayout(this);
                var maskView = new View(this);
                maskView.SetBackgroundColor(Color.Gray);
                maskView.Alpha = 0.8f;

                maskView.Click += (s, e) =>
                {
                    filterMenusWindow.Dismiss();
                };

                rl.AddView(maskView, -1, -1);

                LinearLayout contentView = new LinearLayout(this);
                var listView = new ListView(this);
                listView.SetSelector(Resource.Drawable.btn_bg_touch_color);
                FilterMenuAdapter adapter = new FilterMenuAdapter(this);
                listView.Adapter = adapter;
                // Tapping toggles the row's id in filterMenusSelectedIndex, redraws the list and
                // refilters an open document list for this page. Header rows are disabled, so they
                // never reach this handler.
                listView.ItemClick += (s, e) =>
                {
                    var id = (int)adapter.GetItemId(e.Position);
                    if (!filterMenusSelectedIndex.Contains(id))
                        filterMenusSelectedIndex.Add(id);
                    else
                        filterMenusSelectedIndex.Remove(id);

                    adapter.NotifyDataSetChanged();
                    var availableAnnotations = FilterAnnotationByDocumentStatus();
                    if (this.popDocumentsWindow != null && this.documentListAdapter != null)
                    {
                        this.documentListAdapter.UpdateDataSource(availableAnnotations.Where(x => x.Document != null && x.PageNumber == RealPageNumber).Select(x => x.Document).ToList(), RealPageNumber);
                    }
                };
                contentView.SetBackgroundResource(Resource.Drawable.shape_filter);
                var lp = new LinearLayout.LayoutParams(-1, -1);
                listView.LayoutParameters = lp;
                contentView.AddView(listView);

                var screenHeight = Resources.DisplayMetrics.HeightPixels;
                var statusHeight = LORDAVIO.Client.Android.UIHelper.Utility.GetStatusBarHeight(this);
                var screenWidth = LORDAVIO.Client.Android.UIHelper.Utility.IsTablet(this) ? (int)(Resources.DisplayMetrics.WidthPixels * 0.65) : (int)(Resources.DisplayMetrics.WidthPixels * 0.85);
                var lpContentView = new RelativeLayout.LayoutParams(screenWidth, -2);
                lpContentView.AddRule(LayoutRules.CenterInParent);
                contentView.LayoutParameters = lpContentView;
                rl.AddView(contentView);
                // Form-type rows are the distinct settings of documents linked to the revision's
                // annotations.
                var lvData = currentRevision.Annotations.Where(x => x.Document != null).Select(x => x.Document.PrjDocSetting).Distinct();
                adapter.UpdateDataSource(lvData);
                // The adapter is kept on the root view so the show branch can refresh it.
                rl.Tag = adapter;
                filterMenusWindow = new PopupWindow(rl, Resources.DisplayMetrics.WidthPixels, (screenHeight - statusHeight - this.titleBar.Height));
                filterMenusWindow.AnimationStyle = Android.Resource.Style.AnimationDropdownMenu;
            }

            if (filterMenusWindow.IsShowing)
            {
                filterMenusWindow.Dismiss();
            }
            else
            {
                var adapter = filterMenusWindow.ContentView.Tag as FilterMenuAdapter;
                var lvData = currentRevision.Annotations.Where(x => x.Document != null).Select(x => x.Document.PrjDocSetting).Distinct();
                if (adapter != null)
                {
                    adapter.UpdateDataSource(lvData);
                }
                filterMenusWindow.ShowAsDropDown(titleBar);
            }
        }

        /// <summary>
        /// Fixed rows come first, then form types: 0 "Status" header, 1-4 All, Open, Late, Closed,
        /// 5 "Layers" header, 6 All, 7 Annotations, 8 QRCode when any QR-code annotation exists,
        /// then one row per form type sorted by title.
        /// </summary>
        class FilterMenuAdapter : BaseAdapter
        {
            private PublicationSpaceRevisionFileActivity context;
            List<PrjDocSetting> prjDocSettings = new List<PrjDocSetting>();

            public bool hasQRCode;

            public FilterMenuAdapter(PublicationSpaceRevisionFileActivity context)
            {
                this.context = context;
                var cxAnnotations = context.currentRevision.Annotations;
                // Decided once, from the annotations present when the adapter is created.
                hasQRCode = (cxAnnotations.Any(x => x.Type == AnnotationType.QRCode)) ? true : false;
            }

            public override int Count
            {
                get
                {
                    if (!hasQRCode)
                    {
                        return 8 + prjDocSettings.Count;
                    }
                    else
                    {
                        return 9 + prjDocSettings.Count;
                    }
                }
            }

            public override Java.Lang.Object GetItem(int position)
            {
                return position;
            }

            public override long GetItemId(int position)
            {
                if (hasQRCode)
                {
                    // Maps rows to filter ids: rows 1-4 give -1 to -4, row 6 gives -5, row 7 gives
                    // -6 and, with QR codes, row 8 gives -7. Header rows 0 and 5 give 0 and -5 but
                    // are disabled. Form-type rows give their setting id, e.g. without QR codes
                    // row 9 is prjDocSettings[1].
                    return position <= 8 ? (position == 8 ? -7 : (position == 7 ? -6 : (position == 6 ? -5 : -position))) : prjDocSettings[position - 9].Id;
                }
                else
                {
                    return position <= 7 ? (position == 7 ? -6 : (position == 6 ? -5 : -position)) : prjDocSettings[position - 8].Id;
                }
            }
            
            public override bool IsEnabled(int position)
            {
                return position != 0 && position != 5;
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.layout_filtermenus_item, parent, false);
                TextView name = itemView.FindViewById<TextView>(Resource.Id.title);
                ImageView seletedIv = itemView.FindViewById<ImageView>(Resource.Id.menu_select);
                View bottomLine = itemView.FindViewById(Resource.Id.line);
                if (position == 0 || position == 5)
                {
                    bottomLine.Visibility = ViewStates.Invisible;
                    seletedIv.Visibility = ViewStates.Invisible;
                    itemView.Background = new ColorDrawable(Color.ParseColor("#666666"));
                    name.SetTextColor(Color.White);
                    name.Text = (position == 0) ? "Status" : "Layers";
                }
                else
                {
                    name.SetTextColor(Color.Black);
                    itemView.Background = new ColorDrawable(Color.White);
                    if (position < 5)
                    {
                        var nameStr = "All";
                        // Rows 1-4 are shifted to 0-3 to match the switch; only the first of them
                        // hides its bottom line.
                        position--;
                        seletedIv.SetImageResource(Resource.Drawable.tick);
                        switch (position)
                        {
                            case 0:
                                nameStr = "All";
                                seletedIv.Visibility = context.filterMenusSelectedIndex.Contains(-1) ? ViewStates.Visible : ViewStates.Invisible;
                                break;
                            case 1:
                                nameStr = "Open";
                                seletedIv.Visibility = context.filterMenusSelectedIndex.Contains(-2) ? ViewStates.Visible : ViewStates.Invisible;
                                break;
                            case 2:
                                nameStr = "Late";
                                seletedIv.Visibility = context.filterMenusSelectedIndex.Contains(-3) ? ViewStates.Visible : ViewStates.Invisible;
                                break;
                            case 3:
                                nameStr = "Closed";
                                seletedIv.Visibility = context.filterMenusSelectedIndex.Contains(-4) ? ViewStates.Visible : ViewStates.Invisible;
                                break;
                        }
                        name.Text = nameStr;
                        bottomLine.Visibility = position == 0 ? ViewStates.Invisible : ViewStates.Visible;
                    }
                    else
                    {
                        seletedIv.SetImageResource(Resource.Drawable.tick);
                        if (position == 6 || position == 7 || (position == 8 && hasQRCode))
                        {
                            if (position == 6)
                            {
                                name.Text = "All";
                                seletedIv.Visibility = context.filterMenusSelectedIndex.Contains(-5) ? ViewStates.Visible : ViewStates.Invisible;
                            }
                            else if (position == 7)
                            {
                                name.Text = "Annotations";
                                seletedIv.Visibility = context.filterMenusSelectedIndex.Contains(-6) ? ViewStates.Visible : ViewStates.Invisible;
                            }
                            else if (position == 8)
                            {
                                name.Text = "QRCode";
                                seletedIv.Visibility = context.filterMenusSelectedIndex.Contains(-7) ? ViewStates.Visible : ViewStates.Invisible;
                            }
                        }
                        else
                        {
                            // Form-type rows start right after the fixed rows, at 8 or 9.
                            var prjDocSetting = prjDocSettings[position - (hasQRCode ? 9 : 8)];
                            name.Text = prjDocSetting.DocumentSetting.Title;
                            seletedIv.Visibility = context.filterMenusSelectedIndex.Contains(prjDocSetting.Id) ? ViewStates.Visible : ViewStates.Invisible;
                        }
                    }
                }
                return itemView;
            }

            public void UpdateDataSource(IEnumerable<PrjDocSetting> prjDocSettings)
            {
                this.prjDocSettings.Clear();
                this.prjDocSettings.AddRange(prjDocSettings.OrderBy(x => x.DocumentSetting.Title));
                this.NotifyDataSetChanged();
            }
        }

        #endregion

        #region Document List
        /// <summary>
        /// Builds the popup once and then toggles it. The list shows the documents of filtered
        /// annotations on the current page, and a tap opens a document unless it is still
        /// uploading.
        /// </summary>
        private void ShowDocumentList()
        {
            if (popDocumentsWindow == null)
            {
                var rl = new FrameLayout(this);
                var maskView = new View(this);
                maskView.SetBackgroundColor(Color.Gray);
                maskView.Alpha = 0.8f;

                maskView.Click += (s, e) =>
                {
                    popDocumentsWindow.Dismiss();
                };

                rl.AddView(maskView, -1, -1);

                var view = LayoutInflater.Inflate(Resource.Layout.dialog_list_documents, null);

                noResultView = view.FindViewById<TextView>(Resource.Id.no_result);
                closeView = view.FindViewById<TextView>(global::Android.Resource.Id.CloseButton);
                downloadView = view.FindViewById<TextView>(Resource.Id.download);
                displayListView = view.FindViewById<ListView>(global::Android.Resource.Id.List);
                noResultView.Visibility = ViewStates.Gone;
                downloadView.Visibility = ViewStates.Gone;
                var dlp = downloadView.LayoutParameters as LinearLayout.LayoutParams;
                dlp.LeftMargin = 0;
                dlp = closeView.LayoutParameters as LinearLayout.LayoutParams;
                dlp.RightMargin = 0;
                closeView.Click += (s, e) =>
                {
                    popDocumentsWindow.Dismiss();
                };
                StateListDrawable selector = new StateListDrawable();
                selector.AddState(new int[] { global::Android.Resource.Attribute.StatePressed }, new ColorDrawable(Resources.GetColor(Resource.Color.common_gray, null)));
                selector.AddState(new int[] { }, new ColorDrawable(Resources.GetColor(Resource.Color.common_view_bg_color, null)));
                closeView.Background = selector;
                noResultView.Text = "No Documents";
                displayListView.DividerHeight = 0;
                displayListView.SetSelector(Resource.Drawable.btn_bg_touch_color);
                List<CxDocument> docuemnts = new List<CxDocument>();

                //Basic condition is allow null,
                //if doc has not pin on the current page,shouldn't be shown.
                docuemnts.AddRange(
                    FilterAnnotationByDocumentStatus().Where(x => x.Document != null &&
                    (x.PageNumber == RealPageNumber)).Select(x => x.Document));
                // The adapter's PageNumber starts at 0, so the first show always refills it for
                // the current page through the branch below.
                displayListView.Adapter = documentListAdapter = new DocumentListAdapter(docuemnts, this);
                displayListView.ItemClick += (s, e) =>
                {
                    var doc = documentListAdapter.GetItemData(e.Position);
                    if (!IsUploadingDocument(doc.Id))
                    {
                        OpenDocument(doc);
                    }
                };
                // The content is 75% (tablet) or 85% of the screen wide and 60dp shorter than the
                // area below the title bar.
                var width = LORDAVIO.Client.Android.UIHelper.Utility.IsTablet(this) ? (int)(Resources.DisplayMetrics.WidthPixels * 0.75) : (int)(Resources.DisplayMetrics.WidthPixels * 0.85);

                var screenHeight = Resources.DisplayMetrics.HeightPixels;
                var statusHeight = LORDAVIO.Client.Android.UIHelper.Utility.GetStatusBarHeight(this);


                var minMargin = Utility.dip2px(this, 60);
                var height = screenHeight - statusHeight - this.titleBar.Height;
                var lpContentView = new FrameLayout.LayoutParams(width, (height - minMargin), GravityFlags.CenterHorizontal);
                lpContentView.TopMargin = Utility.dip2px(this, 10);
                rl.AddView(view, lpContentView);
                popDocumentsWindow = new PopupWindow(rl, Resources.DisplayMetrics.WidthPixels, height);
                popDocumentsWindow.AnimationStyle = Android.Resource.Style.AnimationDropdownMenu;
                popDocumentsWindow.DismissEvent += (s, e) => { };
            }
            if (!popDocumentsWindow.IsShowing)
            {
                // The list is refilled only when the page changed since it was filled; filter and
                // sync changes refresh it through their own handlers.
                if (documentListAdapter.PageNumber != RealPageNumber)
                {
                    var availableAnnotations = FilterAnnotationByDocumentStatus(false);
                    var documents = availableAnnotations.Where(x => x.Document != null && x.PageNumber == RealPageNumber)
                        .Select(x => x.Document).ToList();
                    documentListAdapter.UpdateDataSource(documents, RealPageNumber);
                }
                popDocumentsWindow.ShowAsDropDown(titleBar);
            }
            else
            {
                popDocumentsWindow.Dismiss();
            }
        }

        /// <summary>
        /// Lists the documents pinned on one page; PageNumber records which page the current data
        /// belongs to.
        /// </summary>
        class DocumentListAdapter : BaseAdapter
        {
            IList<CxDocument> documents;
            DocumentManager documentManager;
            PublicationSpaceRevisionFileActivity context;

            internal int PageNumber { get; private set; }

            public DocumentListAdapter(IList<CxDocument> documents, PublicationSpaceRevisionFileActivity context)
            {
                this.documents = documents;
                this.documentManager = new DocumentManager();
                this.context = context;
            }

            public override int Count
            {
                get
                {
                    // Count also toggles the empty-list message, since the list queries it
                    // whenever the data changes.
                    this.context.noResultView.Visibility = documents.Any() ? ViewStates.Gone : ViewStates.Visible;
                    return documents.Count;
                }
            }

            public override Java.Lang.Object GetItem(int position)
            {
                return position;
            }

            public override long GetItemId(int position)
            {
                return position;
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {

                var holder = ViewHolder.get(parent.Context, convertView, parent, Resource.Layout.item_docunment, position);

                TextView title = holder.getView<TextView>(Resource.Id.title);
                TextView docNo = holder.getView<TextView>(Resource.Id.doc_no);
                TextView dueDate = holder.getView<TextView>(Resource.Id.due_date);
                var pLayout = dueDate.Parent as ViewGroup;
                TextView user = holder.getView<TextView>(Resource.Id.doc_user);
                TextView state = holder.getView<TextView>(Resource.Id.content);
                LinearLayout mask = holder.getView<LinearLayout>(Resource.Id.mask);
                ImageView uploaddingView = holder.getView<ImageView>(Resource.Id.loading_image);
                ImageView rightIcon = holder.getView<ImageView>(Resource.Id.right_icon);
                ImageView hasAttachment = holder.getView<ImageView>(Resource.Id.iv_attachment);

                var data = documents[position];
                title.Text = data.Title;
                docNo.Text = data.Reference;
                state.Text = data.PrjDocSettingDocStatus.DocumentStatus.Name;

                dueDate.Text = Utility.FriendlyDateFormat(data.DueDate).ToUpper();
                hasAttachment.Visibility = data.Attachments.Any() ? ViewStates.Visible : ViewStates.Invisible;
                // The first attention user's missing display name is filled from the user code and
                // stored back; two or more users show "Multiple Users".
                var users = data.GetAttnList();
                if (users.Any() && string.IsNullOrEmpty(users.First().Description))
                {
                    users.First().Description = documentManager.GetUserNameByUserCode(users.First().PrjUserCode);
                }
                if (users.Count > 1)
                {
                    user.Text = "Multiple Users";
                }
                else if (users.Count == 1)
                {
                    user.Text = users[0].Description;
                }
                // The due-date row is hidden for documents in a closed status.
                pLayout.Visibility = data.PrjDocSettingDocStatus.DocumentStatus.IsClose ? ViewStates.Gone : ViewStates.Visible;
                docNo.SetTextColor(Color.Black);
                dueDate.SetTextColor(Color.Black);
                user.SetTextColor(context.Resources.GetColor(Resource.Color.common_view_bg_color, null));
                state.SetTextColor(context.Resources.GetColor(Resource.Color.common_view_bg_color, null));

                rightIcon.Visibility = ViewStates.Visible;
                mask.Visibility = ViewStates.Gone;
                uploaddingView.Visibility = ViewStates.Gone;
                // Documents still uploading are greyed and masked; a conflicted document shows the
                // loading image instead and clears the mask.
                if (SyncConnectionManager.NetworkConnected && context.IsUploadingDocument(data.Id))
                {
                    docNo.SetTextColor(Color.Gray);
                    dueDate.SetTextColor(Color.Gray);
                    user.SetTextColor(Color.Gray);
                    state.SetTextColor(Color.Gray);
                    rightIcon.Visibility = ViewStates.Gone;
                    mask.Visibility = ViewStates.Visible;
                    uploaddingView.Visibility = ViewStates.Gone;
                }
                if (data.IsConflict)
                {
                    rightIcon.Visibility = ViewStates.Gone;
                    mask.Visibility = ViewStates.Gone;
                    uploaddingView.Visibility = ViewStates.Visible;
                }
                return holder.getConvertView();
            }

            /// <summary>
            /// Records the page so ShowDocumentList can tell whether the data is stale.
            /// </summary>
            public void UpdateDataSource(IList<CxDocument> documents, int pageNumber)
            {
                this.documents = documents;
                this.PageNumber = pageNumber;
                this.NotifyDataSetChanged();
            }

            public CxDocument GetItemData(int position)
            {
                return this.documents[position];
            }
        }
        #endregion

        public void SetViewModel(IPublicationSapceRevisionFileView.ViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        void IPublicationSapceRevisionFileView.ShowDownLoadProgressBar(string message, float progress)
        {
            ShowDownLoadProgressBar(message, progress);
        }

        void IPublicationSapceRevisionFileView.ShowDownLoadProgressBar()
        {
            ShowDownLoadProgressBar();
        }

        public void ShowNoNetWorkWarning()
        {
            this.RunOnUiThread(() =>
            {
                var alertView = new AlertView("No InterNet Connection", "Please connect to the Internet to download this document",
                    null, new[] { "Ok" }, null, this, AlertViewStyle.Alert, null, false);
                alertView.Show();
            });
        }

        #region Pop_Window
        /// <summary>
        /// Called once a pin's document exists. It counts the pin for the caller, refreshes the
        /// document list, hides saved drawings whose document no longer passes the filters (never
        /// the new pin's) and adds the new pin when the view holds no object for its document.
        /// </summary>
        public void AddDrawObjectAfterCreateDefect(PCDrawingImageView.DrawObject drawObject)
        {
            #region PostComment
            //show published annotations
            createdDefectCount++;
            List<long> removedDocIds = new List<long>();
            var availableAnnotations = FilterAnnotationByDocumentStatus(false);
            // removedDocIds holds the document ids of annotations that pass the filters; saved
            // objects whose id is missing from it are hidden below.
            removedDocIds = availableAnnotations.Select(x => x.DocumentId).ToList();

            if (documentListAdapter != null)
                documentListAdapter.UpdateDataSource(availableAnnotations.Where(x => x.Document != null && x.PageNumber == RealPageNumber).Select(x => x.Document).ToList(), RealPageNumber);

            //remove unpublished annotations
            var drawObjects = currentDrawingImageView.GetDrawObjects().Where(x => !x.IsNew).ToList();

            var docId = drawObject.DocumentId;
            foreach (var ann in drawObjects)
            {
                //if published annotation not include in removedList, should be removed
                if (ann.DocumentId != docId && !removedDocIds.Contains(ann.DocumentId))
                {
                    ann.Hide = true;
                }
            }

            //add current annotatoin only when it is not exist in removed docids
            var checkndd = drawObjects.Any(x => x.DocumentId == docId);
            if (!(checkndd))
            {
                drawObjects.Add(drawObject);
            }

            currentDrawingImageView.SetDrawObjects(drawObjects);

            currentDrawingImageView.Revoke(true);
            #endregion
        }

        #endregion

        public void SetRevision(Revision revision)
        {
            this.currentRevision = revision;
        }

        /// <summary>
        /// Dispatches on the finished request's type, compared by assembly-qualified name. A
        /// document upload clears its uploading mark and refreshes the list and pins; attachment
        /// uploads reload annotations once the last pending one finishes; other requests redraw
        /// annotations, and revision downloads and layer uploads also hide the saving dialog. View
        /// work is posted with RunOnUiThread.
        /// </summary>
        public void UpdateUIAfterSyncTaskCompleted(SyncRequest syncRequest)
        {
            if (this.IsDestroyed || this.IsFinishing)
                return;
            if (syncRequest.SplitterObjectType == typeof(UploadDocumentsRequest).AssemblyQualifiedName)
            {
                lock (_lockObject)
                {
                    // Removed under the same lock that guards the other uses of the dictionary.
                    UploadDocumentIds.Remove(syncRequest.ObjectId);

                    QueueManager.RunTime.SyncManager.Current.Logger.PrintLog($"Add Pin done : Doc ID = {syncRequest.ObjectId}", false);
                }

                RunOnUiThread(() =>
                {
                    if (popDocumentsWindow != null)
                    {
                        var availableAnnotations = FilterAnnotationByDocumentStatus(false);
                        var documents = availableAnnotations.Where(x => x.Document != null && x.PageNumber == RealPageNumber).Select(x => x.Document).ToList();
                        documentListAdapter.UpdateDataSource(documents, RealPageNumber);
                    }

                    RefreshAnnotation(currentRevision.Annotations.ToList());
                });
            }
            else if (syncRequest.SplitterObjectType == typeof(UploadAttachmentByIdRequest).AssemblyQualifiedName)
            {
                // Each finished attachment id is removed; the reload waits for the list to empty,
                // so the dialog from UpdatePinAnnonations stays up until the last attachment is
                // done.
                if (uploadAttachmentIds.Any())
                {
                    uploadAttachmentIds.Remove((int)syncRequest.ObjectId);
                    if (!uploadAttachmentIds.Any())
                    {
                        presenter.ReloadAnnotations();
                        RunOnUiThread(() =>
                        {
                            RefreshAnnotation(currentRevision.Annotations);
                            HideFullScreenDialog();
                        });
                    }
                }
            }
            else if (syncRequest.SplitterObjectType == typeof(DownloadLatestAccessibleRevisionRequest).AssemblyQualifiedName)
            {
                RunOnUiThread(() =>
                {
                    RefreshAnnotation(currentRevision.Annotations, false, true);
                    HideFullScreenDialog();
                });
            }
            else
            {
                var hideDialog = syncRequest.SplitterObjectType == typeof(UploadAnnotationLayerRequest).AssemblyQualifiedName;
                RunOnUiThread(() =>
                {
                    RefreshAnnotation(currentRevision.Annotations, false, true);
                    if (hideDialog)
                        HideFullScreenDialog();
                });
            }
        }

        /// <summary>
        /// Builds the same extras DocumentDetailActivity returns (DocId, OriginalDocId) so the
        /// presenter's after-create path can attach an existing document to the pending pin, then
        /// refreshes the buttons on the UI thread.
        /// </summary>
        public void showPin(CxDocument doc)
        {
            var normalMarkups = currentDrawingImageView.GetDrawObjects().Where(x => x.IsNew && x.DrawType != DrawType.Pin && x.PageNumber == RealPageNumber).ToList();
            var data = new Intent();
            data.PutExtra("DocId", doc.Id);
            data.PutExtra("OriginalDocId", doc.OriginalDocumentId);
            RunOnUiThread(() =>
            {
                presenter?.ProcessAfterCreatDefect(data, normalMarkups, doc);
                UpdateUIByDrawingEnd();
            });
        }

        /// <summary>
        /// One dialog instance is reused, so the message given at its first creation stays, e.g.
        /// "Saving Layers" shown first remains when "Saving" is asked for later.
        /// </summary>
        private void ShowFullScreenDialog(string message)
        {
            if (_fullScreenDialog == null)
            {
                _fullScreenDialog = new FullScreenDialogFragment(message);
            }
            _fullScreenDialog.Show(SupportFragmentManager, fullScreenDialogTag);
        }

        /// <summary>
        /// Also recomputes the save and undo buttons, since a save has just finished or been
        /// abandoned.
        /// </summary>
        private void HideFullScreenDialog()
        {
            if (_fullScreenDialog != null)
            {
                _fullScreenDialog.Dismiss();
            }

            UpdateUIByDrawingEnd();
        }

        /// <summary>
        /// Saves edited pins together with this page's new drawings; with nothing edited it returns
        /// before showing any dialog. With setDefaultTools the tool is reset to the starting tool,
        /// and the tag makes ToolBoxView_ToolSelected skip its own save for that change.
        /// </summary>
        [AndroidX.Annotations.UiThread]
        void UpdatePinAnnonations(bool setDefaultTools = true)
        {
            var editedDrawObjs = currentDrawingImageView.GetEditedDrawChild();
            if (!editedDrawObjs.Any())
            {
                return;
            }

            ShowFullScreenDialog("Saving");
            if (setDefaultTools)
            {
                drawingToolBoxView.Tag = "ManualUpdateSelectedTool";
                drawingToolBoxView.CurrentSelectedTool = viewModel.IsFromRevisionPlan ? DrawType.Pin : DrawType.Arrow;
            }
            var normalMarkups = currentDrawingImageView.GetDrawObjects().Where(x => x.IsNew && x.DrawType != DrawType.Pin && x.PageNumber == RealPageNumber).ToList();
            if (normalMarkups.Any())
            {
                // Union joins the two lists without listing an object twice.
                editedDrawObjs = editedDrawObjs.Union(normalMarkups).ToList();
            }

            // The list passed here is the one UpdateUIAfterSyncTaskCompleted drains before hiding
            // the dialog.
            presenter.UpdatePinAnnonations(currentDrawingImageView, editedDrawObjs, this.uploadAttachmentIds);

            if (!SyncConnectionManager.NetworkConnected)
            {
                System.Threading.ThreadPool.QueueUserWorkItem((o =>
                {
                    System.Threading.Thread.Sleep(500);
                    RunOnUiThread(() =>
                    {
                        HideFullScreenDialog();
                    });
                }));
            }
        }

        private ListView displayListView;
        private TextView noResultView;
        private TextView closeView;
        private TextView downloadView;
        private DocumentListAdapter documentListAdapter;
        /// <summary>
        /// Pins created in this session, returned to a revision-plan caller by Finish.
        /// </summary>
        private int createdDefectCount = 0;
        private bool hasDocumentUpdated = false;       //when pin is added or doc is saved then update it
        private bool hasRevisionFileSyncUpdated = false;    //when revision file is updated then will update it
        /// <summary>
        /// Selection flags parallel to docs in the Recent tab.
        /// </summary>
        private bool[] selectedItem;
        /// <summary>
        /// Ids of documents already related to the revision's register document; HandleItemSelect
        /// refuses them.
        /// </summary>
        private IList<long> relatedDocIds;
        public CxDocument curDocument;
        DocumentListPageBindRepository DocListRepository;
        private ListView recentDocList;
        private List<CxDocument> docs;
        private RelatedDocumentAdapter recentListAdapter;
        private Button associateBtn;
        /// <summary>
        /// Form types allowed for new documents, set when the picker loads them; CreateDefect looks
        /// settings up here.
        /// </summary>
        private IList<PrjDocSetting> prjDocSettings;

        /// <summary>
        /// Asks which form type a newly placed pin belongs to. Create New lists form types, Recent
        /// lists recently created documents to link, and Criteria hosts an existing filter
        /// fragment. Recent documents load asynchronously into HandleDocumentsByIDsCompleted, and
        /// form types load through the presenter and fill the list on the UI thread.
        /// </summary>
        private void ShowFormTypePicker()
        {
            DocListRepository = RunTimeBindRepositoryFactory.Currnet.DocumentListPageBindRepository;
            DocListRepository.LoadDocumentsByIDsCompleted -= HandleDocumentsByIDsCompleted;
            DocListRepository.LoadDocumentsByIDsCompleted += HandleDocumentsByIDsCompleted;
            var docIds = CoreIoc.Resolve<IDocumentService>().GetRecentlyCreateDocuments(CXApplication.Current.Session.ProjectId, CXApplication.Current.Session.PrjUserId);
            DocListRepository.LoadDocumentsByIDsAsync(docIds, true);

            var contentView = LayoutInflater.Inflate(Resource.Layout.dialog_select_formnametype, null);
            var searchView = contentView.FindViewById<CustomSearchView>(Resource.Id.custom_search_view);
            searchView.Visibility = ViewStates.Visible;
            searchView.HideCancelButton();
            var listView = contentView.FindViewById<ListView>(Resource.Id.event_type_list_view);
            var header = contentView.FindViewById<TextView>(Resource.Id.criteria_header);
            var loadingView = contentView.FindViewById<LinearLayout>(Resource.Id.is_loading);
            var btnCancel = contentView.FindViewById<Button>(Resource.Id.negative_btn);
            var criteriaTab = contentView.FindViewById<TextView>(Resource.Id.tab_criteria);
            var createNewTab = contentView.FindViewById<TextView>(Resource.Id.tab_create);
            TextView recentTab = contentView.FindViewById<TextView>(Resource.Id.tab_recent);
            var createNewLayout = contentView.FindViewById<LinearLayout>(Resource.Id.create_new_layout);
            var recentLayout = contentView.FindViewById<RelativeLayout>(Resource.Id.recent_related_layout);
            var criteriaLayout = contentView.FindViewById<RelativeLayout>(Resource.Id.criteria_fragment_layout);
            var title = contentView.FindViewById<TextView>(Resource.Id.title);
            AndroidX.Fragment.App.Fragment criteriaFragment = this.SupportFragmentManager.FindFragmentByTag("criteria_fragment");
            TextView editBtn = contentView.FindViewById<TextView>(Resource.Id.criteria_edit);
            title.Text = "Create New";
            associateBtn = contentView.FindViewById<Button>(Resource.Id.associate_btn);
            recentDocList = contentView.FindViewById<ListView>(Resource.Id.recent_docs_related_list);
            createNewTab.Selected = true;
            createNewTab.SetTextColor(Resources.GetColorStateList(Resource.Color.orange_color));

            //tab-- create new;
            createNewTab.Click += (s, e) =>
            {
                createNewLayout.Visibility = ViewStates.Visible;
                recentLayout.Visibility = ViewStates.Invisible;
                criteriaLayout.Visibility = ViewStates.Invisible;
                createNewTab.SetTextColor(Resources.GetColorStateList(Resource.Color.orange_color));
                recentTab.SetTextColor(Resources.GetColorStateList(Resource.Color.save_btn_text_color));
                criteriaTab.SetTextColor(Resources.GetColorStateList(Resource.Color.save_btn_text_color));
                createNewTab.Selected = true;
                recentTab.Selected = false;
                criteriaTab.Selected = false;
                associateBtn.Visibility = ViewStates.Invisible;
                editBtn.Visibility = ViewStates.Invisible;
                title.Text = "Create New";
            };

            //tab--Recent.
            recentTab.Click += (s, e) =>
            {
                recentLayout.Visibility = ViewStates.Visible;
                createNewLayout.Visibility = ViewStates.Invisible;
                criteriaLayout.Visibility = ViewStates.Invisible;
                recentTab.SetTextColor(Resources.GetColorStateList(Resource.Color.orange_color));
                createNewTab.SetTextColor(Resources.GetColorStateList(Resource.Color.save_btn_text_color));
                criteriaTab.SetTextColor(Resources.GetColorStateList(Resource.Color.save_btn_text_color));
                recentTab.Selected = true;
                createNewTab.Selected = false;
                criteriaTab.Selected = false;
                associateBtn.Visibility = ViewStates.Visible;
                editBtn.Visibility = ViewStates.Invisible;
                title.Text = "Recent";
            };

            //tab--criteria;
            criteriaTab.Click += (s, e) =>
            {
                criteriaLayout.Visibility = ViewStates.Visible;
                recentLayout.Visibility = ViewStates.Invisible;
                createNewLayout.Visibility = ViewStates.Invisible;
                criteriaTab.SetTextColor(Resources.GetColorStateList(Resource.Color.orange_color));
                createNewTab.SetTextColor(Resources.GetColorStateList(Resource.Color.save_btn_text_color));
                recentTab.SetTextColor(Resources.GetColorStateList(Resource.Color.save_btn_text_color));
                criteriaTab.Selected = true;
                createNewTab.Selected = false;
                recentTab.Selected = false;
                associateBtn.Visibility = ViewStates.Invisible;
                editBtn.Visibility = ViewStates.Visible;
                title.Text = "Criteria";
            };

            //criteria layout -- edit button ->
            if (criteriaFragment is DocumentListFilterViewFragment)
            {
                (criteriaFragment as DocumentListFilterViewFragment).SetEditText(editBtn);
                editBtn.Click -= (criteriaFragment as DocumentListFilterViewFragment).BtnEdit_Clicked;
                editBtn.Click += (criteriaFragment as DocumentListFilterViewFragment).BtnEdit_Clicked;
            }
            var adapter = new FormTypeAdapter();
            listView.Adapter = adapter;
            listView.ItemClick += (s, e) =>
            {
                var prjDocSetting = adapter.GetPrjDocSetting(e.Position);
                // Marking the content view "True" before dismissing tells the DismissEvent handler
                // the pin is being used, so it is kept.
                contentView.Tag = "True";
                formTypePicker.Dismiss();
                CreateDefect(prjDocSetting, null);
            };
            btnCancel.Click += (s, e) =>
            {
                formTypePicker?.Dismiss();
            };
            formTypePicker = PopupDialog.Create(this, contentView);
            // Any other dismissal removes the unsaved pin and refreshes the buttons; the tag is
            // then reset for next time and the criteria fragment is removed.
            formTypePicker.DismissEvent += (s, e) =>
            {
                if (contentView.Tag == null || contentView.Tag.ToString() != "True")
                {
                    currentDrawingImageView?.Revoke(false, true);
                    UpdateUIByDrawingEnd();
                }
                contentView.Tag = "False";
                if (criteriaFragment != null)
                    this.SupportFragmentManager.BeginTransaction().Remove(criteriaFragment).Commit();
            };

            presenter
            .GetPrjDocSettings()
            .ContinueWith(result =>
            {
                // Item1 is the project's form types, narrowed to those allowing new documents;
                // Item2 holds a comma-separated list of recently created form-type ids.
                var prjDocSettings = result.Result.Item1.Where(x => x.IsAllowCreateNew).ToList();
                this.prjDocSettings = prjDocSettings;

                //Get Created_New;
                var recentCreatedDocSettingIds =
                    result.Result.Item2 != null && !string.IsNullOrEmpty(result.Result.Item2.PrjDocSettingIds)
                        ? result.Result.Item2.PrjDocSettingIds.Split(",").Select(x => int.Parse(x)).ToList()
                        : new List<int>();
                // Suggestions are the recently created ids first, then other form types used on
                // this revision, five at most. Example: recent "4,7" and annotation types 7, 9, 2,
                // 9 give 4, 7, 9, 2; ids not among the allowed form types are then dropped.
                var recentDocSettingIds = recentCreatedDocSettingIds.Concat(currentRevision.Annotations.Where(x => x.Document != null && !recentCreatedDocSettingIds.Contains(x.Document.PrjDocSettingId)).Select(x => x.Document.PrjDocSettingId).Distinct()).Take(5);
                var recentUsedPrjDocSettings = recentDocSettingIds.Select(x => prjDocSettings.FirstOrDefault(y => y.Id == x)).Where(x => x != null);

                RunOnUiThread(() =>
                {
                    loadingView.Visibility = ViewStates.Gone;
                    listView.Visibility = ViewStates.Visible;
                    searchView.HandleQuery += (object sender, string value) =>
                    {
                        if (!string.IsNullOrEmpty(value))
                        {

                            header.Visibility = ViewStates.Gone;
                            value = value.ToUpper();
                            // The query is upper-cased; a form type matches when its code equals
                            // it exactly or its upper-cased title contains it. An empty query
                            // brings back the suggestions and their header.
                            var filteredPrjDocSettings =
                                prjDocSettings.Where(
                                    x =>
                                        x.DocumentSetting.Code == value ||
                                        (!string.IsNullOrEmpty(x.DocumentSetting.Title) &&
                                         x.DocumentSetting.Title.ToUpper().Contains(value)))
                                    .ToList();

                            adapter.UpdateDataSource(filteredPrjDocSettings);
                        }
                        else
                        {
                            header.Visibility = ViewStates.Visible;
                            adapter.UpdateDataSource(recentUsedPrjDocSettings);
                        }
                    };
                    adapter.UpdateDataSource(recentUsedPrjDocSettings);
                });
            });

            if (!formTypePicker.IsShowing)
            {
                formTypePicker.Show();
            }
        }

        /// <summary>
        /// Stores the recent documents with a parallel, all-false selection array and the ids
        /// already related to the register document, then binds the Recent list and the Associate
        /// button on the UI thread.
        /// </summary>
        public void HandleDocumentsByIDsCompleted(object sender, ParameterEventArgs<IList<CxDocument>> doucments)
        {
            docs = doucments.Parameter1.ToList();
            selectedItem = new bool[docs.Count];
            relatedDocIds = currentRevision.RegisterDoc.Document.RelatedDocuments.Select(x => x.RelatedDocumentId).ToList();
            RunOnUiThread(() =>
            {
                recentListAdapter = new RelatedDocumentAdapter(MyApplication.Current.CurrentUser, Resource.Layout.item_relateddoc_recentcreate, docs, selectedItem, relatedDocIds);
                recentDocList.Adapter = recentListAdapter;
                recentDocList.ItemClick += HandleItemSelect;
                recentListAdapter.UpdateDataSource(docs, false);
                associateBtn.Click += HandleAssociateDocument;
            });
        }

        /// <summary>
        /// Toggles one recent document, ignoring those already related. Associate is enabled on any
        /// selection and, after a deselect, disabled only when a scan of all flags finds none left.
        /// </summary>
        private void HandleItemSelect(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (relatedDocIds.Contains(docs[e.Position].Id))
                return;
            if (selectedItem[e.Position])
            {
                selectedItem[e.Position] = false;
                var selected = false;
                for (var i = 0; i < selectedItem.Length; i++)
                {
                    if (selectedItem[i] == true)
                        selected = true;
                }
                if (selected == false)
                {
                    associateBtn.Enabled = false;
                    associateBtn.SetTextColor(Resources.GetColorStateList(Resource.Color.save_btn_text_color));
                }
            }
            else
            {
                selectedItem[e.Position] = true;
                associateBtn.Enabled = true;
                associateBtn.SetTextColor(Resources.GetColorStateList(Resource.Color.batch_sync_text_save_color));
            }

            recentListAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// Links documents to the pending pin and to the revision's register document after
        /// confirmation. Without an argument the Recent selections are used; with no loaded
        /// documents or none selected nothing is asked.
        /// </summary>
        public void AssociateDocument(List<CxDocument> relatesDocs = null)
        {

            if (docs == null || docs.Count == 0)
                return;

            List<CxDocument> selectedDocs = new List<CxDocument>();
            if (relatesDocs == null)
            {
                for (var i = 0; i < selectedItem.Length; i++)
                {
                    if (selectedItem[i])
                    {
                        selectedDocs.Add(docs[i]);
                    }
                }
            }
            else
            {
                selectedDocs = relatesDocs;
            }

            var curDoc = currentRevision.RegisterDoc.Document;
            var result = String.Join(",", selectedDocs.Select(x => x.Id).ToArray());
            if (selectedDocs.Any())
            {
                new AlertView("Alert", $"Associate {string.Join(",", selectedDocs.Select(x => x.Reference).ToArray())} Forms?", null, new string[] { "Associate", "Cancel" }, null, this,
                  AlertViewStyle.Alert, (s, e) =>
                  {
                      if (e == 0)
                      {
                          // Ids related before this confirmation; such documents still get a pin
                          // and are saved, but no new relation is stored or synced for them.
                          var relatedDoc = curDoc.RelatedDocuments;
                          var relatedDocIds = relatedDoc.Select(x => x.RelatedDocumentId).ToList(); //to check if document already exist,don't create .

                          foreach (var doc in selectedDocs)
                          {
                              // Each document is attached to the newest pin without a document
                              // through CreateDefect with isNew false.
                              CreateDefect(doc.PrjDocSetting, doc, false);
                              var newRelatedDocument = new CxRelatedDocument
                              {
                                  DocumentId = curDoc.Id,
                                  RelatedDocumentId = doc.Id,
                                  Code = "R",
                                  Id = CoreIoc.Resolve<IDocumentService>().GetRelatedNextId()
                              };
                              curDoc.RelatedDocuments.Add(newRelatedDocument);
                              DocumentManager documentManager = new DocumentManager();
                              if (!relatedDocIds.Contains(doc.Id))
                              {
                                  documentManager.SaveRelatedDocument(newRelatedDocument);
                                  SyncFactory.SaveRelatedDocument(null, doc.Id, curDoc.Id.ToString(), (int)RelatedType.Form, SyncRequestSourceType.DocumentListPage, (int)CXSyncRequestPriority.High, null, new SyncRequestComparable(), 0);
                              }// to SaveDocument will not sync create relateddoc again
                              documentManager.SaveDocument(doc);
                          }
                          formTypePicker?.Dismiss();
                      }
                  }, false).Show();
            }
        }


        private void HandleAssociateDocument(object sender, EventArgs e)
        {
            AssociateDocument();
        }

        /// <summary>
        /// Backs the form-type list; item ids are setting ids and the last row hides its divider.
        /// </summary>
        class FormTypeAdapter : BaseAdapter
        {
            List<PrjDocSetting> prjDocSettings = new List<PrjDocSetting>();
            public override int Count
            {
                get { return this.prjDocSettings.Count; }
            }

            public override Java.Lang.Object GetItem(int position)
            {
                return position;
            }

            public override long GetItemId(int position)
            {
                return prjDocSettings[position].Id;
            }

            public PrjDocSetting GetPrjDocSetting(int position)
            {
                return prjDocSettings[position];
            }

            /// <summary>
            /// Gets the view.
            /// </summary>
            /// <returns>The view.</returns>
            /// <param name="position">Position.</param>
            /// <param name="convertView">Convert view.</param>
            /// <param name="parent">Parent.</param>
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var holder = ViewHolder.get(parent.Context, convertView, parent, Resource.Layout.item_criteria_pickeritem, position);
                var nameText = holder.getView<TextView>(Resource.Id.criteria_picker_value);
                var mask = holder.getView<ImageView>(Resource.Id.criteria_picker_imageview);
                var valueImage = holder.getView<TextView>(Resource.Id.criteria_pickervalue);
                nameText.Text = prjDocSettings[position].DocumentSetting.Title;

                mask.Visibility = ViewStates.Gone;
                valueImage.Visibility = ViewStates.Gone;
                /**
                 * Set last divider be disabled
                 */
                View bottomLine = holder.getView<View>(Resource.Id.bottom_line);
                bottomLine.Visibility = (position == Count - 1) ? ViewStates.Gone : ViewStates.Visible;
                return holder.getConvertView();
            }

            public void UpdateDataSource(IEnumerable<PrjDocSetting> prjDocSettings)
            {
                this.prjDocSettings.Clear();
                this.prjDocSettings.AddRange(prjDocSettings);
                this.NotifyDataSetChanged();
            }
        }
    }

}
