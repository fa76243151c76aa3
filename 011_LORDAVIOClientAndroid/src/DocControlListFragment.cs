/*
 * Shows one list-control table of a document's user fields inside the document detail screen and
 * lets the user add, move, delete and edit its rows, and link attachments or related documents to
 * a row. On attach it takes the view model and presenter from the host DocumentDetailActivity, and
 * every later step reads and mutates their shared field lists. UpdateUI rebuilds the whole table
 * on a background task: values are grouped by RowIndex and ColumnIndex, and the result is posted
 * to the TableView. Row edits only rewrite RowIndex or RowStatus on those lists and then call
 * UpdateUI. Tapping an attachment or related-document cell opens one reusable popup, whose adapter
 * is swapped between three nested adapters that share EditRow, SelectUserfieldId and the PopUp
 * lists with the fragment. Sync-completion callbacks replace pending ids recorded in DicRelateDoc
 * and DicAttachment, and attachment downloads run one at a time under a per-instance task group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AndroidX.Annotations;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Content.PM;
using Android.Provider;
using Com.Evrencoskun.Tableview;
using Com.Evrencoskun.Tableview.Adapter;
using LORDAVIO.Client.Android.Manager;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.File;
using LORDAVIO.Client.Core.Register;
using System.IO;
using LORDAVIO.Client.Android.Contract.DocumentContract;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Android.UIHelper;
using Com.Evrencoskun.Tableview.Adapter.Recyclerview;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using Android.Content;
using System.ComponentModel;
using Java.Lang;
using LORDAVIO.Client.QueueManager;
using RunTime = LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers.SyncRequests;
using LORDAVIO.Client.Sync.SyncHelpers;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Fragment that renders the rows of the table named by listTableName and reacts to cell taps,
    /// action menus, popups and sync events for that table.
    /// </summary>
    public class DocControlListFragment : DocUserFieldChangeFragment
    {
        /// <summary>
        /// Table widget whose adapter is a DocControlListTableAdapter; cells are addressed as
        /// (column, row) with a 0-based row, which is RowIndex minus one.
        /// </summary>
        public TableView tableView;

        public override string TagTitle => "DocumentDetail";

        /// <summary>
        /// Name of the table whose user field values are shown. UpdateRelatedDocs fills it from the
        /// first table field when it is empty, and UpdateUI builds nothing while it is empty.
        /// </summary>
        public string listTableName;

        public DocumentDetailActivity _Activity { get; set; }
        /// <summary>
        /// Set when the user taps Download All. While it is true, each finished download starts the
        /// next undownloaded attachment. PerformanceUserfield and the Choose Existing Document
        /// action reset it each time a popup is opened.
        /// </summary>
        private bool isDownloadAll;

        /// <summary>
        /// Remembered across the permission request so HandlerPermissionRequestResult knows whether
        /// to open the camera or the image picker once access is granted.
        /// </summary>
        private bool isAddAttachmentFromCamera;

        /// <summary>
        /// External files directory of the app; the camera writes its photo to temp.jpg here and
        /// OnActivityResult reads it back from the same path.
        /// </summary>
        private string tempFilePath;

        public Views.AlertView CreatedActionsView;
        /// <summary>
        /// Every related document of the current document loaded by LoadRelatedDocuments; the
        /// background task replaces the whole list, and the popup lists are filtered from it.
        /// </summary>
        public IList<CxDocument> RelatedDoucmentList = new List<CxDocument>();
        /// <summary>
        /// Group key for this fragment's download tasks in DownloadAttachmentManager. It is saved
        /// in the instance state so a recreated fragment keeps the same key, and a new instance
        /// derives a unique one from the clock ticks.
        /// </summary>
        private string downloadAttachmentTag;
        /// <summary>
        /// Related documents offered for linking in the add popup.
        /// PopupAddedRelatedDocListAdapter.Count rebuilds it, and selectedIndexs holds positions in
        /// it.
        /// </summary>
        public List<CxDocument> LinkRelatedDocList = new List<CxDocument>();
        /// <summary>
        /// Maps the id of a document still being uploaded to the row and field it must be linked
        /// to. Dictionary.Add throws on a duplicate id. HandleUploadDocumentCompleted consumes and
        /// removes each entry.
        /// </summary>
        public Dictionary<long, RowDetail> DicRelateDoc = new Dictionary<long, RowDetail>();
        /// <summary>
        /// Maps an uploading attachment id to its 1-based row. HandleSyncTaskCompleted reads an
        /// entry when that attachment's upload request completes and then removes it.
        /// </summary>
        public Dictionary<int, int> DicAttachment = new Dictionary<int, int>();
        /// <summary>
        /// Positions ticked in the add-related-document popup. The close button clears them, and so
        /// do AddRelatedDocumentToDocListUf and any change to the link list.
        /// </summary>
        private IList<int> selectedIndexs = new List<int>();
        private AlertView offlineAlterView;
        private Manager.PermissionHelper permissionHelper;
        private LinearLayout cannotReplyContent;
        private PopupDialog popupWindow;
        /// <summary>
        /// 1-based row index of the last tapped cell (e.Row + 1), so tapping the top row gives 1.
        /// Zero means no row has been chosen, and LoadRelatedDocuments then does nothing.
        /// </summary>
        public int EditRow;
        /// <summary>
        /// PrjDocSettingUserFieldId of the column the user is working in; together with EditRow and
        /// listTableName it picks the one value every lookup in this class targets.
        /// </summary>
        public int SelectUserfieldId;
        /// <summary>
        /// Progress of related-document loading. Placeholder rows in both related-document adapters
        /// show it as "Loading" or "Downloading", and LoadRelatedDocuments advances it one step per
        /// run.
        /// </summary>
        public LoadingStatues RelatedDocLoadingStatues;
        /// <summary>
        /// Attachments linked to the selected attachment cell, built by SetupPopDataList; the
        /// attachment adapter and the viewer both use this list.
        /// </summary>
        public List<CxAttachment> PopUpAttachmentList;
        /// <summary>
        /// Loaded related documents already linked to the selected cell. The related adapter
        /// recomputes it in Count, and the add adapter excludes these from the link list.
        /// </summary>
        public List<CxDocument> PopUpRelatedDocList;
        private TextView noResultView;
        private TextView closeView;
        private TextView downloadView;
        private ListView displayListView;
        private DocControlListFragment.PopupRelatedDocListAdapter relatedDocListAdapter;
        private DocControlListFragment.PopupDocAttachmentListAdapter popupDocAttachmentListAdapter;
        private DocControlListFragment.PopupAddedRelatedDocListAdapter addRelatedDoclistAdapter;

        /// <summary>
        /// Registers a document being uploaded against the current row and column so that its
        /// placeholder row shows "Uploading" until the sync callback links the permanent id.
        /// </summary>
        public void UploadingDoc(long docId)
        {
            // The lock is static and shared by all instances, so writes to DicRelateDoc and
            // DicAttachment from different instances also exclude each other.
            lock (_lockObject)
            {
                DicRelateDoc.Add(docId, new RowDetail { RowIndex = EditRow, PrjDocSettingUserfieldId = SelectUserfieldId });
            }
            UpdateUI();
        }

        /// <summary>
        /// Setting this property links the document with that id to the current row's
        /// related-document field and redraws the table; the getter only returns the last id set.
        /// </summary>
        public long RelateDocId
        {
            get
            {
                return _relateDocId;
            }
            set
            {
                _relateDocId = value;
                // The id is also recorded as pending, so the upload-completion handler can later
                // swap it for the permanent id in the same row and field. Setting an id that is
                // still pending makes Add throw.
                lock (_lockObject)
                {
                    DicRelateDoc.Add(_relateDocId, new RowDetail { RowIndex = EditRow, PrjDocSettingUserfieldId = SelectUserfieldId });
                }
                // Finds this row's value for the selected related-document column. If none exists,
                // the manager creates one; when it cannot, the link is abandoned after the pending
                // entry was added.
                var uf = viewModel.Document.UserFieldValues.FirstOrDefault(x => x.TableName == listTableName && x.RowIndex == EditRow && x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserField.Type == UserFieldType.RelatedDocument && x.PrjDocSettingUserFieldId == SelectUserfieldId);
                if (uf == null)
                {
                    uf = DocumentManager.GenerateUserfieldValue(viewModel.Document.Id, listTableName, EditRow, viewModel.Document.PrjDocSetting, UserFieldType.RelatedDocument, SelectUserfieldId);
                    if (uf == null)
                        return;
                    viewModel.Document.UserFieldValues.Add(uf);
                }
                // Values are comma-separated ids. For example an existing "12" becomes "12,34"
                // when 34 is linked, and an empty value becomes just "34".
                var newValue = uf.Value;
                if (string.IsNullOrEmpty(newValue))
                {
                    newValue = _relateDocId.ToString();
                }
                else
                {
                    newValue += "," + _relateDocId.ToString();
                }
                // The saver writes the new text into the value using type-specific rules;
                // SetUFDisplayText then recomputes the text the cell shows.
                var saver = UserfieldValueSaverFactory.Create(uf, newValue);
                saver.TryAssignValue();
                presenter.SetUFDisplayText(uf);
                // The display list is pointed at the document's own value list, so a value
                // generated above is included when UpdateUI rebuilds the table.
                viewModel.DocumentFieldList = viewModel.Document.UserFieldValues;
                UpdateUI();
            }
        }
        private LORDAVIO.Client.Android.Contract.DocumentContract.ViewModel viewModel;
        private LORDAVIO.Client.Android.Contract.DocumentContract.Presenter presenter;
        private Button addBtn;
        public LORDAVIO.Client.Android.UIHelper.UIManagers.DocumentManager DocumentManager { get; set; }
        private IEnumerable<UserfieldValue> ufs;
        private long _relateDocId;

        public int cols;

        /// <summary>
        /// Static, so every instance of the fragment locks on the same object.
        /// </summary>
        private readonly static System.Object _lockObject = new System.Object();

        /// <summary>
        /// The host must be a DocumentDetailActivity: the cast result is dereferenced right away,
        /// and both viewModel and presenter come from it before OnCreate or InitView use them.
        /// </summary>
        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            _Activity = context as DocumentDetailActivity;
            viewModel = _Activity.ViewModel;
            presenter = _Activity.Presenter;
        }
        /// <summary>
        /// Creates the helpers, subscribes to property changes (unsubscribed in OnDestroy) and to
        /// permission results, and restores or creates the download group key.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            DocumentManager = new LORDAVIO.Client.Android.UIHelper.UIManagers.DocumentManager();
            PropertyChanged += HandlePropertyChanged;
            permissionHelper = new Manager.PermissionHelper();
            permissionHelper.OnRequestPermissionResult += HandlerPermissionRequestResult;

            if (savedInstanceState != null && savedInstanceState.ContainsKey("downloadAttachmentTag"))
            {
                downloadAttachmentTag = savedInstanceState.GetString("downloadAttachmentTag");
            }
            else
            {
                downloadAttachmentTag = $"DocControlListFragment_{DateTime.Now.Ticks}";
            }
            // Any download tasks left under this key are dropped at creation and again in
            // OnDestroy, so the popup always starts from freshly created tasks.
            Manager.DownloadAttachmentManager.ClearTasks(downloadAttachmentTag);
            tempFilePath = Context.GetExternalFilesDir(null).AbsolutePath;
            // Related documents start in the Loading state, so placeholder rows show "Loading"
            // until the first load advances the state.
            RelatedDocLoadingStatues = LoadingStatues.Loading;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(LORDAVIO.Client.Android.Resource.Layout.list_control, container, false);
            InitView(view);

            return view;
        }

        /// <summary>
        /// The loading indicator starts before UpdateUI; the UI post at the end of UpdateUI's
        /// background build calls StopLoading.
        /// </summary>
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            if (ShouldShowloading())
            {
                StartLoading();
            }
            UpdateUI();
        }
        public override void OnDestroy()
        {
            base.OnDestroy();
            Manager.DownloadAttachmentManager.ClearTasks(downloadAttachmentTag);
            PropertyChanged -= HandlePropertyChanged;
            // Drops every pending post on the shared handler so that no queued callback touches
            // views of a destroyed fragment.
            UIHandler.RemoveCallbacksAndMessages(null);
        }

        /// <summary>
        /// Keeps the download group key so a recreated fragment uses the same key that OnCreate
        /// then reads back.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutString("downloadAttachmentTag", downloadAttachmentTag);
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// Wires the table: a row-header width of 0 hides row headers, the adapter raises
        /// ActionEvent for a cell's action button, and cell taps go to TableCellClick.
        /// </summary>
        private void InitView(View view)
        {
            cannotReplyContent = view.FindViewById<LinearLayout>(Resource.Id.cannot_reply_content);
            tableView = view.FindViewById<TableView>(Resource.Id.tableview);
            tableView.IgnoreSelectionColors = true;
            tableView.SetRowHeaderWidth(0);
            tableView.SupportSeparatorRowColor = true;
            var tableAdpter = new DocControlListTableAdapter(Context, viewModel, this);
            tableAdpter.ActionEvent += HandleActionEvent;
            tableView.Adapter = tableAdpter;
            tableView.CellClicked += TableCellClick;
            addBtn = view.FindViewById<Button>(Resource.Id.add_new_row_btn);
            addBtn.Click += addNewRow;
        }

        /// <summary>
        /// Appends a new row after the last one. Its data cells copy the column layout of the
        /// current last row, whose RowIndex equals the item count. For example, with 3 rows shown,
        /// the fields of row 3 are the templates and the new fields get RowIndex 4.
        /// </summary>
        private void addNewRow(object sender, EventArgs e)
        {
            var activePrjDocSettingIds = _Activity.ProjectDocSetting.DocumentSetting.CanUseListControlsType;
            List<ICell> newRowlist = new List<ICell>();
            List<UserfieldValue> newUfValues = new List<UserfieldValue>();

            var curItemCount = tableView.GetCellRecyclerView().GetAdapter().ItemCount;
            // Only Added rows count; removed rows keep their values in the lists with status
            // Removed. If no field has RowIndex equal to the count, the new row gets only the
            // three action cells.
            ufs = viewModel.Document.UserFieldValues.Where(x => x.TableName == listTableName && x.RowStatus == RowStatusType.Added && x.RowIndex == curItemCount).OrderBy(x => x.PrjDocSettingUserField.ColumnIndex).ToList();
            foreach (var uf in ufs)
            {
                // Each new value starts from the field's default value. IsNewListControlUF makes
                // CanEditUF treat it as editable whenever the field's security allows editing.
                var newUF = new UserfieldValue
                {
                    DocumentId = viewModel.Document.Id,
                    Id = 0,
                    DisplayText = uf.PrjDocSettingUserField.UserField.DefaultValue,
                    PrjDocSettingUserFieldId = uf.PrjDocSettingUserFieldId,
                    PrjDocSettingUserField = uf.PrjDocSettingUserField,
                    FieldOptions = uf.FieldOptions,
                    TableName = listTableName,
                    RowIndex = curItemCount + 1,
                    RowStatus = RowStatusType.Added,
                    IsNewListControlUF = true
                };
                newRowlist.Add(new Cell(newUF));
                newUfValues.Add(newUF);
            }

            // Up, down and Delete action cells follow the data cells, matching the three empty
            // column headers UpdateUI adds for documents that accept replies.
            newRowlist.Add(new Cell(new UserfieldValue() { DisplayText = "" }) { actionType = CellActionType.Up, OperatingCell = true });
            newRowlist.Add(new Cell(new UserfieldValue() { DisplayText = "" }) { actionType = CellActionType.down, OperatingCell = true });
            newRowlist.Add(new Cell(new UserfieldValue() { DisplayText = "" }) { actionType = CellActionType.Delete, OperatingCell = true });

            // New values go into both the display list and the document's list, and the saver
            // turns the default text into the stored value.
            foreach (var value in newUfValues)
            {
                viewModel.DocumentFieldList.Add(value);
                viewModel.Document.UserFieldValues.Add(value);
                var saver = UserfieldValueSaverFactory.Create(value, value.DisplayText);
                saver.TryAssignValue();
            }
            newUfValues.Clear();
            // Disabled fields are kept in their own list. The row group with the most disabled
            // fields serves as the template, and blank copies of it are created for the new row.
            // For example, with groups of 2 fields for row 1 and 3 fields for row 2, row 2's three
            // fields are copied.
            var disableuUfGroups = viewModel.DisableFieldList.Where(x => x.TableName == listTableName).GroupBy(x => x.RowIndex);
            var protoType = disableuUfGroups.Where(x => x.Count() == disableuUfGroups.Max(y => y.Count())).FirstOrDefault();            
            if (protoType != null)
            {
                foreach (var pUF in protoType)
                {
                    var newUF = new UserfieldValue
                    {
                        DocumentId = viewModel.Document.Id,
                        Id = 0,
                        DisplayText = string.Empty,
                        PrjDocSettingUserFieldId = pUF.PrjDocSettingUserFieldId,
                        PrjDocSettingUserField = pUF.PrjDocSettingUserField,
                        FieldOptions = pUF.FieldOptions,
                        TableName = listTableName,
                        RowIndex = curItemCount + 1,
                        RowStatus = RowStatusType.Added
                    };
                    newUfValues.Add(newUF);
                }

                // These copies go into DisableFieldList and the document's values, not into
                // DocumentFieldList, so they are stored but not shown as cells.
                foreach (var value in newUfValues)
                {
                    viewModel.DisableFieldList.Add(value);
                    viewModel.Document.UserFieldValues.Add(value);
                }
            }

            // Inserts at 0-based position curItemCount, the end of the table. UpdateUI then
            // rebuilds every row from the view model anyway.
            tableView.Adapter.AddRow(curItemCount, null, newRowlist);
            tableView.GetCellRecyclerView().GetAdapter().NotifyItemInserted(curItemCount);
            UpdateUI();
            tableView.Adapter.NotifyDataSetChanged();

        }

        /// <summary>
        /// Raised by the table adapter for a cell's action button. The column becomes the working
        /// field and the matching action sheet is shown.
        /// </summary>
        private void HandleActionEvent(UserfieldValue uf)
        {
            SelectUserfieldId = uf.PrjDocSettingUserFieldId;
            InitActionView(GenerateActionMenus(uf));
        }

        /// <summary>
        /// Returns true only when the view model is ready, some field belongs to a table, this
        /// table has a value with RowIndex above 0, and the cell adapter is missing or empty. That
        /// is the case where rows exist but have not been drawn yet.
        /// </summary>
        private bool ShouldShowloading()
        {
            if (viewModel.IsReady && viewModel.DocumentFieldList != null)
            {
                var uf = viewModel.DocumentFieldList.FirstOrDefault(x => !string.IsNullOrEmpty(x.PrjDocSettingUserField.TableName));
                if (uf == null)
                    return false;
                var tableName = listTableName;
                var uflist = viewModel.DocumentFieldList.Where(x => x.TableName == tableName).ToList();
                if (!uflist.Any())
                    return false;
                var recyclerAdapter = tableView.Adapter.GetCellRecyclerViewAdapter();
                return uflist.Max(x => x.RowIndex) > 0 && (recyclerAdapter == null || recyclerAdapter.ItemCount <= 0);
            }
            return false;
        }

        /// <summary>
        /// Loads all related documents of the document on a background task and refreshes an open
        /// related-document popup. When a non-empty checkDownloadIds is given, it also asks sync to
        /// download every related id not found locally. With no related list the state goes
        /// straight to Done.
        /// </summary>
        private void LoadRelatedDocuments(IList<long> checkDownloadIds = null)
        {
            if (viewModel.IsReady)
            {
                if (viewModel.Document.RelatedDocuments == null)
                {
                    RelatedDocLoadingStatues = LoadingStatues.Done;
                    return;
                }
                // Without a chosen row or a table name there is no cell to filter for, so nothing
                // is loaded.
                if (EditRow == 0 || string.IsNullOrEmpty(listTableName))
                    return;

                Task.Run(() =>
                {
                    var Ids = viewModel.Document.RelatedDocuments.Select(x => x.RelatedDocumentId).ToList();

                    RelatedDoucmentList = presenter.LoadDocumentsByIds(Ids, true);

                    // The checks run in this order, so each run moves the state one step:
                    // Uploading to Uploaded, Uploaded to Loading, Loading to Loaded, Loaded to
                    // Done. Because Loaded is checked before Loading, a Loading state becomes
                    // Loaded, not Done, in one run. Downloading and Done stay unchanged.
                    if (RelatedDocLoadingStatues == LoadingStatues.Loaded)
                        RelatedDocLoadingStatues = LoadingStatues.Done;
                    if (RelatedDocLoadingStatues == LoadingStatues.Loading)
                        RelatedDocLoadingStatues = LoadingStatues.Loaded;
                    if (RelatedDocLoadingStatues == LoadingStatues.Uploaded)
                        RelatedDocLoadingStatues = LoadingStatues.Loading;
                    if (RelatedDocLoadingStatues == LoadingStatues.Uploading)
                        RelatedDocLoadingStatues = LoadingStatues.Uploaded;
                    // Finds the value of the selected row and column; without it the popup list is
                    // left as it was and no downloads are requested.
                    var docdata = viewModel.DocumentFieldList.FirstOrDefault(x => x.TableName == listTableName && x.RowIndex == EditRow && x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserField.Type == UserFieldType.RelatedDocument && x.PrjDocSettingUserFieldId == SelectUserfieldId);
                    if (docdata == null)
                        return;
                    PopUpRelatedDocList = RelatedDoucmentList.Where(x => docdata.UserfieldDocumentValues.Any(y => y.DocumentId == x.Id)).ToList();

                    // Views may only be touched on the UI thread. An open popup showing either
                    // related-document adapter is refreshed; the attachment adapter is left alone.
                    UIHandler.Post(() =>
                    {
                        if (popupWindow != null && popupWindow.IsShowing && !(displayListView.Adapter is PopupDocAttachmentListAdapter))
                        {
                            var adapter = displayListView.Adapter as BaseAdapter;
                            adapter.NotifyDataSetChanged();
                        }
                    });

                    // Each related id missing from the loaded list is requested twice: once in a
                    // batch of related documents, and once as the latest accessible revision of
                    // that document.
                    if (checkDownloadIds != null && checkDownloadIds.Any())
                    {
                        var downloadReqData = new List<ItemSync>();
                        var prodownloadReqIds = new List<long>();
                        foreach (var docId in Ids)
                        {
                            var doc = RelatedDoucmentList.FirstOrDefault(x => x.Id == docId);
                            if (doc == null)
                            {
                                downloadReqData.Add(new ItemSync { Id = docId, Timestamp = doc != null ? doc.Timestamp : 0 });
                                prodownloadReqIds.Add(docId);
                            }
                        }
                        if (downloadReqData.Any())
                        {
                            SyncFactory.DownloadRelatedDocs(null, downloadReqData.ToArray());
                        }
                        if (prodownloadReqIds.Any())
                        {
                            foreach (var docId in prodownloadReqIds)
                                SyncFactory.DownloadLatestAccessibleRevision(null, docId);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Starts downloading one attachment, unless the device is offline. A listener for that id
        /// is registered before the request is queued, so progress events reach
        /// DownloadTaskListener. PDF attachments also get their thumbnail downloaded.
        /// </summary>
        public void EnqueueAttachmentRequest(int attachmentID)
        {
            if (!RunTime.SyncConnectionManager.NetworkConnected)
            {
                return;
            }
            Task.Run(() =>
            {
                var listener = new DownloadTaskListener { ListeningID = attachmentID };
                listener.DownloadEvent += DownloadTaskListener;
                FileDownloadMonitor.AddTaskListener(listener);
                SyncFactory.DownloadAttachmentByID(null, attachmentID);
                var attach = viewModel.Document.Attachments.FirstOrDefault(x => x.Id == attachmentID);
                if(DocumentManager.IsPdfFile(attach.RealImagePath))
                    SyncFactory.DownloadAttachmentThumb(null, attachmentID);
            });
        }

        /// <summary>
        /// Progress callback for an attachment download. It updates the matching task and its
        /// visible row. When a download finishes, it starts exactly one more: the first task marked
        /// waiting, or, in download-all mode, the first other task that is not yet downloaded.
        /// </summary>
        private void DownloadTaskListener(FileDownloadInfo e)
        {
            var task = DownloadAttachmentManager.GetTaskByID(downloadAttachmentTag, e.ID);
            if (task != null)
            {
                Log.Debug("DownloadProgressListener", "Download-----> " + e.Precnet.ToString());
                task.UpdateDownLoadProgress(e);
                UpdateListViewItem(task, e);

                if (e.IsFinshed)
                {
                    foreach (var downloadinfo in DownloadAttachmentManager.DownloadtaskList[downloadAttachmentTag])
                    {
                        if (downloadinfo.IsWatting || (!downloadinfo.IsDownloaded && isDownloadAll && downloadinfo.Id != task.Id))
                        {
                            downloadinfo.IsDownloading = true;
                            var id = downloadinfo.Id;
                            EnqueueAttachmentRequest(id);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlinks a related document (docId) or an attachment (attId) from the current row after
        /// the user confirms. When both are positive, the attachment branch runs last and wins. The
        /// value is rewritten without that id, the cell and popup are refreshed, and for documents
        /// that are already saved the change is persisted.
        /// </summary>
        public void SaveUserFields(long docId, int attId)
        {
            if (docId > 0 || attId > 0)
            {
                Action action = () =>
                {
                    UserfieldValue uf = null;
                    string value = "";
                    if (docId > 0)
                    {
                        uf = viewModel.Document.UserFieldValues.FirstOrDefault(x => x.TableName == listTableName && x.RowIndex == EditRow && x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserField.Type == UserFieldType.RelatedDocument && x.PrjDocSettingUserFieldId == SelectUserfieldId);
                        value = docId.ToString();
                    }
                    if (attId > 0)
                    {
                        uf = viewModel.Document.UserFieldValues.FirstOrDefault(x => x.TableName == listTableName && x.RowIndex == EditRow && x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserField.Type == UserFieldType.Attachment && x.PrjDocSettingUserFieldId == SelectUserfieldId);
                        value = attId.ToString();
                    }

                    if (uf == null || string.IsNullOrEmpty(value))
                        return;
                    // Removes one id from the comma list. For example "12,34,56" with 34 removed
                    // becomes "12,56". A value without the id is rejoined unchanged.
                    var oldValue = uf.UFValue;

                    if (!string.IsNullOrEmpty(oldValue))
                    {
                        var strList = oldValue.TrimedSplit(",").ToList();
                        if (strList.Contains(value))
                        {
                            strList.Remove(value);
                        }

                        oldValue = string.Join(",", strList.ToArray());
                    }
                    var saver = UserfieldValueSaverFactory.Create(uf, oldValue);
                    saver.TryAssignValue();
                    uf.UFValue = oldValue;
                    // The action runs on a background task, so cell and popup updates are posted
                    // to the UI thread.
                    UIHandler.Post(() =>
                    {
                        UpdateTableCell(uf);
                    });
                    UIHandler.Post(UpdatePopupWidowUI);
                    if (docId > 0)
                        UpdateRelatedDocs();
                    // A document that has not been saved yet has nothing on the server, so only
                    // the local value changes.
                    if (viewModel.Document.IsNewDocument)
                        return;
                    DocumentManager.SaveUserFieldValue(uf, false, value, true);
                };
                string title = docId > 0 ? "Remove Document" : "Remove Attachment";
                string msg = attId > 0 ? "Removing this attachment will un-link it from this row. What would you like to do?" : "Removing this Form will un-link it from this row. What would you like to do?";
                // Button index 1 is "Remove". Any other choice discards the pending action without
                // running it.
                var alter = new Views.AlertView(title, msg, null, new string[] { "Cancel", "Remove" }, null, Context, AlertViewStyle.Alert, (s, e) =>
                {
                    if (e == 1)
                    {
                        Task.Run(action);
                    }
                    else
                    {
                        action = null;
                    }
                });
                alter.Show();
            }
        }

        /// <summary>
        /// Replaces the cell that shows this value. The column is the field's ColumnIndex and the
        /// row is RowIndex - 1, because table rows are 0-based while RowIndex starts at 1.
        /// </summary>
        private void UpdateTableCell(UserfieldValue uf)
        {
            Cell cell = tableView.Adapter.GetCellItem(uf.PrjDocSettingUserField.ColumnIndex, uf.RowIndex - 1) as Cell;
            if (cell != null)
            {
                cell.value = uf;
                tableView.Adapter.ChangeCellItem(uf.PrjDocSettingUserField.ColumnIndex, uf.RowIndex - 1, cell);
            }
        }

        /// <summary>
        /// Fills listTableName from the first table field when it is empty. It reloads related
        /// documents only while the popup is open, so table rebuilds do not trigger loads on their
        /// own.
        /// </summary>
        private void UpdateRelatedDocs()
        {
            if (viewModel.DocumentFieldList != null && viewModel.DocumentFieldList.Any())
            {
                if (string.IsNullOrEmpty(listTableName))
                {
                    var task = viewModel.DocumentFieldList.FirstOrDefault(x => !string.IsNullOrEmpty(x.TableName));
                    if (task != null)
                    {
                        listTableName = task.TableName;
                    }
                }
                if (popupWindow != null && popupWindow.IsShowing)
                    LoadRelatedDocuments();
            }
        }

        /// <summary>
        /// Called when a document upload finishes. The pending id recorded in DicRelateDoc is
        /// swapped for the permanent id in its row's related-document value, the link is added to
        /// the document's related list, and loading restarts. For example "7,12" with 7 mapped to
        /// 40 becomes "12,40"; Distinct drops the new id if it was already present.
        /// </summary>
        public void HandleUploadDocumentCompleted(long documentId)
        {
            if (DicRelateDoc.ContainsKey(documentId))
            {
                var rowDetail = DicRelateDoc[documentId];
                int rowid = rowDetail.RowIndex;
                var newId = DocumentIdItemManager.Current.GetPositiveId(documentId);
                var ufValue = viewModel.Document.UserFieldValues.FirstOrDefault(x => x.RowIndex == rowid && x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserField.Type == UserFieldType.RelatedDocument && x.PrjDocSettingUserFieldId == rowDetail.PrjDocSettingUserfieldId);
                if (ufValue != null)
                {
                    var tempValueList = ufValue.Value.TrimedSplit(",").ToList();
                    tempValueList.Remove(documentId.ToString());
                    tempValueList.Add(newId.ToString());
                    tempValueList = tempValueList.Distinct().ToList();
                    var saver = UserfieldValueSaverFactory.Create(ufValue, string.Join(",", tempValueList.ToArray()));
                    saver.TryAssignValue();
                    ufValue.UFValue = string.Join(",", tempValueList.ToArray());
                    presenter.SetUFDisplayText(ufValue);
                    // New documents keep the change locally; saved documents persist the field
                    // with the new id.
                    if (!viewModel.Document.IsNewDocument)
                        DocumentManager.SaveUserFieldValue(ufValue, true, newId.ToString(), true);
                }
                UpdateUI();
                // The entry is removed only after the value is updated, so an open popup keeps
                // showing the row as "Uploading" until then.
                lock (_lockObject)
                {
                    DicRelateDoc.Remove(documentId);
                }
                viewModel.Document.RelatedDocuments.Add(new CxRelatedDocument() { DocumentId = _Activity.Document.Id, RelatedDocumentId = newId, Code = "R", Id = Ioc.Resolve<IDocumentService>().GetRelatedNextId() });
                // Setting the state back to Loading makes the next LoadRelatedDocuments run show
                // "Loading" and then advance toward Done.
                RelatedDocLoadingStatues = LoadingStatues.Loading;
                UpdateRelatedDocs();
            }
        }

        /// <summary>
        /// Sync completion hook. The request type is matched by assembly-qualified type name, and
        /// each matching branch runs; a null request is ignored after the base handler runs.
        /// </summary>
        protected override void HandleSyncTaskCompleted(object sender, SyncRequest e)
        {
            base.HandleSyncTaskCompleted(sender, e);
            if (e == null)
                return;
            if (e.SplitterObjectType == typeof(UploadDocumentsRequest).AssemblyQualifiedName)
            {
                // A finished document upload re-enables the host's save button after the id swap.
                HandleUploadDocumentCompleted(e.ObjectId);
                _Activity.SetSaveButtonEnable(true);
            }
            if (e.SplitterObjectType == typeof(UploadAttachmentByIdRequest).AssemblyQualifiedName)
            {
                // Attachment uploads are tracked by int ids, so the request's object id is
                // narrowed to int to look up the row.
                var attId = (int)e.ObjectId;
                if (DicAttachment.ContainsKey(attId))
                {

                    var rowid = DicAttachment[attId];
                    var attachs = Ioc.Resolve<IAttachmentService>().GetAttachments(viewModel.Document.Id).Where(x => !string.IsNullOrEmpty(x.Description)).ToList();
                    var oldAttach = viewModel.Document.Attachments.FirstOrDefault(x => x.Id == attId);

                    // The uploaded attachment is found again among the stored attachments by the
                    // same table, row and non-empty description as the local one. Its id then
                    // replaces the local id in the document's list and in the row's comma value.
                    CxAttachment newAttach = attachs.FirstOrDefault(x => x.UFTableName == listTableName && x.UFRowIndex == rowid && !string.IsNullOrEmpty(x.Description) && x.Description == oldAttach.Description);
                    var ufValue = viewModel.Document.UserFieldValues.FirstOrDefault(x => x.TableName == listTableName && x.RowIndex == rowid && x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserField.Type == UserFieldType.Attachment && x.PrjDocSettingUserFieldId == oldAttach.PrjDocSettingUserfieldId);
                    if (ufValue != null && newAttach != null)
                    {
                        var tempAttachs = viewModel.Document.Attachments.ToList();
                        tempAttachs.Remove(oldAttach);
                        tempAttachs.Add(newAttach);
                        viewModel.Document.Attachments = tempAttachs;
                        // For example "5,9" with local id 9 and server id 21 becomes "5,21"; the
                        // new id is appended at the end.
                        var tempValueList = ufValue.Value.TrimedSplit(",").ToList();
                        tempValueList.Remove(e.ObjectId.ToString());
                        tempValueList.Add(newAttach.Id.ToString());
                        var saver = UserfieldValueSaverFactory.Create(ufValue, string.Join(",", tempValueList.ToArray()));
                        saver.TryAssignValue();
                        ufValue.UFValue = string.Join(",", tempValueList.ToArray());
                        presenter.SetUFDisplayText(ufValue);
                        // Here the save passes an empty changed-value text, unlike the
                        // related-document path, which passes the new id.
                        if (!viewModel.Document.IsNewDocument)
                            DocumentManager.SaveUserFieldValue(ufValue, true, string.Empty, false);
                    }
                    UpdateUI();
                    lock (_lockObject)
                    {
                        DicAttachment.Remove(attId);
                    }
                }
            }
            // A finished document download moves Downloading back to Loading so the following load
            // can advance it, then reloads while the popup is open.
            if (e.SplitterObjectType == typeof(DownloadLatestAccessibleRevisionRequest).AssemblyQualifiedName ||
                e.SplitterObjectType == typeof(DownloadRelatedDocumentsRequest).AssemblyQualifiedName)
            {
                if (RelatedDocLoadingStatues == LoadingStatues.Downloading)
                    RelatedDocLoadingStatues = LoadingStatues.Loading;
                UpdateRelatedDocs();
            }
        }

        /// <summary>
        /// Handles every cell tap. Taps are ignored while the loading indicator is visible. The
        /// tapped cell briefly shows a highlight color and its original color is restored after 100
        /// ms. Action cells reorder or delete rows; data cells open the editor for their field
        /// type.
        /// </summary>
        private void TableCellClick(object sender, TableView.CellEventArgs e)
        {
            if (Indicator.Visibility == ViewStates.Visible)
                return;
            MyCellViewHolder myCell = e.CellView as MyCellViewHolder;
            global::Android.Graphics.Color origianlColor = (myCell.ItemView.Background as ColorDrawable).Color;

            e.CellView.ItemView.SetBackgroundColor(global::Android.Graphics.Color.ParseColor("#A9A9A9"));
            UIHandler.PostDelayed(() =>
            {
                e.CellView.ItemView.SetBackgroundColor(origianlColor);
            }, 100);
            Cell cell = tableView.Adapter.GetCellItem(e.Column, e.Row) as Cell;
            if (cell != null)
            {
                // EditRow is set for every tap, including action cells, so later popups and saves
                // target this row.
                EditRow = e.Row + 1;
                if (!myCell.Disable && cell.OperatingCell)
                {
                    switch (cell.actionType)
                    {
                        // Deleting the row at 1-based index r marks its Added values Removed and
                        // moves each later row up one. For example, deleting row 2 of 4 removes
                        // row 2 and turns rows 3 and 4 into 2 and 3. Removed values stay in the
                        // lists, and UpdateUI skips them because it only builds rows from Added
                        // values.
                        case CellActionType.Delete:
                            var uf = viewModel.DocumentFieldList.FirstOrDefault(x => !string.IsNullOrEmpty(x.PrjDocSettingUserField.TableName));
                            var tempUflist = viewModel.DocumentFieldList.Where(x =>x.TableName == listTableName && x.RowStatus == RowStatusType.Added && x.RowIndex > e.Row+1).ToList();
                            var disableTempUflist = viewModel.DocumentFieldList.Where(x => x.TableName == listTableName && x.RowStatus == RowStatusType.Added && x.RowIndex == e.Row + 1).ToList();
                            foreach (var item in disableTempUflist)
                            {
                                item.RowStatus = RowStatusType.Removed;
                                var _cell1 = tableView.Adapter.GetCellItem(item.PrjDocSettingUserField.ColumnIndex, item.RowIndex - 1) as Cell;
                                _cell1.value = item;
                            }
                            // After a value's RowIndex drops by one, its cell is looked up at the
                            // new 0-based position and given the value.
                            foreach (var item in tempUflist)
                            {
                                item.RowIndex = item.RowIndex - 1;
                                var _cell = tableView.Adapter.GetCellItem(item.PrjDocSettingUserField.ColumnIndex, item.RowIndex - 1) as Cell;
                                _cell.value = item;
                            }

                            // Disabled fields get the same shift and removal so they stay aligned
                            // with the visible rows.
                            tempUflist = viewModel.DisableFieldList.Where(x => x.TableName == listTableName && x.RowStatus == RowStatusType.Added && x.RowIndex > e.Row + 1).ToList();
                            disableTempUflist = viewModel.DisableFieldList.Where(x => x.TableName == listTableName && x.RowStatus == RowStatusType.Added && x.RowIndex == e.Row + 1).ToList();
                            foreach (var item in tempUflist)
                            {
                                item.RowIndex = item.RowIndex - 1;
                            }
                            foreach (var item in disableTempUflist)
                            {
                                item.RowStatus = RowStatusType.Removed;
                            }
                            UpdateUI();
                            tableView.Adapter.NotifyDataSetChanged();
                            break;
                        // Swaps the tapped row with the one above by exchanging RowIndex values.
                        // For example, with e.Row 2 (third row), row 3's values become 2 and row
                        // 2's become 3. The top row (e.Row 0) cannot move up.
                        case CellActionType.Up:
                            {
                                if (e.Row > 0)
                                {
                                    var uf1 = viewModel.DocumentFieldList.FirstOrDefault(x => !string.IsNullOrEmpty(x.PrjDocSettingUserField.TableName));
                                    var tempUflist1 = viewModel.DocumentFieldList.Where(x => x.TableName == listTableName && x.RowStatus == RowStatusType.Added && x.RowIndex == e.Row+1).ToList();
                                    var tempUflist2 = viewModel.DocumentFieldList.Where(x => x.TableName == listTableName && x.RowStatus == RowStatusType.Added && x.RowIndex == e.Row).ToList();
                                    foreach (var item in tempUflist1)
                                    {
                                        item.RowIndex = e.Row;
                                    }
                                    foreach (var item in tempUflist2)
                                    {
                                        item.RowIndex = e.Row + 1;
                                    }
                                    // Disabled fields are swapped the same way so hidden values
                                    // follow their row.
                                    tempUflist1 = viewModel.DisableFieldList.Where(x => x.TableName == listTableName && x.RowStatus == RowStatusType.Added && x.RowIndex == e.Row + 1).ToList();
                                    tempUflist2 = viewModel.DisableFieldList.Where(x => x.TableName == listTableName && x.RowStatus == RowStatusType.Added && x.RowIndex == e.Row).ToList();
                                    foreach (var item in tempUflist1)
                                    {
                                        item.RowIndex = e.Row;
                                    }
                                    foreach (var item in tempUflist2)
                                    {
                                        item.RowIndex = e.Row + 1;
                                    }
                                    UpdateUI();
                                    tableView.Adapter.NotifyDataSetChanged();
                                }
                                break;
                            }
                        // Swaps the tapped row with the one below. The last row, whose 0-based
                        // index equals the item count minus one, cannot move down.
                        case CellActionType.down:
                            {
                                if (e.Row < tableView.GetCellRecyclerView().GetAdapter().ItemCount - 1 )
                                {
                                    var uf2 = viewModel.DocumentFieldList.FirstOrDefault(x => !string.IsNullOrEmpty(x.PrjDocSettingUserField.TableName));
                                    var tempUflist1 = viewModel.DocumentFieldList.Where(x => x.TableName == listTableName && x.RowStatus == RowStatusType.Added && x.RowIndex == e.Row + 1).ToList();
                                    var tempUflist2 = viewModel.DocumentFieldList.Where(x => x.TableName == listTableName && x.RowStatus == RowStatusType.Added && x.RowIndex == e.Row + 2).ToList();
                                    foreach (var item in tempUflist1)
                                    {
                                        item.RowIndex = e.Row + 2;
                                    }
                                    foreach (var item in tempUflist2)
                                    {
                                        item.RowIndex = e.Row + 1;
                                    }
                                    tempUflist1 = viewModel.DisableFieldList.Where(x => x.TableName == listTableName && x.RowStatus == RowStatusType.Added && x.RowIndex == e.Row + 1).ToList();
                                    tempUflist2 = viewModel.DisableFieldList.Where(x => x.TableName == listTableName && x.RowStatus == RowStatusType.Added && x.RowIndex == e.Row + 2).ToList();
                                    foreach (var item in tempUflist1)
                                    {
                                        item.RowIndex = e.Row + 2;
                                    }
                                    foreach (var item in tempUflist2)
                                    {
                                        item.RowIndex = e.Row + 1;
                                    }
                                    UpdateUI();
                                    tableView.Adapter.NotifyDataSetChanged();
                                }
                                break;
                            }
                    }
                }
                // Data cells open the type-specific editor, but only when CanEditUF allows it; the
                // chosen value becomes the base class's selected value.
                if (!cell.OperatingCell)
                {
                    var tv = cell.GetData() as UserfieldValue;
                    if (CanEditUF(tv))
                    {
                        SeletedUserfieldValue = tv;
                        SelectedUserfieldType = tv.PrjDocSettingUserField.UserField.Type;
                        PerformanceUserfield(tv);
                    }
                }
            }
        }

        /// <summary>
        /// After an edited value changes, its display text is recomputed, action buttons are
        /// refreshed when the field drives one, and the table is redrawn.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.HandlePropertyChanged(sender, e);

            if (viewModel != null && SeletedUserfieldValue != null)
            {
                presenter.SetUFDisplayText(SeletedUserfieldValue);
                if (viewModel.ActionButtonPrjUFIds.Contains(SeletedUserfieldValue.PrjDocSettingUserFieldId))
                {
                    presenter?.RefreshActionButton();
                }
                tableView.Adapter.NotifyDataSetChanged();
                UpdateUI();
            }
        }

        /// <summary>
        /// Fills the selector for a cascading field. Multi-select settings come from the first
        /// option's selectable field. Only level-0 options are listed at first, and the options
        /// whose Path appears in the comma-separated value are preselected. For example the value
        /// "p1,p2" preselects the options with Path p1 and p2.
        /// </summary>
        protected override void PrepareCascadingUserfieldparameter(DocFormSelectViewFragment controller, UserfieldValue item, int index, bool isFromRegistersearch = false)
        {
            var options = item.FieldOptions;

            if (options.FirstOrDefault() != null && options.FirstOrDefault().SelectableUserField != null)
            {
                var selectableUF = options.FirstOrDefault().SelectableUserField;
                controller.IsMultiSelected = selectableUF.IsMultipleAllowed;
                controller.cascMultiMode = (selectableUF.MultipleMode.HasValue == true) ? selectableUF.MultipleMode.Value : CascadingMultipleMode.Default;
            }
            var ufOptions = options.Where(x => x.Level == 0);
            foreach (var ufOption in ufOptions)
            {
                controller.UserFieldOptionList.Add(ufOption);
            }
            var paths = item.Value?.Split(",");
            if (!string.IsNullOrEmpty(item.Value))
            {
                controller.selectedOptions = DocumentManager.GetSelectedUFOptions(options, item.Value).Where(x => paths.Contains(x.Path)).ToList();
            }
            controller.OriginUserFieldOptionList = new List<UserFieldOption>();
            controller.AllUserFieldOptionList = options;
            controller.IsCascading = true;
        }

        /// <summary>
        /// Fills a plain selector: a leading "no selection" entry with an empty code, then every
        /// field option, with the current value marked.
        /// </summary>
        protected override void PrepareSelectUserfieldParameter(DocFormSelectViewFragment controller, UserfieldValue item)
        {
            controller.UserFieldOptionList.Add(new UserFieldOption() { Code = string.Empty, Description = NO_SELECTION_DISPLAY_TEXT, DisplayText = NO_SELECTION_DISPLAY_TEXT });
            foreach (var userfieldOption in item.FieldOptions)
            {
                controller.UserFieldOptionList.Add(userfieldOption);
            }
            controller.IsCascading = false;
            controller.SelectedValue = item.Value;
        }
        /// <summary>
        /// Opens the editor that fits the tapped field's type. Attachment and related-document
        /// fields instead select the column, build the popup list and open the popup with
        /// download-all mode off. Types not listed do nothing.
        /// </summary>
        public void PerformanceUserfield(UserfieldValue ufValue)
        {
            switch (ufValue.PrjDocSettingUserField.UserField.Type)
            {
                // The field types are read under the contract's names (Text, Number, Date, Select).
                case UserFieldType.CurrencyField:
                case UserFieldType.Number:
                case UserFieldType.Text:
                    GoToTextNumCurrView(ufValue);
                    break;
                case UserFieldType.Date:
                    GoToDateFieldView(ufValue);
                    break;
                case UserFieldType.CheckBox:
                    GoToCheckBoxFieldView(ufValue);
                    break;
                case UserFieldType.RadioBox:
                    GoToRadioFieldView(ufValue);
                    break;
                case UserFieldType.Contact:
                    GoToContactView(ufValue, _Activity.ProjectDocSetting);
                    break;
                case UserFieldType.Select:
                case UserFieldType.Cascading:
                case UserFieldType.TranslatedText:
                    GoToSelectFieldView(ufValue, EditRow);
                    break;
                // Opens the popup as the attachment list (first flag). SetPopupWidow closes it
                // instead when it is already showing.
                case UserFieldType.Attachment:
                    {
                        SelectUserfieldId = ufValue.PrjDocSettingUserFieldId;
                        SetupPopDataList(ufValue);
                        isDownloadAll = false;
                        SetPopupWidow(true, false);
                        break;
                    }
                case UserFieldType.RelatedDocument:
                    {
                        SelectUserfieldId = ufValue.PrjDocSettingUserFieldId;
                        SetupPopDataList(ufValue);
                        isDownloadAll = false;
                        SetPopupWidow(false, true);
                        break;
                    }
            }
        }

        /// <summary>
        /// Shows an action sheet whose buttons are the menu keys. A button index selects the
        /// handler at the same position, and a negative index, such as a cancel, runs nothing.
        /// </summary>
        private void InitActionView(IList<KeyValuePair<string, Action>> actionMenus)
        {
            var actionHandlers = actionMenus.Select(x => x.Value).ToList();
            UIHandler.Post(() =>
            {
                CreatedActionsView = new AlertView("What would you like to do?", null, "Cancel", actionMenus.Select(x => x.Key).ToArray(),
                null, this.Activity, AlertViewStyle.ActionSheet, (s, e) =>
                {
                    if (e > -1)
                    {
                        actionHandlers[e]?.Invoke();
                    }
                });
                CreatedActionsView.Show();
            });
        }
        /// <summary>
        /// Builds the action menu for a cell. Attachment fields get camera, existing photo and file
        /// entries. Related-document fields get one "Create" entry per document setting that allows
        /// new documents and passes the field's type restriction, plus "Choose Existing Document".
        /// </summary>
        private IList<KeyValuePair<string, Action>> GenerateActionMenus(UserfieldValue data)
        {
            var actionMenus = new List<KeyValuePair<string, Action>>
            {};
            if (data.PrjDocSettingUserField.UserField.Type == UserFieldType.Attachment)
            {
                actionMenus.Add(new KeyValuePair<string, Action>("Add Attachment", () =>
                {
                    isAddAttachmentFromCamera = true;
                    AddAttachment(true);
                }));
                actionMenus.Add(new KeyValuePair<string, Action>("Choose Existing Photo", () =>
                {
                    isAddAttachmentFromCamera = false;
                    AddAttachment(false);
                }));
                actionMenus.Add(new KeyValuePair<string, Action>("Choose File", () =>
                {
                    _Activity.ChooseFile(false, EditRow, listTableName, SelectUserfieldId);
                }));
            }
            else
            {
                var settingServices = Ioc.Resolve<IDocumentSettingService>();
                var splitDbStateIds = viewModel.PrjDocSetting.GetDocListSplitByPrjStatusId(viewModel.Document.PrjDocSettingDocStatusId, viewModel.Document.IsNewDocument);
                var list = settingServices.GetPrjDocSettings(splitDbStateIds);
                Utilities.ForEach(list, (prjDocSetting) =>
                {
                    if (prjDocSetting != null && prjDocSetting.IsAllowCreateNew && data.PrjDocSettingUserField.DocListUserField != null && (data.PrjDocSettingUserField.DocListUserField.IsApplyToAllDocType || data.PrjDocSettingUserField.DocListUserField.CheckRestrict(prjDocSetting.Id)))
                    {
                        actionMenus.Add(new KeyValuePair<string, Action>("Create " + prjDocSetting.DocumentSetting.Code, () =>
                        {
                            // Document id 0 opens the detail screen for a new document of that
                            // setting.
                            DocumentDetailActivity.StartActivity(this, 0, prjDocSetting.Id, this);
                        }));
                    }
                });
                // Shows the add popup with the documents already linked to this cell excluded, via
                // PopUpRelatedDocList.
                actionMenus.Add(new KeyValuePair<string, Action>("Choose Existing Document", () =>
                {
                    var docdata = viewModel.DocumentFieldList.FirstOrDefault(x => x.TableName == listTableName && x.RowIndex == EditRow && x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserField.Type == UserFieldType.RelatedDocument && x.PrjDocSettingUserFieldId == SelectUserfieldId);
                    if (docdata != null)
                    {
                        PopUpRelatedDocList = RelatedDoucmentList.Where(x => docdata.UserfieldDocumentValues.Any(y => y.DocumentId == x.Id)).ToList();
                    }
                    else
                    {
                        PopUpRelatedDocList = new List<CxDocument>();
                    }
                    isDownloadAll = false;
                    SetPopupWidow(false, true, true);
                }));
            }
            return actionMenus;
        }

        /// <summary>
        /// Redraws after the table name changes; the extra notify runs only once the fragment is
        /// added and a name is set.
        /// </summary>
        public void SwitchListTable()
        {
            UpdateUI();
            if (IsAdded && !string.IsNullOrEmpty(listTableName))
            {
                tableView.Adapter.NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Rebuilds headers and rows from the view model on a background task, then applies them on
        /// the UI thread. Cells missing from a row get blank values, and those blanks are added to
        /// the document afterwards.
        /// </summary>
        public void UpdateUI()
        {
            // The first table field names the table; nothing is rebuilt until the fragment is added and a table name is set.
            if (IsAdded)
                UpdateRelatedDocs();
            if (IsAdded && !string.IsNullOrEmpty(listTableName))
            {
                UpdatePopupWidowUI();

                Task.Run(() =>
                {
                    if (viewModel.DocumentFieldList != null)
                    {
                        var uf = viewModel.DocumentFieldList.FirstOrDefault(x => !string.IsNullOrEmpty(x.PrjDocSettingUserField.TableName) && x.TableName == listTableName);
                        if (uf == null)
                            return null;
                        var ufs = viewModel.DocumentFieldList.Where(x => x.TableName == listTableName).ToList();
                        // Column count is the number of distinct column indexes plus 3 action
                        // columns. For example, indexes 0, 1 and 2 give 6, and the header loop
                        // adds headers only for the indexes that have a field.
                        var cols = ufs.GroupBy(x => x.PrjDocSettingUserField.ColumnIndex).ToList().Count + 3;
                        var colsTem = cols;
                        this.cols = cols;
                        List<IColumnHeader> newColumnHeaders = new List<IColumnHeader>();
                        List<IList<ICell>> newRowlist = new List<IList<ICell>>();
                        List<UserfieldValue> newUfValues = new List<UserfieldValue>();
                        for (int i = 0; i < colsTem; i++)
                        {
                            uf = ufs.FirstOrDefault(x => x.PrjDocSettingUserField.ColumnIndex == i);
                            if (uf != null)
                            {
                                // A header is disabled when its field is not editable, and each
                                // cell copies the disabled flag of the header at the same
                                // position.
                                newColumnHeaders.Add(new ColumnHeader(uf.PrjDocSettingUserField.UserField.Description.GetDecodeHTMLString()) { Disable = !CanEditUF(uf) });
                            }

                        }
                        int maxRow = 0;
                        // Rows come only from Added values. maxRow is their highest RowIndex, or
                        // 0, which builds no rows.
                        ufs = viewModel.DocumentFieldList.Where(x => x.TableName == listTableName && x.RowStatus == RowStatusType.Added).ToList();
                        if(ufs.Count == 0)
                        {
                            maxRow = 0;
                        }
                        else

                        {
                            maxRow = ufs.Max(x => x.RowIndex);
                        }

                        
                        for (int i = 0; i < maxRow; i++)
                        {
                            List<ICell> rowlist = new List<ICell>();

                            var iclist = ufs.Where(x => x.RowIndex == i + 1).OrderBy(x=>x.PrjDocSettingUserField.ColumnIndex);
                            for (int j = 0; j < colsTem; j++)
                            {
                                // When a row lacks a column, a blank value is made from another
                                // value in the same column and collected in the third tuple item.
                                // Columns no Added value has are skipped.
                                var foritem = iclist.FirstOrDefault(x => x.PrjDocSettingUserField.ColumnIndex == j);
                                if (foritem == null)
                                {
                                    var item = ufs.FirstOrDefault(x => x.PrjDocSettingUserField.ColumnIndex == j);
                                    if (item == null)
                                        continue;
                                    foritem = new UserfieldValue()
                                    {
                                        DocumentId = viewModel.Document.Id,
                                        Id = 0,
                                        DisplayText = string.Empty,
                                        PrjDocSettingUserFieldId = item.PrjDocSettingUserFieldId,
                                        PrjDocSettingUserField = item .PrjDocSettingUserField,
                                        FieldOptions = item.FieldOptions,
                                        TableName = listTableName,
                                        RowIndex = i + 1,

                                    };
                                    newUfValues.Add(foritem);
                                }
                                rowlist.Add(new Cell(foritem) { Disable = ((ColumnHeader)newColumnHeaders[rowlist.Count]).Disable });
                               
                            }
                            // Documents that cannot be replied to get neither the action cells nor
                            // their three headers.
                            if (!_Activity.Document.IsCanNotReply)
                            {
                                rowlist.Add(new Cell(new UserfieldValue() { DisplayText = "" }) { actionType = CellActionType.Up, OperatingCell = true });
                                rowlist.Add(new Cell(new UserfieldValue() { DisplayText = "" }) { actionType = CellActionType.down, OperatingCell = true });
                                rowlist.Add(new Cell(new UserfieldValue() { DisplayText = "" }) { actionType = CellActionType.Delete, OperatingCell = true });
                            }
                            newRowlist.Add(rowlist);

                        }

                        if (!_Activity.Document.IsCanNotReply)
                        {
                            newColumnHeaders.Add(new ColumnHeader(""));
                            newColumnHeaders.Add(new ColumnHeader(""));
                            newColumnHeaders.Add(new ColumnHeader(""));
                        }

                        return new Tuple<IList<IColumnHeader>, IList<IList<ICell>>, IList<UserfieldValue>>(newColumnHeaders, newRowlist, newUfValues);
                    }
                    return null;
                }).ContinueWith((_) =>
                {
                    // The continuation runs off the UI thread. The blank values are appended to a
                    // copy of the document's list, which replaces it, and the presenter rebuilds
                    // the display list before the posted UI work.
                    if (_.Result?.Item3 != null && _.Result.Item3.Any())
                    {
                        var uflist = viewModel.Document.UserFieldValues.ToList();
                        uflist.AddRange(_.Result.Item3);
                        viewModel.Document.UserFieldValues = uflist;
                        presenter.LoadDisplayUserfieldList();
                    }
                    UIHandler.Post(() =>
                    {
                        
                        if (cannotReplyContent != null && _Activity.Document != null)
                        {
                            cannotReplyContent.Visibility = _Activity.Document.IsCanNotReply ? ViewStates.Visible : ViewStates.Gone;
                        }
                        if (addBtn != null && _Activity.Document != null)
                        {
                            addBtn.Visibility = _Activity.Document.IsCanNotReply ? ViewStates.Gone : ViewStates.Visible;
                        }
                        StopLoading();
                        // When the build returned null, null headers and rows are passed to the
                        // adapter.
                        tableView.Adapter.SetAllItems(_.Result?.Item1, null, _.Result?.Item2);
                    });
                });
            }
        }

        /// <summary>
        /// Decides whether a value may be edited. Documents that cannot be replied to and computed
        /// or image-like types are locked. Attachment and related-document fields are locked
        /// outside tables. Values of new list rows are editable whenever security allows. Otherwise
        /// the field's EditType decides, and Owner fields stay editable once security allows.
        /// </summary>
        public bool CanEditUF(UserfieldValue data)
        {
            if (_Activity.Document.IsCanNotReply)
            {
                return false;
            }
            var isEditable = data.PrjDocSettingUserField.PrjDocSettingUfSecurity.IsEditable;

            if (data.PrjDocSettingUserField.UserField.Type == UserFieldType.CalculatedValue ||
                data.PrjDocSettingUserField.UserField.Type == UserFieldType.Logo ||
                data.PrjDocSettingUserField.UserField.Type == UserFieldType.Signature ||
                data.PrjDocSettingUserField.UserField.Type == UserFieldType.Image ||
                (string.IsNullOrEmpty(data.TableName) && (
                data.PrjDocSettingUserField.UserField.Type == UserFieldType.Attachment ||
                data.PrjDocSettingUserField.UserField.Type == UserFieldType.RelatedDocument)))
            {
                return false;
            }

            if (isEditable)
            {

                if (!string.IsNullOrEmpty(data.TableName) && data.IsNewListControlUF)
                    return true;

                switch (data.PrjDocSettingUserField.UserField.EditType)
                {
                    case EditType.Always:
                        isEditable = true;
                        break;
                    // "New" fields lock once a stored value exists and the status is not draft.
                    // Saved documents compare with the originally loaded values; unsaved ones with
                    // a reference compare with PositiveDocument's values.
                    case EditType.New:
                        if (data.DocumentId > 0)
                        {
                            var orginalUf = _Activity.OriginalDocumentFieldList.FirstOrDefault(x => x.Id == data.Id);
                            if (!_Activity.Document.PrjDocSettingDocStatus.DocumentStatus.IsDraft && orginalUf != null && !string.IsNullOrEmpty(orginalUf.Value))
                            {
                                isEditable = false;
                            }
                        }
                        else if (!string.IsNullOrEmpty(_Activity.Document.Reference) && _Activity.PositiveDocument != null && _Activity.PositiveDocument.UserFieldValues != null)
                        {
                            var positiveStatus = _Activity.PositiveDocument.UserFieldValues.FirstOrDefault(x => x.Id == data.Id);
                            if (!_Activity.Document.PrjDocSettingDocStatus.DocumentStatus.IsDraft && positiveStatus != null && !string.IsNullOrEmpty(positiveStatus.Value))
                            {
                                isEditable = false;
                            }
                        }
                        break;
                    // "NonDraftStatus" fields lock once the document has a reference and its
                    // status is not a draft.
                    case EditType.NonDraftStatus:
                        if (!string.IsNullOrEmpty(_Activity.Document.Reference) && !_Activity.Document.PrjDocSettingDocStatus.DocumentStatus.IsDraft)
                        {
                            isEditable = false;
                        }
                        break;
                }
                // owner
                if (data.PrjDocSettingUserField.UserField.Type == UserFieldType.Owner)
                {
                    isEditable = true;
                }
            }

            return isEditable;
        }

        /// <summary>
        /// Asks for the permissions this API level needs: media and camera from 33, storage and
        /// camera from 23. The picker then opens from HandlerPermissionRequestResult. Below 23
        /// permissions are granted at install, so the picker opens directly.
        /// </summary>
        private void AddAttachment(bool fromCamera)
        {
            if ((int)Build.VERSION.SdkInt >= 33)
            {
                permissionHelper.CheckPermissions(this, new string[] { global::Android.Manifest.Permission.ReadMediaAudio, global::Android.Manifest.Permission.ReadMediaImages, global::Android.Manifest.Permission.ReadMediaVideo, global::Android.Manifest.Permission.Camera });
            }
            else if ((int)Build.VERSION.SdkInt >= 23)
            {
                permissionHelper.CheckPermissions(this, new string[] { global::Android.Manifest.Permission.WriteExternalStorage, global::Android.Manifest.Permission.Camera });
            }
            else
            {
                if (fromCamera)
                {
                    LoadCamera();
                }
                else
                {
                    LoadImages();
                }
            }
        }

        /// <summary>
        /// NoNeedRequest means access is already granted, so the picker opens.
        /// NoPermissionRationale means the user declined for good, so a dialog offers the app's
        /// system settings page. Any other result opens the picker only when every permission was
        /// granted.
        /// </summary>
        private void HandlerPermissionRequestResult(int requestCode, string[] permissions, Permission[] grantResults, PermissionRequestResultType resultType)
        {
            if (resultType == PermissionRequestResultType.NoNeedRequest)
            {
                if (isAddAttachmentFromCamera)
                {
                    LoadCamera();
                }
                else
                {
                    LoadImages();
                }
            }
            else if (resultType == PermissionRequestResultType.NoPermissionRationale)
            {
                var alter = new AlertView("Permissions Required", "Fabrikam LORDAVIO needs to access your photos and storage to capture and store pictures to this device. \r\n Please go to settings to grant access", null, new string[] { "Cancel", "Go to Settings" }, null, base.Context, AlertViewStyle.Alert, (s, e) =>
                {
                    if (e == 1)
                    {
                        var intent = new Intent(global::Android.Provider.Settings.ActionApplicationDetailsSettings);
                        var uri = global::Android.Net.Uri.FromParts("package", _Activity.PackageName, null);
                        intent.SetData(uri);
                        Context.StartActivity(intent);
                    }
                });
                alter.Show();
            }
            else if (grantResults.All(x => x == Permission.Granted))
            {
                if (isAddAttachmentFromCamera)
                {
                    LoadCamera();
                }
                else
                {
                    LoadImages();
                }
            }
        }

        /// <summary>
        /// Starts the camera app with temp.jpg as the output file. Request code 100 is matched in
        /// OnActivityResult. Devices without a camera show a short message instead.
        /// </summary>
        private void LoadCamera()
        {
            if (Utility.HasCamera(Activity))
            {

                Intent intent = new Intent(MediaStore.ActionImageCapture);
                Java.IO.File file = new Java.IO.File(tempFilePath, "temp.jpg");
                global::Android.Net.Uri uri = null;
                if ((int)Build.VERSION.SdkInt >= 24)
                {
                    uri = AndroidX.Core.Content.FileProvider.GetUriForFile(Context, Context.PackageName + ".fileprovider", file);
                }
                else
                {
                    uri = global::Android.Net.Uri.FromFile(file);
                }

                // Flags the view model that a location is wanted for the photo being taken.
                viewModel.NeedGpsLocation = true;
                intent.PutExtra(MediaStore.ExtraOutput, uri);
                this.StartActivityForResult(intent, 100);
            }
            else
            {
                Toast.MakeText(Activity, "No Available Camera", ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Opens the image picker. JPEG and PNG files are added directly; any other file first asks
        /// for a name, which is then used as the attachment name.
        /// </summary>
        private void LoadImages()
        {
            LoadImageFragment loadImageFragment = new LoadImageFragment();
            loadImageFragment.Show(FragmentManager, "LoadImage");
            loadImageFragment.CompleteImageSelect += (o, ev) =>
            {
                if (ev != null)
                {
                    var name = System.IO.Path.GetFileName(ev);
                    var extension = System.IO.Path.GetExtension(name).ToLower();
                    if (extension == ".jpg" || extension == ".jpeg" || extension == ".png")
                    {
                        AddImageattachment(ev);
                    }
                    else
                    {
                        ShowAttachmentRenameDialog(string.Empty, (name) =>
                        {
                            AddImageattachment(ev, name);
                        });
                    }
                }
            };
        }

        /// <summary>
        /// Saves a picked or captured file as an attachment of the current row and column on a
        /// background task. After the await, images open in markup mode; other files are linked to
        /// the field value. In both cases the last attachment in the document's list is taken as
        /// the one just added.
        /// </summary>
        private async Task AddImageattachment(string path, string attchmentName = "")
        {
            var isImage = true;
            await Task.Run(() =>
            {
                var name = System.IO.Path.GetFileName(path);
                var extension = System.IO.Path.GetExtension(name).ToLower();
                var attachPath = string.Empty;
                if (string.IsNullOrEmpty(attchmentName))
                {
                    // Without a name, the name is the day-month-year date and 12-hour time with an
                    // AM/PM marker, using hyphens instead of colons.
                    attchmentName = DateTime.Now.ToString("dd-MM-yyyy hh-mm-ss tt");
                }
                // Images are resized and re-encoded as JPEG at quality 100, so every image is
                // stored with a .jpg extension even when the picked file was PNG.
                if (extension == ".jpg" || extension == ".jpeg" || extension == ".png")
                {
                    var newBitMap = Utility.ResizeBitmap(path, MyApplication.Current);
                    MemoryStream bitmapStream = new MemoryStream();
                    newBitMap.Compress(Bitmap.CompressFormat.Jpeg, 100, bitmapStream);
                    // A copy whose own id is negative is stored under its original document's id
                    // when that id is positive; otherwise the current id is used.
                    attachPath = Ioc.Resolve<IFileService>()
                    .SaveNewAttachment(CXApplication.Current.Session.PrjUserId, _Activity.Document.Id < 0 && _Activity.Document.OriginalDocumentId > 0 ? _Activity.Document.OriginalDocumentId : _Activity.Document.Id, string.Format("{0}.jpg", attchmentName), bitmapStream);
                    bitmapStream.Flush();
                    bitmapStream.Close();
                }
                else
                {
                    isImage = false;
                    using (var StreamReader = new StreamReader(path))
                    {
                        attachPath = CXApplication.Current.FileService.SaveNewAttachment(CXApplication.Current.Session.PrjUserId, _Activity.Document.Id < 0 && _Activity.Document.OriginalDocumentId > 0 ? _Activity.Document.OriginalDocumentId : _Activity.Document.Id, string.Format("{0}{1}", attchmentName, extension), StreamReader.BaseStream);
                    }
                }

                _Activity.AddPhotoToAttachments(attachPath, EditRow, listTableName, SelectUserfieldId);
            });
            if (isImage)
            {
                var attachData = _Activity.Document.Attachments.LastOrDefault();
                if (attachData != null)
                {
                    DocAttachmentActivity.StartActivity(Activity, AttachmentDisplayMode.Markup, _Activity.Document, _Activity.Document.Attachments, attachData.Id, true, 0, "");
                }
            }
            else
            {
                var attachData = _Activity.Document.Attachments.LastOrDefault();
                _Activity.AddAttachmentToUfValue(attachData);
            }

        }

        /// <summary>
        /// Code 100 is the camera request: temp.jpg is attached first and then handed to
        /// SaveFileToCXFolderAsync. Code 200 only redraws the table.
        /// </summary>
        public override async void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == 100 && resultCode == (int)global::Android.App.Result.Ok)
            {
                var filePath = System.IO.Path.Combine(tempFilePath, "temp.jpg");
                await AddImageattachment(filePath);
                SaveFileToCXFolderAsync(filePath);
            }
            else if (requestCode == 200)
            {
                UpdateUI();
            }
        }

        /// <summary>
        /// A connectivity change asks the host to refresh the location.
        /// </summary>
        protected override void NetWorkChanged(bool isConnected)
        {
            _Activity.GetLocation(false);
        }
        /// <summary>
        /// Toggles the shared popup: if it is showing, any call closes it. Otherwise its list is
        /// rebound to the requested source and it opens. The first call inflates it and wires its
        /// buttons and item clicks once; later calls reuse those views. The footer is switched when
        /// the popup opens and switched back when it is dismissed.
        /// </summary>
        private void SetPopupWidow(bool isAttachmentList, bool isRelatedDocList, bool showAddedRelatedDoc = false)
        {
            if (popupWindow != null)
            {
                if (popupWindow.IsShowing)
                {
                    popupWindow.Dismiss();
                }
                else
                {

                    SetPopupWindowDataSource(displayListView, isAttachmentList, isRelatedDocList, showAddedRelatedDoc);
                    _Activity.ManageFooterView(false, false, true);
                    popupWindow.Show();
                }

            }
            else
            {
                View popView = base.LayoutInflater.Inflate(Resource.Layout.pop_DocListControl, null);
                noResultView = popView.FindViewById<TextView>(Resource.Id.no_result);
                closeView = popView.FindViewById<TextView>(global::Android.Resource.Id.CloseButton);
                downloadView = popView.FindViewById<TextView>(Resource.Id.downloadAll);
                displayListView = popView.FindViewById<ListView>(global::Android.Resource.Id.List);

                noResultView.Visibility = ViewStates.Gone;
                // Both popup buttons use blue while pressed and cream otherwise; each needs its
                // own drawable instance.
                var btnBackground = new StateListDrawable();
                btnBackground.AddState(new int[] { global::Android.Resource.Attribute.StatePressed }, new ColorDrawable(base.Resources.GetColor(Resource.Color.blue, null)));
                btnBackground.AddState(new int[] { }, new ColorDrawable(base.Resources.GetColor(Resource.Color.cream, null)));
                closeView.Background = btnBackground;
                btnBackground = new StateListDrawable();
                btnBackground.AddState(new int[] { global::Android.Resource.Attribute.StatePressed }, new ColorDrawable(base.Resources.GetColor(Resource.Color.blue, null)));
                btnBackground.AddState(new int[] { }, new ColorDrawable(base.Resources.GetColor(Resource.Color.cream, null)));
                downloadView.Background = btnBackground;
                closeView.Click += delegate
                {
                    selectedIndexs.Clear();
                    popupWindow.Dismiss();
                };
                // The second button has two roles. In the attachment list it is "Download All",
                // which needs a connection and runs once per popup session. In the add list it is
                // "Done", which links the ticked documents and closes the popup.
                downloadView.Click += delegate
                {
                    if (displayListView.Adapter is PopupDocAttachmentListAdapter)
                    {
                        if (!RunTime.SyncConnectionManager.NetworkConnected)
                        {
                            if (offlineAlterView == null)
                            {
                                offlineAlterView = new Views.AlertView("Working offline", "Working offline,Please connect to internet to download attachments", null, new string[] { "OK" }, null, Activity, Views.AlertViewStyle.Alert, null);
                            }
                            offlineAlterView.Show();
                        }
                        else
                        {
                            if (isDownloadAll)
                                return;
                            isDownloadAll = true;
                            downloadView.Pressed = true;
                            downloadView.Visibility = ViewStates.Invisible;
                            DownloadAllAttachments(downloadAttachmentTag);
                        }
                    }
                    else
                    {
                        AddRelatedDocumentToDocListUf();
                        popupWindow.Dismiss();
                    }
                };
                // Item taps are routed by the adapter now bound: open a document, open or download
                // an attachment, or toggle a selection in the add list.
                displayListView.ItemClick += delegate (object sender, AdapterView.ItemClickEventArgs e)
                {
                    if (displayListView.Adapter is PopupRelatedDocListAdapter)
                    {
                        OnDocListItemClick(sender, e);
                    }
                    else if (displayListView.Adapter is PopupDocAttachmentListAdapter)
                    {
                        OnDocAttachmentListItemClick(sender, e);

                    }
                    else
                    {
                        OnRelatedDocSelected(sender, e);
                    }
                };
                popupWindow = PopupDialog.Create(Context, popView);
                popupWindow.DismissEvent += delegate
                {
                    _Activity.ManageFooterView(false, true, false);
                };
                SetPopupWindowDataSource(displayListView, isAttachmentList, isRelatedDocList, showAddedRelatedDoc);
                _Activity.ManageFooterView(false, false, true);
                popupWindow.Show();
            }
        }

        /// <summary>
        /// Binds the popup list to one of three adapters and sets the button layout. The related
        /// list hides the second button. The attachment list shows "Download All" only while
        /// something is not downloaded. The add list shows "Done". Each adapter is created on first
        /// use and reused afterwards.
        /// </summary>
        private void SetPopupWindowDataSource(ListView listView, bool isAttachmentList, bool isRelatedDocList, bool showAddedRelatedDoc = false)
        {
            noResultView.Visibility = ViewStates.Gone;
            if (!showAddedRelatedDoc)
            {
                if (isRelatedDocList)
                {
                    if (relatedDocListAdapter == null)
                        relatedDocListAdapter = new PopupRelatedDocListAdapter(this);
                    downloadView.Visibility = ViewStates.Gone;
                    var relatedLayoutParam = downloadView.LayoutParameters as LinearLayout.LayoutParams;
                    relatedLayoutParam.LeftMargin = 0;
                    var closeLayoutParam = closeView.LayoutParameters as LinearLayout.LayoutParams;
                    closeLayoutParam.RightMargin = 0;
                    if (!PopUpRelatedDocList.Any())
                    {
                        noResultView.Text = "Loading Related Document...";
                        noResultView.Visibility = ViewStates.Visible;
                    }
                    listView.Adapter = relatedDocListAdapter;

                    var docdata = viewModel.DocumentFieldList.FirstOrDefault(x => x.TableName == listTableName && x.RowIndex == EditRow && x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserField.Type == UserFieldType.RelatedDocument && x.PrjDocSettingUserFieldId == SelectUserfieldId);
                    // When the field lists more documents than are loaded, the missing ids are
                    // passed so sync downloads them. The state becomes Downloading only if some
                    // documents are already shown; otherwise placeholders keep their current
                    // status text.
                    if (docdata != null && docdata.UserfieldDocumentValues.Count() > PopUpRelatedDocList.Count)
                    {
                        if (PopUpRelatedDocList.Count > 0)
                            RelatedDocLoadingStatues = LoadingStatues.Downloading;

                        var Ids = docdata.UserfieldDocumentValues.Where(x => !PopUpRelatedDocList.Any(y => y.Id == x.DocumentId)).Select(x => x.DocumentId).ToList();

                        LoadRelatedDocuments(Ids);
                    }
                }
                else
                {
                    // The attachment adapter takes its data in the constructor the first time;
                    // later calls pass the new data through UpdateDataSource, which also recreates
                    // the download tasks.
                    var needInitID = true;
                    if (popupDocAttachmentListAdapter == null)
                    {
                        popupDocAttachmentListAdapter = new PopupDocAttachmentListAdapter(SeletedUserfieldValue, PopUpAttachmentList, this);
                        needInitID = false;
                    }
                    var downloadLayoutParam = downloadView.LayoutParameters as LinearLayout.LayoutParams;
                    downloadLayoutParam.LeftMargin = Utility.dip2px(Context, 5);
                    var closeLayoutParam = closeView.LayoutParameters as LinearLayout.LayoutParams;
                    closeLayoutParam.RightMargin = Utility.dip2px(Context, 5);
                    downloadView.Text = "Download All";
                    if (!PopUpAttachmentList.Any())
                    {
                        noResultView.Text = "No attachments to display";
                        noResultView.Visibility = ViewStates.Visible;
                    }
                    listView.Adapter = popupDocAttachmentListAdapter;
                    if (needInitID)
                        popupDocAttachmentListAdapter.UpdateDataSource(SeletedUserfieldValue, PopUpAttachmentList);
                    downloadView.Visibility = popupDocAttachmentListAdapter.IsAllDownloaded ? ViewStates.Invisible : ViewStates.Visible;
                }
            }
            else
            {
                if (addRelatedDoclistAdapter == null)
                    addRelatedDoclistAdapter = new PopupAddedRelatedDocListAdapter(this);
                downloadView.Visibility = ViewStates.Visible;
                var downloadLayoutParam = downloadView.LayoutParameters as LinearLayout.LayoutParams;
                downloadLayoutParam.LeftMargin = Utility.dip2px(Context, 5);
                var closeLayoutParam = closeView.LayoutParameters as LinearLayout.LayoutParams;
                closeLayoutParam.RightMargin = Utility.dip2px(Context, 5);
                downloadView.Text = "Done";
                if (!PopUpRelatedDocList.Any())
                {
                    noResultView.Visibility = ViewStates.Visible;
                    noResultView.Text = "Loading Related Documents";
                }
                listView.Adapter = addRelatedDoclistAdapter;

                // When the document has more related links than loaded documents, a load is
                // started with a non-empty id list, so missing documents are also requested from
                // sync.
                if (viewModel.Document.RelatedDocuments.Any() && viewModel.Document.RelatedDocuments.Count > RelatedDoucmentList.Count)
                {
                    if (PopUpRelatedDocList.Count > 0)
                        RelatedDocLoadingStatues = LoadingStatues.Downloading;
                    var Ids = viewModel.Document.RelatedDocuments.Where(x => !RelatedDoucmentList.Any(y => y.Id == x.DocumentId)).Select(x => x.DocumentId).ToList();


                    LoadRelatedDocuments(Ids);
                }
            }

        }

        /// <summary>
        /// Marks every task in the group that is neither downloaded nor waiting as waiting, shows
        /// its progress UI, and starts only the first one. DownloadTaskListener starts the rest one
        /// by one as each finishes. An unknown group does nothing.
        /// </summary>
        private void DownloadAllAttachments(string taskGroupName)
        {
            DownloadInfo first = null;
            if (DownloadAttachmentManager.DownloadtaskList.ContainsKey(taskGroupName))
            {
                foreach (var minedownloadInfo in DownloadAttachmentManager.DownloadtaskList[taskGroupName])
                {
                    if (!minedownloadInfo.IsDownloaded && !minedownloadInfo.IsWatting && !minedownloadInfo.IsDownloaded)
                    {
                        minedownloadInfo.IsWatting = true;
                        if (first == null)
                            first = minedownloadInfo;
                        minedownloadInfo.SetDownloading();
                    }
                }
                if (first != null)
                {
                    first.IsDownloading = true;
                    EnqueueAttachmentRequest(first.Id);
                }
            }
        }
        /// <summary>
        /// Placeholder rows beyond the loaded documents are ignored. Documents without a setting,
        /// or whose type uses the document-only layout, open their latest revision in the viewer;
        /// the rest open the detail screen.
        /// </summary>
        private void OnDocListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (e.Position >= PopUpRelatedDocList.Count)
                return;
            var doc = PopUpRelatedDocList[e.Position];
            if (doc.PrjDocSetting == null || doc.PrjDocSetting.DocumentSetting.DocumentType.DefaultSearchLayoutType == SearchLayoutType.DocumentOnly)
            {
                var rev = Ioc.Resolve<IRevisionService>().GetLatestRevisionByDocId(doc.Id, CXApplication.Current.Session.PrjUserId);
                PublicationSpaceDocActivity.StartActivity(this, rev, 0);
            }
            else
            {
                DocumentDetailActivity.StartActivity(this, doc.Id, doc.PrjDocSettingId, this);
            }
        }

        /// <summary>
        /// Opens the attachment viewer only when CheckAndDownloadAttachment reports the file is
        /// ready. Otherwise a download was started or queued, and with a single attachment the
        /// Download All button is hidden because the tap already covers it.
        /// </summary>
        private void OnDocAttachmentListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {

            if (CheckAndDownloadAttachment(e.Position))
            {
                if (PopUpAttachmentList.Count > e.Position)
                {
                    var attach = PopUpAttachmentList[e.Position];
                    DocAttachmentActivity.StartActivity(Activity, AttachmentDisplayMode.Normal, _Activity.Document, PopUpAttachmentList.ToList(), attach.Id, false, EditRow, listTableName, SelectUserfieldId);
                }
            }

            else
            {
                if (PopUpAttachmentList.Count == 1)
                {
                    downloadView.Visibility = ViewStates.Invisible;
                }
            }

        }

        private void OnRelatedDocSelected(object s, AdapterView.ItemClickEventArgs e)
        {
            // Placeholder rows past the loaded documents cannot be selected.
            if (e.Position >= LinkRelatedDocList.Count)
                return;
            View v = e.View;
            ViewHolder viewHolder = v.Tag as ViewHolder;
            // The checkbox image is flipped right away, and GetView redraws it from selectedIndexs
            // when the row is recycled.
            ImageView imageView = viewHolder.getView<ImageView>(Resource.Id.selected_icon);
            if (selectedIndexs.Contains(e.Position))
            {
                selectedIndexs.Remove(e.Position);
                imageView.SetImageResource(Resource.Drawable.checkbox_none);
            }
            else
            {
                selectedIndexs.Add(e.Position);
                imageView.SetImageResource(Resource.Drawable.icon_blue_checked);
            }

        }
        /// <summary>
        /// Returns true when the attachment at this row can be opened: it is downloaded, or no task
        /// exists for that position. Otherwise it returns false and starts the download, or marks
        /// it waiting when another download is running, so only one runs at a time. Offline taps
        /// show an alert and start nothing.
        /// </summary>
        private bool CheckAndDownloadAttachment(int rowIndex)
        {
            var result = false;
            if (DownloadAttachmentManager.DownloadtaskList[downloadAttachmentTag].Count > rowIndex)
            {
                var task = DownloadAttachmentManager.DownloadtaskList[downloadAttachmentTag][rowIndex];
                if (task.IsDownloaded)
                    return true;
                if (task.IsDownloading || task.IsWatting)
                    return false;
                var isOtherDownloading = false;
                foreach (var temptask in DownloadAttachmentManager.DownloadtaskList[downloadAttachmentTag])
                {
                    if (temptask.IsDownloading && task.Id != temptask.Id)
                    {
                        isOtherDownloading = true;
                        break;
                    }
                }
                if (!isOtherDownloading)
                {
                    if (!RunTime.SyncConnectionManager.NetworkConnected)
                    {
                        if (offlineAlterView == null)
                        {
                            offlineAlterView = new Views.AlertView("Working offline", "Working offline,Please connect to internet to download attachments", null, new string[] { "OK" }, null, Activity, Views.AlertViewStyle.Alert, null);
                        }
                        offlineAlterView.Show();
                        return false;
                    }
                    task.IsDownloading = true;
                    EnqueueAttachmentRequest(task.Id);
                    InitListViewDownloadItem(task.Position);
                }
                else
                {
                    task.IsWatting = true;
                }
                task.SetDownloading();
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// ListView children exist only for visible rows, so the adapter position is turned into a
        /// child index by subtracting the first visible position. Child 1 of the percent container
        /// is its text view. The row is reset to 0%.
        /// </summary>
        private void InitListViewDownloadItem(int position)
        {
            var v = displayListView.GetChildAt(position - displayListView.FirstVisiblePosition);
            var progressTextView = v.FindViewById<TextView>(Resource.Id.progressText);
            var precentLayout = v.FindViewById<RelativeLayout>(Resource.Id.precentContainer);
            var progressBar = v.FindViewById<ProgressBar>(Resource.Id.progress);
            var precentTextView = precentLayout.GetChildAt(1) as TextView;
            progressTextView.Visibility = ViewStates.Gone;
            precentLayout.Visibility = ViewStates.Visible;
            progressBar.Progress = 0;
            precentTextView.Text = "0%";
        }


        /// <summary>
        /// Progress events arrive off the UI thread, so the update is posted. Only a visible row of
        /// an open attachment popup is touched. Precnet is a fraction, so 0.37 shows 37%. A
        /// finished download hides both progress views.
        /// </summary>
        private void UpdateListViewItem(DownloadInfo task, FileDownloadInfo e)
        {
            UIHandler.Post(() =>
            {
                var position = task.Position;
                if (displayListView != null && displayListView.Adapter is PopupDocAttachmentListAdapter && popupWindow.IsShowing)
                {
                    if (position >= displayListView.FirstVisiblePosition && position <= displayListView.LastVisiblePosition)
                    {
                        var v = displayListView.GetChildAt(position - displayListView.FirstVisiblePosition);
                        var progressTextView = v.FindViewById<TextView>(Resource.Id.progressText);
                        var precentLayout = v.FindViewById<RelativeLayout>(Resource.Id.precentContainer);
                        var progressBar = v.FindViewById<ProgressBar>(Resource.Id.progress);
                        var precentTextView = precentLayout.GetChildAt(1) as TextView;
                        if (e.IsFinshed)
                        {
                            progressTextView.Visibility = ViewStates.Gone;
                            precentLayout.Visibility = ViewStates.Gone;
                            return;
                        }
                        progressTextView.Visibility = ViewStates.Gone;
                        precentLayout.Visibility = ViewStates.Visible;
                        progressBar.Progress = (int)(e.Precnet * 100);
                        precentTextView.Text = $"{progressBar.Progress}%";
                        Log.Debug("DownloadProgress", "Download-----> " + e.Precnet.ToString());
                    }
                }
            });
        }

        /// <summary>
        /// Builds the popup list for a cell. Attachments come from the document's attachments whose
        /// id is in the value's attachment entries. Documents come from loaded related documents
        /// whose id is in the comma-separated UFValue, or in the value's document entries when
        /// UFValue is null. For example "12,34" selects documents 12 and 34; a non-numeric piece
        /// makes long.Parse throw.
        /// </summary>
        private void SetupPopDataList(UserfieldValue ufValue)
        {
            if (ufValue.PrjDocSettingUserField.UserField.Type == UserFieldType.Attachment)
            {
                if (ufValue == null || !ufValue.UserfieldAttachmentValues.Any())
                {
                    PopUpAttachmentList = new List<CxAttachment>();
                }
                else
                {
                    var ids = ufValue.UserfieldAttachmentValues.Any() ? ufValue.UserfieldAttachmentValues.Select(x => x.AttachmentId).ToList() :
                                                                              ufValue.UFValue != null ? ufValue.UFValue.Split(',').ToList().ConvertAll(s => int.Parse(s)) : new List<int>();
                    PopUpAttachmentList = _Activity.Document.Attachments.Where(x => ids.Any(y => y == x.Id)).ToList();
                }
            }
            else
            {
                if (ufValue == null || !ufValue.UserfieldDocumentValues.Any())
                {
                    PopUpRelatedDocList = new List<CxDocument>();
                }
                else
                {
                    var ids = ufValue.UFValue != null ? ufValue.UFValue.Split(',').ToList().ConvertAll(s => long.Parse(s)) : ufValue.UserfieldDocumentValues.Select(x => x.DocumentId).ToList();
                    PopUpRelatedDocList = RelatedDoucmentList.Where(x => ids.Any(y => y == x.Id)).ToList();
                }
            }
        }

        /// <summary>
        /// Refreshes an open popup on the UI thread. The popup list is rebuilt from the selected
        /// value and the current adapter is notified; the attachment adapter is also given the new
        /// list, which recreates its download tasks.
        /// </summary>
        private void UpdatePopupWidowUI()
        {
            if (popupWindow != null && popupWindow.IsShowing && displayListView.Adapter != null)
            {
                UIHandler.Post(() =>
                {
                    if (displayListView.Adapter is PopupRelatedDocListAdapter)
                    {
                        SetupPopDataList(SeletedUserfieldValue);
                        (displayListView.Adapter as PopupRelatedDocListAdapter).NotifyDataSetChanged();

                    }
                    else if (displayListView.Adapter is PopupDocAttachmentListAdapter)
                    {
                        SetupPopDataList(SeletedUserfieldValue);
                        PopupDocAttachmentListAdapter adapter = displayListView.Adapter as PopupDocAttachmentListAdapter;
                        adapter.UpdateDataSource(SeletedUserfieldValue, PopUpAttachmentList);
                    }
                    else
                    {
                        var adapter = displayListView.Adapter as PopupAddedRelatedDocListAdapter;
                        adapter.NotifyDataSetChanged();
                    }
                });
            }
        }

        /// <summary>
        /// Appends the ids of the ticked documents to this row's related-document value, creating
        /// the value first if needed. For saved documents, only the newly added ids are sent on a
        /// background task. The selection is cleared at the end.
        /// </summary>
        private void AddRelatedDocumentToDocListUf()
        {
            var uf = viewModel.Document.UserFieldValues.FirstOrDefault(x => x.TableName == listTableName && x.RowIndex == EditRow && x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserField.Type == UserFieldType.RelatedDocument && x.PrjDocSettingUserFieldId == SelectUserfieldId);
            if (uf == null)
            {
                uf = DocumentManager.GenerateUserfieldValue(viewModel.Document.Id, listTableName, EditRow, viewModel.Document.PrjDocSetting, UserFieldType.RelatedDocument, SelectUserfieldId);
                if (uf == null)
                    return;
                viewModel.Document.UserFieldValues.Add(uf);
            }
            var newValue = uf.Value;
            var changedValues = new List<string>();
            // selectedIndexs are positions in LinkRelatedDocList, so the list must still be in the
            // order the user saw when ticking.
            foreach (var index in selectedIndexs)
            {
                var docIdText = LinkRelatedDocList[index].Id.ToString();
                if (string.IsNullOrEmpty(newValue))
                {
                    newValue = docIdText;
                }
                else
                {
                    newValue += "," + docIdText;
                }
                changedValues.Add(docIdText);
            }
            var saver = UserfieldValueSaverFactory.Create(uf, newValue);
            saver.TryAssignValue();
            uf.UFValue = newValue;
            presenter.SetUFDisplayText(uf);
            viewModel.DocumentFieldList = viewModel.Document.UserFieldValues;
            UpdateUI();
            if (!viewModel.Document.IsNewDocument)
            {
                Task.Run(() =>
                {
                    DocumentManager.SaveUserFieldValue(uf, true, string.Join(",", changedValues.ToArray()), true);
                });
            }
            selectedIndexs.Clear();
        }

        /// <summary>
        /// Adapter for the documents linked to the selected cell. Its count can exceed the loaded
        /// documents, and the extra rows become placeholders showing the loading or upload state.
        /// </summary>
        private class PopupRelatedDocListAdapter : BasePopupRelatedDocListAdapter
        {
            private DocControlListFragment fragment;
            private bool IsEditable;
            LORDAVIO.Client.Android.UIHelper.UIManagers.DocumentManager documentManager = new LORDAVIO.Client.Android.UIHelper.UIManagers.DocumentManager();
            public PopupRelatedDocListAdapter(DocControlListFragment fragment)
            {
                this.fragment = fragment;
            }
            /// <summary>
            /// Recomputed on every call. Editability and PopUpRelatedDocList are refreshed from the
            /// current field value, and the no-result text is shown when the count is 0.
            /// </summary>
            public override int Count
            {
                get
                {
                    var ufvalue = fragment._Activity.DocumentFieldList.FirstOrDefault(x => x.TableName == fragment.listTableName && x.RowIndex == fragment.EditRow && x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserField.Type == UserFieldType.RelatedDocument && x.PrjDocSettingUserFieldId == fragment.SelectUserfieldId);
                    if (ufvalue != null)
                    {
                        IsEditable = fragment.CanEditUF(ufvalue);
                        var ids = !string.IsNullOrEmpty(ufvalue.UFValue) ? ufvalue.UFValue.Split(',').ToList().ConvertAll(s => long.Parse(s)) : ufvalue.UserfieldDocumentValues.Select(x => x.DocumentId).ToList();
                        fragment.PopUpRelatedDocList = fragment.RelatedDoucmentList.Where(x => ids.Any(y => y == x.Id)).ToList();
                    }
                    // With exactly one document entry and a non-null UFValue, the count is the
                    // number of pieces in UFValue; otherwise it is the entry count. For example
                    // "12,34,56" with one entry gives 3 rows. Without a field value the loaded
                    // list's size is used.
                    var itemCount = ufvalue == null ? fragment.PopUpRelatedDocList.Count : (ufvalue.UserfieldDocumentValues.Count == 1 && ufvalue.UFValue != null ? ufvalue.UFValue.Split(',').ToList().Count() : ufvalue.UserfieldDocumentValues.Count);
                    if (itemCount == 0)
                    {
                        fragment.noResultView.Text = "No related documents to display";
                        fragment.noResultView.Visibility = ViewStates.Visible;
                    }
                    return itemCount;
                }
            }
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                ViewHolder viewHolder = ViewHolder.get(parent.Context, convertView, parent, Resource.Layout.item_doc_list_control, position);
                fragment.noResultView.Visibility = ViewStates.Gone;
                var viewList = new
                {
                    Title = viewHolder.getView<TextView>(Resource.Id.title),
                    REF = viewHolder.getView<TextView>(Resource.Id.@ref),
                    DUE = viewHolder.getView<TextView>(Resource.Id.due_date),
                    ACTION = viewHolder.getView<TextView>(Resource.Id.action),
                    STATUS = viewHolder.getView<TextView>(Resource.Id.status),
                    ATTACHMENTICON = viewHolder.getView<ImageView>(Resource.Id.attachment_icon),
                    Right_Text = viewHolder.getView<TextView>(Resource.Id.Remove_text),
                    LoadingBar = viewHolder.getView<ProgressBar>(Resource.Id.progressBar)
                };
                // Rows past the loaded documents are placeholders with red titles. The title
                // follows RelatedDocLoadingStatues, defaulting to a no-access text. While uploads
                // are pending, the rows right after the loaded ones, one per pending upload, show
                // "Uploading".
                var isDocList = position < fragment.PopUpRelatedDocList.Count;
                var hasAccess = new global::Android.Content.Res.ColorStateList(new int[][] { new int[0] }, new int[] { isDocList ? (int)global::Android.Graphics.Color.Black : (int)global::Android.Graphics.Color.Red });
                viewList.Title.SetTextColor(hasAccess);
                if (!isDocList)
                {
                    bool isShowBar = false;
                    var title = "No Access to view this Form";
                    switch (fragment.RelatedDocLoadingStatues)
                    {
                        case LoadingStatues.Loading:
                        case LoadingStatues.Uploaded: { title = "Loading"; isShowBar = true; } break;
                        case LoadingStatues.Loaded:
                        case LoadingStatues.Downloading: { title = "Downloading"; isShowBar = true; } break;

                    }
                    if (fragment.DicRelateDoc.Count > 0 && position < fragment.PopUpRelatedDocList.Count + fragment.DicRelateDoc.Count)
                    {
                        title = "Uploading";
                        isShowBar = true;
                    }
                    viewList.Title.Text = title;
                    viewList.REF.Text = "-";
                    viewList.DUE.Text = "-";
                    viewList.ACTION.Text = "-";
                    viewList.STATUS.Text = "-";
                    viewList.ATTACHMENTICON.Visibility = ViewStates.Invisible;
                    viewList.Right_Text.Visibility = ViewStates.Invisible;
                    viewList.LoadingBar.Visibility = isShowBar ? ViewStates.Visible : ViewStates.Gone;
                    return viewHolder.getConvertView();
                }

                var doc = fragment.PopUpRelatedDocList[position];

                viewList.Title.Text = doc.Title.FixBankString();
                // The remove link unlinks this document from the row, after confirmation.
                viewList.Right_Text.SetOnClickListener(new ClickListenerWrapper(() => { fragment.SaveUserFields(doc.Id, 0); }));

                // Documents without a setting, or whose setting code is "DOC", show only their
                // reference; the other columns show a dash.
                if (doc.PrjDocSetting == null || doc.PrjDocSetting.DocumentSetting.Code == "DOC")
                {
                    viewList.REF.Text = doc.Reference.FixBankString();
                    viewList.DUE.Text = "-";
                    viewList.ACTION.Text = "-";
                    viewList.STATUS.Text = "-";
                }
                else
                {
                    viewList.REF.Text = doc.Reference.FixBankString();
                    viewList.DUE.Text = Utilities.FriendlyDateFormat(doc.DueDate).ToUpper();
                    // The action column shows the first addressee's description, or their user
                    // name when the description is empty. Documents without an addressee show the
                    // current user.
                    var addressee = doc.GetAttnList().FirstOrDefault();
                    string owner = string.Empty;
                    if (addressee != null)
                    {
                        owner = addressee.Description;
                        if (string.IsNullOrEmpty(owner))
                        {
                            owner = documentManager.GetUserNameByUserCode(addressee.PrjUserCode);
                        }
                    }
                    else
                    {
                        owner = fragment.CurrentUser.GlobalUser.DisplayName;
                    }
                    viewList.ACTION.Text = owner;
                    viewList.STATUS.Text = doc.PrjDocSettingDocStatus.DocumentStatus.Name;

                }
                viewList.LoadingBar.Visibility = ViewStates.Gone;
                viewList.Right_Text.Visibility = ViewStates.Visible;
                if (!IsEditable)
                {
                    viewList.Right_Text.Visibility = ViewStates.Gone;
                }
                viewList.ATTACHMENTICON.Visibility = doc.Attachments.Any() ? ViewStates.Visible : ViewStates.Invisible;

                return viewHolder.getConvertView();
            }
        }

        /// <summary>
        /// Adapter for the attachments linked to the selected cell. Each time its data is set, it
        /// recreates one download task per attachment under the fragment's group key, positioned by
        /// list index.
        /// </summary>
        private class PopupDocAttachmentListAdapter : BaseAdapter
        {
            DocControlListFragment fragment;
            public bool IsAllDownloaded { get; private set; }
            private LORDAVIO.Client.Android.UIHelper.UIManagers.DocumentManager documentManager;
            private UserfieldValue userfieldValue;
            private List<CxAttachment> attachmentList;

            public PopupDocAttachmentListAdapter(UserfieldValue userfieldValue, List<CxAttachment> attachments, DocControlListFragment fragment)
            {
                this.userfieldValue = userfieldValue;
                attachmentList = new List<CxAttachment>();
                documentManager = new LORDAVIO.Client.Android.UIHelper.UIManagers.DocumentManager();
                this.fragment = fragment;
                if (attachments != null && attachments.Any())
                {
                    attachmentList.AddRange(attachments);
                }
                CreateDownloadTasks();
            }

            /// <summary>
            /// Zero when no attachments are loaded. Otherwise the count follows the field value the
            /// same way as the related list: with one entry and a UFValue, the number of comma
            /// pieces. Rows past the loaded attachments show "Loading...".
            /// </summary>
            public override int Count
            {
                get
                {
                    if (!attachmentList.Any())
                        return 0;
                    if (userfieldValue != null)
                    {
                        return userfieldValue.UserfieldAttachmentValues.Count == 1 && userfieldValue.UFValue != null ? userfieldValue.UFValue.Split(',').Count() : userfieldValue.UserfieldAttachmentValues.Count();
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            [UiThread]
            public void UpdateDataSource(UserfieldValue userfieldValue, List<CxAttachment> attachments)
            {
                this.userfieldValue = userfieldValue;
                attachmentList = new List<CxAttachment>();
                if (attachments != null && attachments.Any())
                {
                    attachmentList.AddRange(attachments);
                }
                CreateDownloadTasks();
                NotifyDataSetChanged();
            }

            /// <summary>
            /// The item is the position itself; callers work with positions into attachmentList.
            /// </summary>
            public override Java.Lang.Object GetItem(int position)
            {
                return position;
            }

            public override long GetItemId(int position)
            {
                return 0;
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                ViewHolder viewHolder = ViewHolder.get(parent.Context, convertView, parent, Resource.Layout.item_doc_attachment_list_control, position);
                TextView titleTextView = viewHolder.getView<TextView>(Resource.Id.attachment_title),
                        progressTextView = viewHolder.getView<TextView>(Resource.Id.progressText);
                RelativeLayout precentLayout = viewHolder.getView<RelativeLayout>(Resource.Id.precentContainer);
                ProgressBar progressBar = viewHolder.getView<ProgressBar>(Resource.Id.progress);
                TextView precentTextView = precentLayout.GetChildAt(1) as TextView,
                        removeTextView = viewHolder.getView<TextView>(Resource.Id.remove_text);
                ProgressBar LoadingBar = viewHolder.getView<ProgressBar>(Resource.Id.progressBar);

                if (position >= attachmentList.Count)
                {
                    removeTextView.Visibility = ViewStates.Invisible;
                    precentLayout.Visibility = ViewStates.Gone;
                    progressTextView.Visibility = ViewStates.Gone;
                    LoadingBar.Visibility = ViewStates.Visible;
                    titleTextView.Text = "Loading...";
                    var hasAccess = new global::Android.Content.Res.ColorStateList(new int[][] { new int[0] }, new int[] { parent.Context.GetColor(Resource.Color.title_grey_color) });
                    titleTextView.SetTextColor(hasAccess);
                }
                else
                {
                    var data = attachmentList[position];
                    var isFileExisting = documentManager.IsFileDownloaded(data.RealImagePath);
                    removeTextView.Visibility = ViewStates.Visible;
                    removeTextView.SetOnClickListener(new ClickListenerWrapper(() => { fragment.SaveUserFields(0, data.Id); }));
                    titleTextView.Text = data.Name;
                    progressBar.Max = 100;
                    progressBar.Progress = 0;
                    precentTextView.Text = "0%";
                    precentLayout.Visibility = ViewStates.Gone;
                    progressTextView.Visibility = ViewStates.Visible;
                    LoadingBar.Visibility = ViewStates.Gone;
                    var hasAccess1 = new global::Android.Content.Res.ColorStateList(new int[][] { new int[0] }, new int[] { parent.Context.GetColor(Resource.Color.title_green_color) });
                    titleTextView.SetTextColor(hasAccess1);
                    // When the file already exists the progress text is hidden. Otherwise a task
                    // that is waiting or downloading, or any task in download-all mode, shows its
                    // stored progress.
                    var downloadInfo = DownloadAttachmentManager.DownloadtaskList[fragment.downloadAttachmentTag].FirstOrDefault((task) => task.Id == data.Id);
                    if (downloadInfo != null)
                    {
                        if (isFileExisting)
                        {
                            progressTextView.Visibility = ViewStates.Gone;
                        }
                        else if (fragment.isDownloadAll || downloadInfo.IsWatting || downloadInfo.IsDownloading)
                        {
                            // Keeps the task's position in step with the row showing it, so
                            // progress events update the right child view.
                            if (downloadInfo.Position != position)
                            {
                                downloadInfo.Position = position;
                            }

                            if (downloadInfo.IsDownloaded)
                            {
                                downloadInfo.SetFinished();
                            }
                            else
                            {

                                progressTextView.Visibility = ViewStates.Gone;
                                precentLayout.Visibility = ViewStates.Visible;
                                progressBar.Progress = (int)(downloadInfo.DownLoadPrecnet * 100);
                                precentTextView.Text = $"{progressBar.Progress}%";

                                downloadInfo.SetDownloading();
                            }
                        }
                    }
                }

                // The remove link is hidden when the selected row's value in this column cannot be
                // edited.
                var uf = fragment.viewModel.Document.UserFieldValues.FirstOrDefault(x => x.TableName == fragment.listTableName && x.RowIndex == fragment.EditRow && x.PrjDocSettingUserFieldId == fragment.SelectUserfieldId);
                if (uf != null && !fragment.CanEditUF(uf))
                {
                    removeTextView.Visibility = ViewStates.Gone;
                }
                return viewHolder.getConvertView();
            }
            /// <summary>
            /// Clears the group and adds a task for each attachment, marking which files are
            /// already on disk. IsAllDownloaded stays true for an empty list.
            /// </summary>
            private void CreateDownloadTasks()
            {
                IsAllDownloaded = true;
                DownloadAttachmentManager.ClearTasks(fragment.downloadAttachmentTag);
                if (attachmentList != null && attachmentList.Any())
                {
                    for (int i = 0; i < attachmentList.Count; i++)
                    {
                        var attach = attachmentList[i];
                        var isDownloaded = documentManager.IsFileDownloaded(attach.RealImagePath);
                        if (!isDownloaded)
                        {
                            IsAllDownloaded = false;
                        }
                        DownloadAttachmentManager.AddTask(fragment.downloadAttachmentTag, attach.Id, i, isDownloaded, null);
                    }
                }
            }
        }

        /// <summary>
        /// Shared base for both related-document adapters: the item is the position and every item
        /// id is 0.
        /// </summary>
        private abstract class BasePopupRelatedDocListAdapter : BaseAdapter
        {
            protected int itemCount = 0;
            public override Java.Lang.Object GetItem(int position)
            {
                return position;
            }

            public override long GetItemId(int position)
            {
                return 0;
            }
            protected IList<CxDocument> relatedDocuments = new List<CxDocument>();
        }
        /// <summary>
        /// Adapter for picking loaded related documents not yet linked to the row. It holds the
        /// fragment weakly and returns a null view once the fragment is gone.
        /// </summary>
        private class PopupAddedRelatedDocListAdapter : BasePopupRelatedDocListAdapter
        {
            WeakReference<DocControlListFragment> fragment;

            LORDAVIO.Client.Android.UIHelper.UIManagers.DocumentManager documentManager = new LORDAVIO.Client.Android.UIHelper.UIManagers.DocumentManager();
            public PopupAddedRelatedDocListAdapter(DocControlListFragment fragment)
            {
                this.fragment = new WeakReference<DocControlListFragment>(fragment);
            }

            public override int Count
            {
                get
                {
                    DocControlListFragment control;
                    var itemCount = 0;
                    if (fragment.TryGetTarget(out control))
                    {
                        // The link list holds loaded related documents not already linked to this
                        // row, sorted by Reference. selectedIndexs are positions in this list.
                        // When the list content or order changes, stored positions no longer
                        // match, so the selection is cleared.
                        var linkList = control.RelatedDoucmentList.Where(x => !control.PopUpRelatedDocList.Any(y => y.Id == x.Id)).OrderBy(x => x.Reference).ToList();
                        if (!linkList.Select(x => x.Id).SequenceEqual(control.LinkRelatedDocList.Select(x => x.Id)))
                            control.selectedIndexs.Clear();
                        control.LinkRelatedDocList = linkList;
                        // Count is the number of related links minus the documents linked to this
                        // cell. For example 5 links with 2 linked gives 3 rows; extra rows beyond
                        // LinkRelatedDocList become placeholders.
                        itemCount = control._Activity.Document.RelatedDocuments != null && control._Activity.Document.RelatedDocuments.Any() ? control._Activity.Document.RelatedDocuments.Count - control.PopUpRelatedDocList.Count() : 0;
                        if (itemCount == 0)
                        {
                            control.noResultView.Text = "No related documents to display";
                            control.noResultView.Visibility = ViewStates.Visible;
                        }
                    }

                    return itemCount;
                }
            }
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                DocControlListFragment control;
                if (fragment.TryGetTarget(out control))
                {
                    ViewHolder viewHolder = ViewHolder.get(parent.Context, convertView, parent, Resource.Layout.item_doc_list_control, position);
                    control.noResultView.Visibility = ViewStates.Gone;
                    TextView
                        Title = viewHolder.getView<TextView>(Resource.Id.title),
                        REF = viewHolder.getView<TextView>(Resource.Id.@ref),
                        DUE = viewHolder.getView<TextView>(Resource.Id.due_date),
                        ACTION = viewHolder.getView<TextView>(Resource.Id.action),
                        STATUS = viewHolder.getView<TextView>(Resource.Id.status),
                        Right_TX = viewHolder.getView<TextView>(Resource.Id.Remove_text);
                    ProgressBar LoadingBar = viewHolder.getView<ProgressBar>(Resource.Id.progressBar);
                    ImageView

                        ATTACHMENTICON = viewHolder.getView<ImageView>(Resource.Id.attachment_icon),
                        SelectedIcon = viewHolder.getView<ImageView>(Resource.Id.selected_icon);

                    // Positions past the link list are placeholders whose red title reflects the
                    // loading state; they have no checkbox and cannot be selected.
                    var isDocList = position < control.LinkRelatedDocList.Count;
                    Right_TX.Visibility = ViewStates.Invisible;
                    var hasAccess = new global::Android.Content.Res.ColorStateList(new int[][] { new int[0] }, new int[] { isDocList ? (int)global::Android.Graphics.Color.Black : (int)global::Android.Graphics.Color.Red });
                    Title.SetTextColor(hasAccess);
                    if (!isDocList)
                    {
                        bool isShowBar = false;
                        var title = "No Access to view this Form";
                        switch (control.RelatedDocLoadingStatues)
                        {
                            case LoadingStatues.Loading:
                            case LoadingStatues.Uploaded: { title = "Loading"; isShowBar = true; } break;
                            case LoadingStatues.Loaded:
                            case LoadingStatues.Downloading: { title = "Downloading"; isShowBar = true; } break;

                        }
                        Title.Text = title;
                        REF.Text = "-";
                        DUE.Text = "-";
                        ACTION.Text = "-";
                        STATUS.Text = "-";
                        LoadingBar.Visibility = isShowBar ? ViewStates.Visible : ViewStates.Gone;
                        SelectedIcon.Visibility = ViewStates.Gone;
                        ATTACHMENTICON.Visibility = ViewStates.Invisible;
                    }
                    else
                    {
                        var doc = control.LinkRelatedDocList[position];
                        Title.Text = doc.Title.FixBankString();

                        if (doc.PrjDocSetting == null || doc.PrjDocSetting.DocumentSetting.Code == "DOC")
                        {
                            REF.Text = doc.Reference.FixBankString();
                            DUE.Text = "-";
                            ACTION.Text = "-";
                            STATUS.Text = "-";
                        }
                        else
                        {
                            REF.Text = doc.Reference.FixBankString();
                            DUE.Text = Utilities.FriendlyDateFormat(doc.DueDate).ToUpper();
                            var addressee = doc.GetAttnList().FirstOrDefault();
                            string owner = string.Empty;
                            if (addressee != null)
                            {
                                owner = addressee.Description;
                                if (string.IsNullOrEmpty(owner))
                                {
                                    owner = documentManager.GetUserNameByUserCode(addressee.PrjUserCode);
                                }
                            }
                            else
                            {
                                owner = control.CurrentUser.GlobalUser.DisplayName;
                            }
                            ACTION.Text = owner;
                            STATUS.Text = doc.PrjDocSettingDocStatus.DocumentStatus.Name;
                            SelectedIcon.Visibility = ViewStates.Visible;
                            // The checkbox is drawn from selectedIndexs, so it stays correct when
                            // a row view is recycled for another position.
                            SelectedIcon.SetImageResource(control.selectedIndexs.Contains(position) ? Resource.Drawable.icon_blue_checked : Resource.Drawable.checkbox_none);
                            LoadingBar.Visibility = ViewStates.Gone;
                            ATTACHMENTICON.Visibility = doc.Attachments.Any() ? ViewStates.Visible : ViewStates.Invisible;
                        }
                    }
                    var uf = control.viewModel.Document.UserFieldValues.FirstOrDefault(x => x.TableName == control.listTableName && x.RowIndex == control.EditRow && x.PrjDocSettingUserFieldId == control.SelectUserfieldId);
                    if (uf != null && !control.CanEditUF(uf))
                    {
                        Right_TX.Visibility = ViewStates.Gone;
                    }
                    return viewHolder.getConvertView();
                }
                return null;
            }
        }
    }
}
