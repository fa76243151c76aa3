/*
 * Runs the details tab of a document screen: it shows status, due date, Action and Info addressees
 * and comments through one of two list adapters, picked by whether the hosting activity is editing
 * a document or creating one, and writes the user's choices back into that activity's Document.
 * Setting the public My* properties raises PropertyChanged, which HandlePropertyChanged turns into
 * document changes before it calls UpdateUI. Addressee editing switches the fragment into a
 * contact edit mode that shows a searchable company contact list, built from contacts loaded
 * asynchronously in OnCreate. Chosen contacts pass checks on single or multiple Action users,
 * forced lists, groups and company entries before they are added to Document.Addresses. UpdateUI
 * posts its work to UIHandler, refreshing the adapter, the comment indicator, the approve buttons
 * and the workflow badge. OnAttach has to run before the other callbacks, because nearly every
 * member reads _Activity.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using LORDAVIO.Client.Android.Contract;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.QueueManager.RunTime;
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentContract = LORDAVIO.Client.Android.Contract.DocumentContract;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Serves as the click listener for the approve button and as the touch listener for the
    /// addressee containers and their trailing search boxes built in AddContactToLineFeedView.
    /// </summary>
    public class DocDetailTabFragment : BaseFragment, View.IOnClickListener, View.IOnTouchListener
    {

        /// <summary>
        /// Contacts grouped by the first letter of their display name; ConvertBusinessDataToUIData
        /// rebuilds it each time contacts finish loading.
        /// </summary>
        private IList<ContactsModel> _listUser = new List<ContactsModel>();
        /// <summary>
        /// Contacts grouped by company and sorted by company name; the search, the allowed-address
        /// check and the contact list all read from it, so it stays empty until the asynchronous
        /// load completes.
        /// </summary>
        private IList<ContactsModel> _listCompany = new List<ContactsModel>();
        public DocumentDetailActivity _Activity;
        private LinearLayout approveContent;
        private Button rejectBtn;
        private Button approveBtn;
        private LinearLayout poorGPSSignalContent;
        private LinearLayout cannotReplyContent;
        private DocDetailCommentAdapter commenstAdapter;
        private DocDetailListView docDetailTabListView;
        private DocDetailEditorAdapter docDetailAdapter;
        private DocDetailCreateNewAdapter docDetailNewAdapter;
        private LinearLayout LoadCommentIndicator;
        private DocDetailDueDateChangeFragment dueDateChangeFragment;
        /// <summary>
        /// The user code of the first Action addressee, saved before a quick-cancel status replaces
        /// it with the author so that a later non-cancel status can put it back; an empty value
        /// means there is nothing to restore.
        /// </summary>
        private string lastActionedUserCode = string.Empty;
        /// <summary>
        /// Gates ResetApproveButtons. It starts true, and HandlePropertyChanged or a call with
        /// isHasActionButton sets it to false; nothing in this class sets it back to true, so after
        /// the first property change the approve area keeps whatever visibility it has.
        /// </summary>
        private bool reset = true;
        public DocDetailAddCommentFragment AddCommentfragment;

        private TextView workflowApplyTextView;
        public DocumentContract.ViewModel viewModel;
        private DocumentManager _documentManager;

        public PrjDocSettingDocStatus SelectProjectStatus;

        public override string TagTitle
        {
            get
            {
                return "Details";
            }

        }

        /// <summary>
        /// Tells whether the current contact edit targets the Action (attention) list or the Info
        /// (CC) list; HandleItemSelect sets it from the tapped row, and the add paths branch on it.
        /// </summary>
        public AddresseeType AddresseeType { get; set; }

        /// <summary>The document's workflow actions, as the presenter loaded them.</summary>
        public IList<StatusAction> DocAction => viewModel.StatusActionList;

        /// <summary>
        /// The company list after the current search filter; the contact list adapter, the scroll
        /// header and item selection all index into it by section.
        /// </summary>
        public IList<ContactsModel> ListFilterCompany { get; set; }

        public bool IsForApproval { get => _Activity.IsForApproval; }

        /// <summary>
        /// Falls back to the activity's edit type while no document is loaded yet, so InitView can
        /// decide on the approve buttons before the document arrives.
        /// </summary>
        public bool IsNewDoc
        {
            get
            {
                if (_Activity.Document == null)
                {
                    return _Activity.DocumentEditType == DocumentEditType.CreateNew;
                }
                return _Activity.Document.IsNewDocument;
            }
        }

        private string _mytitle;
        public string MyTitle
        {
            get
            {
                return _mytitle;
            }
            set
            {
                _mytitle = value;
                OnPropertyChanged("MyTitle");
            }
        }

        internal string _myComment;
        public string MyComment
        {
            get
            {
                return _myComment;
            }
            set
            {
                _myComment = value;
                OnPropertyChanged("MyComment");
            }
        }

        private int _mystatusid;
        public int MyStatusId
        {
            get
            {
                return _mystatusid;
            }
            set
            {
                _mystatusid = value;
                OnPropertyChanged("MyStatusId");
            }
        }

        private DateTime _myduedate;
        public DateTime MyDueDate
        {
            get
            {
                return _myduedate;
            }
            set
            {
                _myduedate = value;
                OnPropertyChanged("MyDueDate");
            }
        }

        private bool _mysaveaddressess;
        /// <summary>
        /// Raises PropertyChanged only when set to true, so assigning false stores the value
        /// without capturing the current Action user.
        /// </summary>
        public bool MySaveAddressess
        {
            get
            {
                return _mysaveaddressess;
            }
            set
            {
                _mysaveaddressess = value;
                if (_mysaveaddressess)
                {
                    OnPropertyChanged("MySaveAddressess");
                }
            }
        }

        private CxAddressee _mycontacts;
        public CxAddressee MyContacts
        {
            get
            {
                return _mycontacts;
            }
            set
            {
                _mycontacts = value;
                OnPropertyChanged("MyContacts");
            }
        }

        private Distribution _mydistribution;
        public Distribution MyDistribution
        {
            get
            {
                return _mydistribution;
            }
            set
            {
                _mydistribution = value;
                OnPropertyChanged("MyDistribution");
            }
        }

        private PrjUser _approver;
        /// <summary>
        /// Compared with a status's ForApprovalUser when a status is picked; a null approver lets
        /// any status through.
        /// </summary>
        public PrjUser approver
        {
            get
            {
                return _approver;
            }
            set
            {
                _approver = value;
            }
        }

        /// <summary>
        /// Applies one changed My* property to the hosting document, then clears reset and calls
        /// UpdateUI, so every property change refreshes the tab. MyContacts and MyDistribution also
        /// change Document.Addresses, following the rules of the Action and Info add paths further
        /// down.
        /// </summary>
        private void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MyComment")
            {
                _Activity.Document.NewComment = MyComment;
            }
            if (e.PropertyName == "MyStatusId")
            {
                // Walks every configured status and acts on the one whose Id matches; a MyStatusId
                // that matches none leaves the document's status unchanged.
                foreach (PrjDocSettingDocStatus status in _Activity.DocumentStatusList)
                {
                    if (status.Id == MyStatusId)
                    {
                        // Check approver
                        if (approver == null || status.ForApprovalUser == null || approver.Id == status.ForApprovalUser.Id)
                        {
                            SelectProjectStatus = status;
                            _Activity.Document.PrjDocSettingDocStatus = status;
                            _Activity.Document.PrjDocSettingDocStatusId = status.Id;
                            // A quick-cancel status marks the first for-approval addressee as
                            // notified, then saves the first Action user's code in
                            // lastActionedUserCode and hands the Action over to the document's
                            // author.
                            if (status.DocumentStatus.IsQuickCancel)
                            {
                                var cxForApprovalAddress = _Activity.Document.GetForApproval().FirstOrDefault();
                                if (cxForApprovalAddress != null)
                                {
                                    cxForApprovalAddress.IsNotified = true;
                                }
                                var cxAttentionActionAddress = _Activity.Document.GetAttnList().FirstOrDefault();
                                if (cxAttentionActionAddress != null)
                                {
                                    lastActionedUserCode = cxAttentionActionAddress.PrjUserCode;
                                    cxAttentionActionAddress.PrjUserCode = _Activity.Document.AuthorPrjUserCode;
                                }
                            }
                            else
                            {
                                // Choosing a non-cancel status after a quick cancel restores the
                                // saved Action user when an Action addressee still exists.
                                if (!string.IsNullOrEmpty(lastActionedUserCode))
                                {
                                    var cxAttentionActionAddress = _Activity.Document.GetAttnList().FirstOrDefault();
                                    if (cxAttentionActionAddress != null)
                                    {
                                        cxAttentionActionAddress.PrjUserCode = lastActionedUserCode;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (e.PropertyName == "MyDueDate")
            {
                _Activity.Document.DueDate = MyDueDate;
            }
            if (e.PropertyName == "MySaveAddressess")
            {
                // Captures the current first Action user so that a later quick cancel followed by
                // a non-cancel status has a code to restore.
                var cxAttentionActionAddress = _Activity.Document.GetAttnList().FirstOrDefault();
                if (cxAttentionActionAddress != null)
                {
                    lastActionedUserCode = cxAttentionActionAddress.PrjUserCode;
                }
            }
            if (e.PropertyName == "MyTitle")
            {
                _Activity.Document.Title = MyTitle;
            }
            if (e.PropertyName == "MyContacts")
            {
                // For Action, a contact already in the Info list is swapped into the Action slot,
                // and a contact in neither list is added as a new Action; a contact that is
                // already an Action is left unchanged. Both checks read the lists again, so the
                // swap done by the first one stops the second one from adding a duplicate.
                if (AddresseeType == AddresseeType.Action)
                {
                    if (!_Activity.Document.GetAttnList().Select(x => x.PrjUserCode).Contains(MyContacts.PrjUserCode))
                    {
                        if (_Activity.Document.GetCCList().Select(x => x.PrjUserCode).Contains(MyContacts.PrjUserCode))
                        {
                            InfoMoveToActionForSingleAction(MyContacts);
                        }
                    }
                    if (!_Activity.Document.GetAttnList().Select(x => x.PrjUserCode).Contains(MyContacts.PrjUserCode))
                    {
                        if (!_Activity.Document.GetCCList().Select(x => x.PrjUserCode).Contains(MyContacts.PrjUserCode))
                        {
                            // isForApproval is passed as false here; CompleteAddForAction still
                            // refuses company entries that end in "-*".
                            CompleteAddForAction(MyContacts, false);
                        }
                    }
                }

                if (AddresseeType == AddresseeType.Info)
                {
                    // For Info, the contact is added only when it is in neither list; an existing
                    // Action contact gets an alert instead, and an existing Info contact is
                    // ignored silently.
                    if (!_Activity.Document.GetCCList().Select(x => x.PrjUserCode).Contains(MyContacts.PrjUserCode)
                        && !_Activity.Document.GetAttnList().Select(x => x.PrjUserCode).Contains(MyContacts.PrjUserCode))
                    {
                        CompleteAddUserToInfo(MyContacts);
                    }
                    else if (_Activity.Document.GetAttnList().Select(x => x.PrjUserCode).Contains(MyContacts.PrjUserCode))
                    {
                        // The alert is built on the activity's UI thread, because this handler
                        // runs wherever the property was set.
                        _Activity.RunOnUiThread(() =>
                        {
                            AlertView alert = new AlertView("Contact has already been actioned",
                                                           string.Format("{0} already actioned", MyContacts.Description),
                                                           null,
                                                           new string[] { "OK" },
                                                           null,
                                                           _Activity,
                                                          AlertViewStyle.Alert);
                            alert.Show();
                        });
                    }
                }
            }
            else if (e.PropertyName == "MyDistribution")
            {
                SetAddressingAnd(MyDistribution);
            }
            // Clearing reset here stops ResetApproveButtons from changing the approve area after
            // any edit, including the call made inside UpdateUI.
            reset = false;
            UpdateUI();
        }

        /// <summary>
        /// Subscribes to its own PropertyChanged and to the shared contacts repository, then starts
        /// the contact load; OnDestroy undoes both subscriptions.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _documentManager = new DocumentManager();
            PropertyChanged += HandlePropertyChanged;
            _contactsPageBindRepository = RunTimeBindRepositoryFactory.Currnet.ContactsPageBindRepository;
            // Removing the handler before adding it keeps the shared repository from calling this
            // fragment twice if OnCreate runs again on the same instance.
            _contactsPageBindRepository.LoadContactsCompleted -= HandleLoadContactsCompleted;
            _contactsPageBindRepository.LoadContactsCompleted += HandleLoadContactsCompleted;
            inputMethodManager = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
            LoadContacts();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.DocDetailTabFragment, container, false);
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // The cast assumes the host is a DocumentDetailActivity; _Activity and viewModel are
            // read by almost every other member, so they must be set before InitView runs.
            _Activity = (DocumentDetailActivity)Activity;
            viewModel = _Activity.ViewModel;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // InitView looks its widgets up through the activity, so it runs here, after the
            // fragment's layout is in the window, and before ResetApproveButtons touches
            // approveContent.
            InitView();
            ResetApproveButtons();
        }

        private void InitView()
        {
            // The approve and reject buttons are wired only for existing documents; for a new
            // document approveContent stays null, and every later use checks it for null.
            if (!IsNewDoc)
            {
                approveContent = Activity.FindViewById<LinearLayout>(Resource.Id.DocDetailApproveContentLayout);
                rejectBtn = Activity.FindViewById<Button>(Resource.Id.doc_detail_reject_button);
                approveBtn = Activity.FindViewById<Button>(Resource.Id.doc_detail_approve_button);
                approveBtn.SetOnClickListener(this);
                rejectBtn.Click += (s, e) =>
                {
                    _Activity.RejectDocument();
                };
            }
            poorGPSSignalContent = Activity.FindViewById<LinearLayout>(Resource.Id.doc_detail_poor_gps_signal_content_layout);
            poorGPSSignalContent.Click += (s, e) =>
            {
                _Activity.ShowGpsAccuracyAlert();
            };
            LoadCommentIndicator = Activity.FindViewById<LinearLayout>(Resource.Id.DocDetailTabLoadCommentIndicator);
            cannotReplyContent = Activity.FindViewById<LinearLayout>(Resource.Id.doc_detail_cannot_reply_content_layout);
            contactListContainer = Activity.FindViewById<FrameLayout>(Resource.Id.contact_list_container);
            contactListView = Activity.FindViewById<ListView>(Resource.Id.contact_list_view);
            contactListItemHeader = Activity.FindViewById<TextView>(Resource.Id.contact_list_item_header);
            contactListIndexSide = Activity.FindViewById<SideBar>(Resource.Id.contact_list_index_side);
            commenstAdapter = new DocDetailCommentAdapter(_documentManager);

            docDetailTabListView = Activity.FindViewById<DocDetailListView>(Resource.Id.doc_detail_tab_list);
            docDetailTabListView.ItemClick += HandleItemSelect;
            // Dragging addressees is turned off as soon as either the Action list or the Info list
            // is locked; SetSaveButtonAsImageForCommonTitleBar applies the same rule again later.
            docDetailTabListView.DisableAddressDrag = _Activity.IsAddressLocked || _Activity.IsInfoLocked;
            // Passing false attaches an adapter without pushing document data; the first UpdateUI
            // fills it.
            SetListViewAdapter(false);
            contactListView.Scroll += HandleContactListScroll;
            contactListIndexSide.HandleTouchLetterChanged += HandleTouchLetterChange;
            contactListView.ItemClick += HandleContactItemSelected;
        }

        /// <summary>
        /// The parameter means hidden: passing false shows the "Workflow Applied" badge, building
        /// it on first use, and passing true hides it only when it has already been built.
        /// </summary>
        public void SetWorkflowApplyTextView(bool hidden)
        {
            if (!hidden)
            {
                if (workflowApplyTextView == null)
                {
                    workflowApplyTextView = View.FindViewById<TextView>(Resource.Id.workflowApplyText);
                    workflowApplyTextView.Text = "Workflow Applied";
                    workflowApplyTextView.SetTextColor(Color.White);
                    ShapeDrawable d = new ShapeDrawable();
                    // RoundRectShape takes eight values, an x and y radius for each of the four
                    // corners, so every corner is rounded by 20 pixels.
                    float[] outerRadii = new float[] { 20, 20, 20, 20, 20, 20, 20, 20 };
                    d.Shape = new RoundRectShape(outerRadii, null, null);

                    ShapeDrawable shape = d;
                    shape.Paint.SetStyle(Paint.Style.Fill);
                    shape.Paint.Color = Resources.GetColor(Resource.Color.highlight_orange);
                    workflowApplyTextView.Background = shape;
                }
                workflowApplyTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                if (workflowApplyTextView != null)
                {
                    workflowApplyTextView.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Outside contact edit mode, a tap is mapped through the active adapter to a section and a
        /// row. Section 1 holds the status row (0) and the due date row (1); section 2 holds the
        /// Action row (0) and the Info row. Inside edit mode, the tap focuses the current search
        /// box and picks the addressee type from the raw position instead.
        /// </summary>
        private void HandleItemSelect(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (!IsEditContacts)
            {
                int section = 0;
                if (_Activity.DocumentEditType == DocumentEditType.Editor)
                {
                    section = docDetailAdapter.GetSectionForPosition(e.Position);
                }
                else
                {
                    section = docDetailNewAdapter.GetSectionForPosition(e.Position);
                }

                if (section == 1)
                {
                    int position = -1;
                    if (_Activity.DocumentEditType == DocumentEditType.Editor)
                    {
                        position = docDetailAdapter.GetItemForPosition(e.Position);
                    }
                    else
                    {
                        position = docDetailNewAdapter.GetItemForPosition(e.Position);
                    }

                    switch (position)
                    {
                        // A disabled status row ignores taps; a locked one opens the activity's
                        // more menu instead of the status picker.
                        case 0:
                            if (!_Activity.IsStatusDisable)
                            {
                                if (_Activity.IsStatusLocked)
                                {
                                    _Activity.MoreButtonClick();
                                    break;
                                }
                                HandleSelectStatus(sender, e);
                            }
                            break;
                        case 1:
                            if (_Activity.IsDueDateLocked)
                            {
                                break;
                            }
                            // The due date dialog opens only when it is not locked by the workflow
                            // and the document type's security allows due date edits.
                            if (_Activity.Document.PrjDocSetting.PrjDocSettingSecurity.CanEditDueDate)
                            {
                                HandleDueDateChange(sender, e);
                            }
                            break;
                        default:
                            break;
                    }
                }
                else if (section == 2)
                {
                    int position = -1;
                    if (_Activity.DocumentEditType == DocumentEditType.Editor)
                    {
                        position = docDetailAdapter.GetItemForPosition(e.Position);
                    }
                    else
                    {
                        position = docDetailNewAdapter.GetItemForPosition(e.Position);
                    }
                    if (position == 0)
                    {
                        AddresseeType = AddresseeType.Action;
                    }
                    else
                    {
                        AddresseeType = AddresseeType.Info;
                    }
                    // A locked list blocks entry into edit mode, checked only after AddresseeType
                    // is set, so the type still changes even when the tap is refused.
                    if (_Activity.IsAddressLocked && AddresseeType == AddresseeType.Action)
                    {
                        return;
                    }
                    if (_Activity.IsInfoLocked && AddresseeType == AddresseeType.Info)
                    {
                        return;
                    }
                    IsEditContacts = true;

                    // The title bar's right button becomes "Done" and the back area is hidden;
                    // SaveDocument restores the bar when Done is pressed in edit mode.
                    _Activity.SetTitleBar(new Action<TextView, ImageView, RelativeLayout>((rightText, rightImg, backContentParent) =>
                    {
                        rightText.SetBackgroundResource(Resource.Color.doc_detail_done_background);
                        rightText.SetTextColor(Resources.GetColorStateList(Resource.Color.highlight_orange));
                        rightText.SetPadding(0, 0, 0, 0);
                        rightText.Text = "Done";
                        rightText.Enabled = true;
                        rightImg.Visibility = ViewStates.Invisible;
                        rightText.Visibility = ViewStates.Visible;
                        backContentParent.Visibility = ViewStates.Invisible;
                    }));
                    ShowContactList();
                    UpdateUI();
                }
            }
            else
            {
                if (currentContactEditText != null)
                {
                    // Seeding the box with a space gives it text to select behind;
                    // OnTextchangeHandler trims leading spaces, so the search still starts out
                    // empty.
                    currentContactEditText.Text = " ";
                    currentContactEditText.Focusable = true;
                    // Adds OnContactchangeHandler again on every tap in edit mode, so the handler
                    // can be attached more than once.
                    currentContactEditText.AfterTextChanged += OnContactchangeHandler;
                    currentContactEditText.FocusableInTouchMode = true;
                    currentContactEditText.RequestFocus();
                    currentContactEditText.SetSelection(currentContactEditText.Text.Length);
                    inputMethodManager.ShowSoftInput(currentContactEditText, 0);
                }
                if (e.Position == 0)
                {
                    AddresseeType = AddresseeType.Action;
                }
                else
                {
                    AddresseeType = AddresseeType.Info;
                }
            }
        }

        /// <summary>
        /// Puts the single space back whenever the box is cleared, so the search box never holds an
        /// empty string.
        /// </summary>
        private void OnContactchangeHandler(object sender, AfterTextChangedEventArgs e)
        {
            var edittext = sender as EditText;
            if (string.IsNullOrEmpty(edittext.Text))
            {
                edittext.Text = " ";
            }
        }

        public void HandleEditCommentClick(object sender, EventArgs e)
        {
            if (_Activity.IsLocked)
            {
                return;
            }
            if (AddCommentfragment == null)
            {
                AddCommentfragment = new DocDetailAddCommentFragment
                {
                    SourceFragment = this,
                    Adapter = commenstAdapter
                };
            }
            // The comment dialog lists only logs with a positive Id; OnSubmitComment turns the
            // negative Ids of new comments positive so they appear here.
            commenstAdapter.UpdateDataSource(_Activity.Document.FilteredLogs.Where(x => x.Id > 0).ToList());
            AddCommentfragment.Show(FragmentManager, ADD_COMMENT);
        }

        private const string ADD_COMMENT = "AddComment";

        /// <summary>
        /// Only acts while the comment dialog is added, so calls made before it opens or after it
        /// closes are ignored.
        /// </summary>
        public void SetAddCommentEnable(bool enable)
        {
            if (AddCommentfragment != null && AddCommentfragment.IsAdded)
            {
                AddCommentfragment.SetSubmitEnable(enable);
            }
        }

        public void OnClick(View v)
        {
            var id = v.Id;
            if (id == Resource.Id.doc_detail_approve_button)
            {
                _Activity.ApproveDocument();
            }
        }

        /// <summary>
        /// Opens the Action or Info editor dialog for the current AddresseeType, with this fragment
        /// as its source; if AddresseeType is neither, the dialog opens with no title or type set.
        /// </summary>
        public void HandleActionInfoAdd()
        {
            DocDetailEditActionFragment docDetailEditActionFragment = new DocDetailEditActionFragment();
            if (AddresseeType == AddresseeType.Action)
            {
                docDetailEditActionFragment.StringTitle = "Action";
                docDetailEditActionFragment.AddressType = AddresseeType.Action;
            }
            if (AddresseeType == AddresseeType.Info)
            {
                docDetailEditActionFragment.StringTitle = "Info";
                docDetailEditActionFragment.AddressType = AddresseeType.Info;
            }
            docDetailEditActionFragment.SourceFragment = this;
            docDetailEditActionFragment.Show(FragmentManager, "ActionInfoAdd");
        }

        /// <summary>
        /// Opens the contact picker for the current AddresseeType, passing the document id and
        /// document settings so the picker can report back to this fragment.
        /// </summary>
        public void HandleConatctAdd()
        {
            ContactViewFragment contactViewFragment = new ContactViewFragment();
            contactViewFragment.DocumentId = _Activity.Document.Id;
            if (AddresseeType == AddresseeType.Action)
            {
                contactViewFragment.AddressType = AddresseeType.Action;
            }
            if (AddresseeType == AddresseeType.Info)
            {
                contactViewFragment.AddressType = AddresseeType.Info;
            }
            contactViewFragment.SourceViewType = SourceFragmentType.DetailView;
            contactViewFragment.SourceViewController = this;
            contactViewFragment.DocumentType = _Activity.ProjectDocSetting;
            contactViewFragment.Show(FragmentManager, "ContactView");
        }

        private void HandleSelectStatus(object sender, EventArgs e)
        {
            // The picker stays closed until the activity has finished loading the statuses it can
            // show.
            if (!_Activity.IsCompleteLoadDisplayStatus)
            {
                return;
            }
            DocDetailSelectStatusFragment docDetailSelectStatusFragment = new DocDetailSelectStatusFragment();
            docDetailSelectStatusFragment.SelectedStatusId = _Activity.Document.PrjDocSettingDocStatus.Id;
            docDetailSelectStatusFragment.DocumentId = _Activity.Document.Id;

            docDetailSelectStatusFragment.SourceFragment = this;
            docDetailSelectStatusFragment.Show(FragmentManager, "SelectStatus");
        }

        /// <summary>
        /// The due date dialog is created once and reused; only its date and source are refreshed
        /// before each Show.
        /// </summary>
        private void HandleDueDateChange(object sender, EventArgs e)
        {
            if (dueDateChangeFragment == null)
            {
                dueDateChangeFragment = new DocDetailDueDateChangeFragment();
            }
            dueDateChangeFragment.DateField = _Activity.Document.DueDate;
            dueDateChangeFragment.SourceFragment = this;
            dueDateChangeFragment.Show(FragmentManager, "DueDateChange");
        }

        private void HandleLoadMoreComment(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Uses neither the drawable nor the action; it only re-applies the drag lock, and only
        /// while the fragment is added and the list exists.
        /// </summary>
        public override void SetSaveButtonAsImageForCommonTitleBar(Drawable drawable, Action saveAction = null)
        {
            if (IsAdded)
            {
                if (docDetailTabListView != null)
                {
                    docDetailTabListView.DisableAddressDrag = _Activity.IsAddressLocked || _Activity.IsInfoLocked;
                }
            }
        }

        /// <summary>
        /// Detaches from the shared contacts repository so that a completed load no longer reaches
        /// this destroyed fragment.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            PropertyChanged -= HandlePropertyChanged;
            _contactsPageBindRepository.LoadContactsCompleted -= HandleLoadContactsCompleted;
        }

        /// <summary>
        /// Doubles as the title bar button handler. Outside contact edit mode it saves the
        /// document; in edit mode it acts as Done, restoring the Save button (or the image when a
        /// workflow applies), hiding the keyboard and closing the contact list.
        /// </summary>
        public void SaveDocument(object sender, EventArgs e)
        {
            if (!IsEditContacts)
            {
                _Activity.SaveDocument(true);
            }
            else
            {
                _Activity.SetTitleBar(new Action<TextView, ImageView, RelativeLayout>((rightText, rightImg, backContentParent) =>
                {
                    rightText.SetBackgroundResource(Resource.Drawable.doc_detail_save_background);
                    rightText.SetTextColor(Color.White);
                    rightText.SetPadding(10, 5, 10, 5);
                    rightText.Text = "Save";
                    backContentParent.Visibility = ViewStates.Visible;
                    if (_Activity.IsApplyWorkflow())
                    {
                        rightText.Visibility = ViewStates.Invisible;
                        rightImg.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        rightText.Visibility = ViewStates.Visible;
                        rightImg.Visibility = ViewStates.Invisible;
                    }
                    _Activity.SetTitleBar();
                    inputMethodManager.HideSoftInputFromWindow(rightText.WindowToken, HideSoftInputFlags.None);
                }));
                IsEditContacts = false;

                HideContactList();
                UpdateUI();
            }
        }

        /// <summary>
        /// Shows the approve/reject area only for an existing document that is for approval by a
        /// user who can approve, and only while reset is still true. Passing isHasActionButton
        /// hides the area and also clears reset, so later calls leave it hidden.
        /// </summary>
        public void ResetApproveButtons(bool isHasActionButton = false)
        {
            if (!reset)
            {
                return;
            }
            UIHandler.Post(() =>
            {
                if (!IsForApproval || IsNewDoc || !_Activity.IsApproveUser || isHasActionButton)
                {
                    if (approveContent != null)
                    {
                        approveContent.Visibility = ViewStates.Gone;
                    }
                    if (isHasActionButton)
                    {
                        reset = false;
                    }
                    return;
                }

                if (approveContent != null)
                {
                    approveContent.Visibility = ViewStates.Visible;
                }
            });
        }

        /// <summary>
        /// Applies only to new documents. The poor GPS banner is hidden when no user field has the
        /// GPS type, and otherwise follows isHidden.
        /// </summary>
        public void ResetPoorGpsSignal(bool isHidden)
        {
            if (!_Activity.Document.IsNewDocument)
            {
                return;
            }
            if (poorGPSSignalContent != null)
            {
                if (!_Activity.Document.UserFieldValues.Any(x => x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserField.Type == UserFieldType.GPS))
                {
                    poorGPSSignalContent.Visibility = ViewStates.Gone;
                    return;
                }

                if (isHidden)
                {
                    poorGPSSignalContent.Visibility = ViewStates.Gone;
                    return;
                }
                poorGPSSignalContent.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Shows the loading indicator only while the network is connected and the editor adapter
        /// exists, so it never appears in create mode or offline.
        /// </summary>
        public void ShowCommentIndicator()
        {
            if (!LORDAVIO.Client.QueueManager.RunTime.SyncConnectionManager.NetworkConnected)
            {
                return;
            }
            if (docDetailAdapter == null)
            {
                return;
            }
            LoadCommentIndicator.Visibility = ViewStates.Visible;
        }

        public bool IsLoadedComment;

        /// <summary>
        /// Hiding the indicator also marks the comments as loaded and logs the document id, with 0
        /// when no document is loaded.
        /// </summary>
        public void HideCommentIndicator()
        {
            LoadCommentIndicator.Visibility = ViewStates.Gone;
            IsLoadedComment = true;
            long documentId = _Activity.Document == null ? 0 : _Activity.Document.Id;
            SyncManager.Current.Logger.PrintLog($"Load Document Done:doc ID = {documentId}");
        }


        /// <summary>
        /// Counts UpdateUI runs; after the third run the comment indicator is hidden whether or not
        /// comments arrived.
        /// </summary>
        int updateCount = 0;
        FrameLayout contactListContainer;
        ListView contactListView;
        TextView contactListItemHeader;
        SideBar contactListIndexSide;
        DocDetailActionAndInfoAdapter contactListAdapter;

        InputMethodManager inputMethodManager;
        private ContactsPageBindRepository _contactsPageBindRepository;
        private EditText currentContactEditText;

        /// <summary>
        /// Returns early when the list is already visible, so repeated calls keep the adapter and
        /// side index as they are. The side index starts empty until a search gives it letters.
        /// </summary>
        public void ShowContactList()
        {
            if (contactListContainer.Visibility == ViewStates.Visible)
            {
                return;
            }
            contactListContainer.Visibility = ViewStates.Visible;
            contactListView.Visibility = ViewStates.Visible;
            if (contactListAdapter == null)
            {
                contactListAdapter = new DocDetailActionAndInfoAdapter();
            }
            if (contactListView.Adapter == null)
            {
                contactListView.Adapter = contactListAdapter;
            }
            contactListIndexSide.IndexLetters = new string[0];
        }

        /// <summary>
        /// Clears the search and hands the adapter ListFilterCompany as it stands together with the
        /// empty search string.
        /// </summary>
        private void HideContactList()
        {
            ForSearchString = string.Empty;
            contactListAdapter.UpdateDataSource(ListFilterCompany, ForSearchString);
            contactListContainer.Visibility = ViewStates.Gone;
            contactListView.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Keeps companies that still have users after filtering: a user stays when the lowercased
        /// display name contains the search text, or when the company name does, in which case
        /// every user with or without a display name stays. For example, "ben" against a company
        /// named "Alpha" keeps only its users whose names contain "ben".
        /// </summary>
        private IList<ContactsModel> GetSearchResult(IList<ContactsModel> list, string forSearchString)
        {
            // The filter assigns a new Users list to each entry, so it works on what Clone returns
            // and not on the list passed in.
            list = list.Clone();
            return list.Where(x =>
            {
                x.Users = x.Users.Where(y =>
                {
                    // The caller has already lowercased forSearchString, so this match ignores
                    // case.
                    return (y.GlobalUser != null && y.GlobalUser.DisplayName.ToLower().Contains(forSearchString)) || x.IndexName.ToLower().Contains(forSearchString);
                }).ToList();
                return x.Users.Count() > 0;
            }).ToList();
        }

        /// <summary>
        /// Row 0 hides the sticky header; from row 1 onward the header shows the company name of
        /// the section that holds the first visible row.
        /// </summary>
        private void HandleContactListScroll(object sender, AbsListView.ScrollEventArgs e)
        {
            if (e.FirstVisibleItem >= 1)
            {
                var sec = contactListAdapter.GetSectionForPosition(e.FirstVisibleItem);
                var indexName = ListFilterCompany[sec].IndexName;
                contactListItemHeader.Text = indexName;
                contactListItemHeader.Visibility = ViewStates.Visible;
            }
            else
            {
                contactListItemHeader.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Builds one side-index letter per filtered company, and only while a search is active.
        /// For example, companies "Alpha" and "Bravo" give ["A", "B"]; with no search the index is
        /// empty and OnTextchangeHandler hides it.
        /// </summary>
        private string[] SectionIndexTitles()
        {
            if (!string.IsNullOrEmpty(ForSearchString))
            {
                var indexs = new string[ListFilterCompany.Count];
                int index = 0;
                foreach (var item in ListFilterCompany)
                {
                    // Substring(0, 1) needs a non-empty IndexName; ConvertBusinessDataToUIData
                    // only adds companies whose name is not empty.
                    indexs[index] = item.IndexName.Substring(0, 1);

                    index++;
                }
                return indexs;
            }
            return new string[0];
        }

        public string ForSearchString { get; set; }

        public bool IsEditContacts { get; set; }

        /// <summary>
        /// Runs on each edit of the trailing search box. It lowercases and left-trims the text,
        /// filters _listCompany into ListFilterCompany, rebuilds the side index and refreshes the
        /// contact list adapter.
        /// </summary>
        private void OnTextchangeHandler(object sender, AfterTextChangedEventArgs e)
        {
            var edittext = sender as EditText;
            // Takes the first child of the container that holds the box, when it is a TextView,
            // and clears its text once the search is not empty.
            var label = (edittext.Parent as AutoLineFeedView).GetChildAt(0) as TextView;

            // TrimStart turns the seeded single space into an empty search, so the placeholder
            // never filters the list.
            ForSearchString = e.Editable.ToString().ToLower().TrimStart();
            if (label != null)
            {
                if (!string.IsNullOrEmpty(ForSearchString))
                {
                    label.Text = string.Empty;
                }
            }
            ListFilterCompany = GetSearchResult(_listCompany, ForSearchString);
            var indexs = SectionIndexTitles();
            contactListIndexSide.IndexLetters = indexs;
            if (indexs.Length != 0)
            {
                contactListIndexSide.Visibility = ViewStates.Visible;
                contactListIndexSide.Invalidate();
            }
            else
            {
                contactListIndexSide.Visibility = ViewStates.Gone;
            }
            contactListAdapter.UpdateDataSource(ListFilterCompany, ForSearchString);
        }

        /// <summary>
        /// Scrolls the contact list to the first row of the section matching the letter the side
        /// bar reports as selected.
        /// </summary>
        private void HandleTouchLetterChange(object sender, string e)
        {
            int position = contactListAdapter.GetPositionForSection(contactListIndexSide.SelectedIndex);
            contactListView.SetSelection(position);
        }

        /// <summary>
        /// A tap counts only while a search is active, matching when SectionIndexTitles fills the
        /// index. The section and row index into ListFilterCompany, and the chosen user is wrapped
        /// in a new CxAddressee for SetAddressing.
        /// </summary>
        private void HandleContactItemSelected(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (!string.IsNullOrEmpty(ForSearchString))
            {
                var sec = contactListAdapter.GetSectionForPosition(e.Position);
                var index = contactListAdapter.GetItemForPosition(e.Position);
                var user = ListFilterCompany[sec].Users[index];

                CxAddressee cxAddress = new CxAddressee();
                cxAddress.PrjUserCode = user.PrjUserCode;
                cxAddress.Description = user.GlobalUser != null ? user.GlobalUser.DisplayName : user.Description;
                cxAddress.DocumentId = _Activity.Document.Id;
                SetAddressing(cxAddress);
                inputMethodManager.HideSoftInputFromWindow(contactListView.WindowToken, HideSoftInputFlags.None);
            }
        }




        /// <summary>
        /// Action additions must pass CanChangeAction unless they come from the action button. Info
        /// additions go through CheckAndAddIfInfoCanBeAdded. Either way the detail list is told to
        /// redraw afterwards.
        /// </summary>
        public void SetAddressing(CxAddressee item, bool isFromActionButton = false)
        {
            if (AddresseeType == AddresseeType.Action)
            {
                if (isFromActionButton || CanChangeAction(item))
                {
                    CheckAndAddIfActionCanBeAdded(item);
                }
            }
            else if (AddresseeType == AddresseeType.Info)
            {
                CheckAndAddIfInfoCanBeAdded(item);
            }

            ((BaseAdapter)docDetailTabListView.Adapter).NotifyDataSetChanged();
        }

        /// <summary>
        /// A code ending in ")-*" loses its "-*" suffix (for example "(G1)-*" becomes "(G1)")
        /// before the check, and then the contact is appended as an Info entry with Code "C" and
        /// Sequence 0.
        /// </summary>
        private void CheckAndAddIfInfoCanBeAdded(CxAddressee item)
        {
            if (item.PrjUserCode.EndsWith(")-*"))
            {
                item.PrjUserCode = item.PrjUserCode.Replace("-*", string.Empty);
            }
            if (UserForInfoCanBeAdded(item))
            {
                item.Code = "C";
                item.Sequence = 0;
                var list = _Activity.Document.Addresses.ToList();
                list.Add(item);
                // Document.Addresses is given a new list and not changed in place; every add path
                // in this class does the same.
                _Activity.Document.Addresses = list;
            }
        }

        /// <summary>
        /// Accepts parenthesised codes without a lookup; any other code must match a PrjUserCode
        /// listed under some company in _listCompany, including the "-*" company entries. Before
        /// the contact load completes, only parenthesised codes pass.
        /// </summary>
        private bool IsAddressAllowedToAdd(string code)
        {
            if (code.StartsWith("(") && code.EndsWith(")"))
            {
                return true;
            }
            foreach (var item in _listCompany)
            {
                if (item.Users.Where(x => x.PrjUserCode == code).ToList().Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a single alert from the comma-joined codes that could not be added. With attn
        /// "U1" and info "U2", the title becomes "U1,U2" and the message holds one line for the
        /// Attention list and one for the CC list; with both empty nothing is shown.
        /// </summary>
        private void ShowMSG(string attn, string info)
        {
            if (string.IsNullOrEmpty(attn) && string.IsNullOrEmpty(info))
            {
                return;
            }
            var title = attn;
            var msg = string.Empty;
            if (string.IsNullOrEmpty(title))
            {
                title = info;
                msg = info + " is not allowed to be addressed in CC list.";
            }
            else
            {
                msg = attn + " is not allowed to be addressed in Attention list.";
                if (!string.IsNullOrEmpty(info))
                {
                    title = title + "," + info;
                    msg = msg + "\r\n" + info + " is not allowed to be addressed in CC list.";
                }
            }
            UIHandler.Post(() =>
            {
                AlertView alert = new AlertView(string.Format("You cannot add {0}", title),
                                                msg,
                                                null,
                                                new string[] { "OK" },
                                                null,
                                                Activity,
                                                AlertViewStyle.Alert);
                alert.Show();
            });
        }

        /// <summary>
        /// Applies a distribution list: each code in AttentionList becomes an Action addressee and
        /// each code in CCList becomes an Info addressee, subject to the same forced-list, group
        /// and allowed-contact checks. Codes that fail the allowed check are collected and reported
        /// together at the end.
        /// </summary>
        public void SetAddressingAnd(Distribution item)
        {
            // For a form with a single Action, a distribution naming two or more Action codes (for
            // example "U1,U2" splits into two) is refused as a whole with an alert, and its CC
            // list is not applied either.
            if (!_Activity.Document.PrjDocSetting.IsMultiActionAllowed && item.AttentionList.Split(',').Count() > 1)
            {
                UIHandler.Post(() =>
                {
                    AlertView alert = new AlertView(string.Format("You cannot add {0}", item.Description),
                                                    "This is from is configured for only a single user in Action.",
                                                    null,
                                                    new string[] { "Ok" },
                                                    null,
                                                    Activity,
                                                    AlertViewStyle.Alert);
                    alert.Show();
                });
                return;
            }
            // Fetches only the active users for the Action codes, sorted by name; the list is used
            // only to find a display name, and a code with no match uses the code itself as its
            // description.
            var userList = LORDAVIO.Client.Core.Ioc.Resolve<IPrjUserService>().GetContactsByUserCodes(LORDAVIO.Client.Core.CXApplication.Current.Session.ProjectId, item.AttentionList.Split(',')).Where(x => x.Status == RowStatusType.Active).OrderBy(x => x.GlobalUser.LastName).ThenBy(x => x.GlobalUser.FirstName).ToList();
            var noAddedListC = string.Empty;
            var noAddedListI = string.Empty;

            foreach (var code in item.AttentionList.Split(',').ToList())
            {
                if (!string.IsNullOrEmpty(code))
                {
                    // Codes that are already Actions are skipped, so applying the same
                    // distribution twice adds nothing new.
                    if (!_Activity.Document.GetAttnList().Select(x => x.PrjUserCode).Contains(code))
                    {
                        CxAddressee action = new CxAddressee();
                        action.Code = "A";
                        action.Sequence = -1;
                        action.PrjUserCode = code;
                        var user = userList.Where(x => x.PrjUserCode == code).FirstOrDefault();
                        if (user != null)
                        {
                            action.Description = user.GlobalUser != null ? user.GlobalUser.DisplayName : user.Description;
                        }
                        else
                        {
                            action.Description = code;
                        }
                        action.DocumentId = _Activity.Document.Id;
                        action.IsGroup = false;
                        // isDisplayMSG is false here, so a refused group or company code is
                        // skipped silently instead of raising the alert that would close the
                        // activity. CanChangeAction is checked only in single-Action mode.
                        if (UserForActionCanBeAdded(action, false) && (_Activity.Document.PrjDocSetting.IsMultiActionAllowed || CanChangeAction(action)))
                        {
                            // A code that is not a known contact or a parenthesised code is
                            // collected for the message rather than added.
                            if (!IsAddressAllowedToAdd(code))
                            {
                                if (string.IsNullOrEmpty(noAddedListC))
                                {
                                    noAddedListC = code;
                                }
                                else
                                {
                                    noAddedListC = noAddedListC + "," + code;
                                }
                            }
                            else if (_Activity.Document.GetCCList().Select(x => x.PrjUserCode).Contains(code))
                            {
                                var existaddress = _Activity.Document.GetCCList().FirstOrDefault(x => x.PrjUserCode == code);
                                // An existing Info contact is promoted only when it is not on the
                                // forced CC list; in single-Action mode the current Action is
                                // first demoted to "C" so only one remains.
                                if (existaddress != null && InfoCanBeDeleted(existaddress))
                                {
                                    if (!_Activity.Document.PrjDocSetting.IsMultiActionAllowed)
                                    {
                                        var oldAction = _Activity.Document.GetAttnList().FirstOrDefault();
                                        if (oldAction != null)
                                        {
                                            oldAction.Code = "C";
                                        }
                                    }
                                    existaddress.Code = "A";
                                    existaddress.Sequence = -1;
                                }
                            }
                            else
                            {
                                // A new Action in single-Action mode pushes the current Action
                                // down to Info before it is appended.
                                if (!_Activity.Document.PrjDocSetting.IsMultiActionAllowed)
                                {
                                    var oldAction = _Activity.Document.GetAttnList().FirstOrDefault();
                                    if (oldAction != null)
                                    {
                                        oldAction.Code = "C";
                                    }
                                }
                                var list = _Activity.Document.Addresses.ToList();
                                list.Add(action);
                                _Activity.Document.Addresses = list;
                            }
                        }
                    }
                }
            }
            // The CC pass runs after the Action pass, so a code in both lists ends up as Info when
            // its Action is not forced.
            userList = LORDAVIO.Client.Core.Ioc.Resolve<IPrjUserService>().GetContactsByUserCodes(LORDAVIO.Client.Core.CXApplication.Current.Session.ProjectId, item.CCList.Split(',')).Where(x => x.Status == RowStatusType.Active).OrderBy(x => x.GlobalUser.LastName).ThenBy(x => x.GlobalUser.FirstName).ToList();
            foreach (var code in item.CCList.Split(',').ToList())
            {
                if (!string.IsNullOrEmpty(code))
                {
                    if (_Activity.Document.GetAttnList().Select(x => x.PrjUserCode).Contains(code))
                    {
                        var existaddress = _Activity.Document.GetAttnList().Where(x => x.PrjUserCode == code).FirstOrDefault();
                        // An existing Action that is not on the forced attention list is demoted
                        // to Info; a forced one stays an Action.
                        if (existaddress != null && ActionCanBeDeleted(existaddress))
                        {
                            existaddress.Code = "C";
                        }
                    }
                    else
                    {
                        if (!_Activity.Document.GetCCList().Select(x => x.PrjUserCode).Contains(code))
                        {
                            if (!IsAddressAllowedToAdd(code))
                            {
                                if (string.IsNullOrEmpty(noAddedListI))
                                {
                                    noAddedListI = code;
                                }
                                else
                                {
                                    noAddedListI = noAddedListI + "," + code;
                                }
                                // A code that is not allowed to be added is recorded and skipped,
                                // so no entry is created for it.
                                continue;
                            }

                            CxAddressee action = new CxAddressee();
                            action.Code = "C";
                            action.Sequence = 0;
                            action.PrjUserCode = code;
                            var user = userList.Where(x => x.PrjUserCode == code).FirstOrDefault();
                            if (user != null)
                            {
                                action.Description = user.GlobalUser != null ? user.GlobalUser.DisplayName : user.Description;
                            }
                            else
                            {
                                action.Description = code;
                            }
                            action.DocumentId = _Activity.Document.Id;
                            action.IsGroup = false;
                            var list = _Activity.Document.Addresses.ToList();
                            list.Add(action);
                            _Activity.Document.Addresses = list;
                        }
                    }
                }
            }
            // Reports both lists of refused codes in one alert; nothing is shown when every code
            // was accepted.
            ShowMSG(noAddedListC, noAddedListI);
        }

        /// <summary>
        /// Swaps roles in single-Action mode: the current first Action becomes Info (Code "C",
        /// Sequence 0), and the Info entry with the given code becomes the Action (Code "A",
        /// Sequence -1). Either side may be missing, in which case only the other change happens.
        /// </summary>
        private void InfoMoveToActionForSingleAction(CxAddressee item)
        {
            var action = _Activity.Document.GetAttnList().FirstOrDefault();
            if (action != null)
            {
                action.Code = "C";
                action.Sequence = 0;
            }
            var info = _Activity.Document.GetCCList().Where(x => x.PrjUserCode == item.PrjUserCode).FirstOrDefault();
            if (info != null)
            {
                info.Code = "A";
                info.Sequence = -1;
            }
        }

        /// <summary>
        /// Writes the title straight into the document without going through MyTitle, so no
        /// PropertyChanged or UpdateUI follows a keystroke.
        /// </summary>
        public void EditingChanged(EditText textView)
        {
            _Activity.Document.Title = textView.Text;
        }

        /// <summary>
        /// Adds the contact as Info without the duplicate checks; HandlePropertyChanged calls it
        /// only after confirming the code is in neither list.
        /// </summary>
        private void CompleteAddUserToInfo(CxAddressee item)
        {
            item.Code = "C";
            if (item.PrjUserCode.EndsWith(")-*"))
            {
                item.PrjUserCode = item.PrjUserCode.Replace("-*", string.Empty);
            }
            item.Sequence = 0;
            var list = _Activity.Document.Addresses.ToList();
            list.Add(item);
            _Activity.Document.Addresses = list;
        }

        /// <summary>
        /// After stripping the "-*" from a ")-*" code, any code still ending in "-*" (a company
        /// entry such as "K5-*") is refused with an alert; the rest are appended as Action entries.
        /// isForApproval is not read.
        /// </summary>
        private void CompleteAddForAction(CxAddressee item, bool isForApproval)
        {
            if (item.PrjUserCode.EndsWith(")-*"))
            {
                item.PrjUserCode = item.PrjUserCode.Replace("-*", string.Empty);
            }
            if (item.PrjUserCode.EndsWith("-*"))
            {
                _Activity.RunOnUiThread(() =>
                {
                    AlertView alert = new AlertView(string.Format("You cannot add {0}", item.Description),
                                                   "You cannot action a document to a group.",
                                                   null,
                                                   new string[] { "OK" },
                                                   null,
                                                   _Activity,
                                                  AlertViewStyle.Alert);
                    alert.Show();
                });
                return;
            }
            item.Code = "A";
            item.Sequence = -1;
            var list = _Activity.Document.Addresses.ToList();
            list.Add(item);
            _Activity.Document.Addresses = list;
        }

        /// <summary>
        /// Returns true when the group has two or more member codes; with exactly one member it
        /// checks that member again, so nested single-member groups are followed down. It returns
        /// false when the lookup finds nothing or the group has no members.
        /// </summary>
        private bool IsMultiUserInGroup(string code)
        {
            var prjUerGroup = LORDAVIO.Client.Core.Ioc.Resolve<IUserGroupService>().GetUserGroupByCode(LORDAVIO.Client.Core.CXApplication.Current.Session.ProjectId, code);
            if (prjUerGroup != null && !string.IsNullOrEmpty(prjUerGroup.MembersCode))
            {
                var list = prjUerGroup.MembersCode.Split(',').ToList();
                if (list.Count() > 1)
                {
                    return true;
                }
                else
                {
                    foreach (var item in list)
                    {
                        if (IsMultiUserInGroup(item))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true when any member, directly or through nested groups, is a company entry
        /// ending in "-*".
        /// </summary>
        private bool IsCompaniesInGroup(string code)
        {
            var prjUerGroup = LORDAVIO.Client.Core.Ioc.Resolve<IUserGroupService>().GetUserGroupByCode(LORDAVIO.Client.Core.CXApplication.Current.Session.ProjectId, code);
            if (prjUerGroup != null && !string.IsNullOrEmpty(prjUerGroup.MembersCode))
            {
                var users = prjUerGroup.MembersCode.Split(',').ToList();
                foreach (var item in users)
                {
                    if (item.EndsWith("-*"))
                    {
                        return true;
                    }
                    if (IsCompaniesInGroup(item))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// An existing Action is refused as Info and handed to SeletedContactAlreadyAdded, which
        /// acts only if the code is also in the CC list; an existing Info is refused silently.
        /// </summary>
        private bool UserForInfoCanBeAdded(CxAddressee item)
        {
            if (_Activity.Document.GetAttnList().Select(x => x.PrjUserCode).Contains(item.PrjUserCode))
            {
                SeletedContactAlreadyAdded(item);
                return false;
            }
            if (_Activity.Document.GetCCList().Select(x => x.PrjUserCode).Contains(item.PrjUserCode))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when no document settings are loaded or several Actions are allowed.
        /// Otherwise, when a forced attention list is set, a code not found in it is refused with a
        /// "Forced action" alert, so in single-Action mode only forced users can take the Action.
        /// </summary>
        bool CanChangeAction(CxAddressee action)
        {
            if (_Activity.ProjectDocSetting == null)
            {
                return true;
            }
            if (_Activity.Document.PrjDocSetting.IsMultiActionAllowed)
            {
                return true;
            }
            // IndexOf searches the forced list's raw text, so a code counts as listed whenever its
            // text appears anywhere in that string.
            if (!string.IsNullOrEmpty(_Activity.ProjectDocSetting.PrjDocSettingSecurity.ForcedAttentionList) && action != null)
            {
                if (_Activity.ProjectDocSetting.PrjDocSettingSecurity.ForcedAttentionList.IndexOf(action.PrjUserCode) <= -1)
                {
                    UIHandler.Post(() =>
                    {
                        AlertView alert = new AlertView("Forced action",
                                                        "Forced action cannot be changed",
                                                        null,
                                                        new string[] { "Ok" },
                                                        null,
                                                        Activity,
                                                        AlertViewStyle.Alert);
                        alert.Show();
                    });
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A forced Action cannot be removed or demoted; with no document settings loaded
        /// everything can be.
        /// </summary>
        public bool ActionCanBeDeleted(CxAddressee action)
        {
            if (_Activity.ProjectDocSetting == null)
            {
                return true;
            }
            if (!string.IsNullOrEmpty(_Activity.ProjectDocSetting.PrjDocSettingSecurity.ForcedAttentionList))
            {
                if (_Activity.ProjectDocSetting.PrjDocSettingSecurity.ForcedAttentionList.IndexOf(action.PrjUserCode) > -1)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A forced Info entry cannot be removed or moved; with no document settings loaded
        /// everything can be.
        /// </summary>
        public bool InfoCanBeDeleted(CxAddressee action)
        {
            if (_Activity.ProjectDocSetting == null)
            {
                return true;
            }
            if (!string.IsNullOrEmpty(_Activity.ProjectDocSetting.PrjDocSettingSecurity.ForcedCCList))
            {
                if (_Activity.ProjectDocSetting.PrjDocSettingSecurity.ForcedCCList.IndexOf(action.PrjUserCode) > -1)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A contact in neither list is added as an Action, replacing the current Action in
        /// single-Action mode or added beside it otherwise. A contact already in either list is
        /// passed to SeletedContactAlreadyAdded, which promotes it only from Info.
        /// </summary>
        private void CheckAndAddIfActionCanBeAdded(CxAddressee item)
        {
            if (item.PrjUserCode.EndsWith(")-*"))
            {
                item.PrjUserCode = item.PrjUserCode.Replace("-*", string.Empty);
            }
            if (!_Activity.Document.GetAttnList().Select(x => x.PrjUserCode).Contains(item.PrjUserCode))
            {
                if (!_Activity.Document.GetCCList().Select(x => x.PrjUserCode).Contains(item.PrjUserCode))
                {
                    if (!_Activity.Document.PrjDocSetting.IsMultiActionAllowed)
                    {
                        CompleteChangeForDisplayAction(item);
                    }
                    else
                    {
                        CompleteChangeForAction(item);
                    }
                    return;
                }
            }
            SeletedContactAlreadyAdded(item);
        }

        /// <summary>
        /// Promotes an existing Info contact to Action when UserForActionCanBeAdded allows it, by
        /// swapping in single-Action mode or by promoting in place otherwise; a contact already in
        /// the Action list is left as it is.
        /// </summary>
        private void SeletedContactAlreadyAdded(CxAddressee item)
        {
            if (_Activity.Document.GetCCList().Select(x => x.PrjUserCode).Contains(item.PrjUserCode))
            {
                if (!UserForActionCanBeAdded(item))
                {
                    return;
                }
                if (!_Activity.Document.PrjDocSetting.IsMultiActionAllowed)
                {
                    InfoMoveToActionForSingleAction(item);
                }
                else
                {
                    var info = _Activity.Document.GetCCList().FirstOrDefault(x => x.PrjUserCode == item.PrjUserCode);
                    info.Code = "A";
                    info.Sequence = -1;
                }
            }
        }

        /// <summary>
        /// Demotes the current first Action to Info and appends the new one, but only when
        /// UserForActionCanBeAdded accepts it, so a refused contact leaves the old Action in place.
        /// </summary>
        private void CompleteChangeForDisplayAction(CxAddressee newAction, bool isDisplayMSG = true)
        {
            if (UserForActionCanBeAdded(newAction, isDisplayMSG))
            {
                var oldAction = _Activity.Document.GetAttnList().FirstOrDefault();
                if (oldAction != null)
                {
                    oldAction.Code = "C";
                    oldAction.Sequence = 0;
                }
                newAction.Code = "A";
                newAction.Sequence = -1;
                var list = _Activity.Document.Addresses.ToList();
                list.Add(newAction);
                _Activity.Document.Addresses = list;
            }

        }

        /// <summary>
        /// Appends the contact as an additional Action when it passes UserForActionCanBeAdded;
        /// existing Actions are kept.
        /// </summary>
        private void CompleteChangeForAction(CxAddressee item, bool isDisplayMSG = true)
        {
            if (UserForActionCanBeAdded(item, isDisplayMSG))
            {
                item.Code = "A";
                item.Sequence = -1;
                var list = _Activity.Document.Addresses.ToList();
                list.Add(item);
                _Activity.Document.Addresses = list;
            }
        }

        /// <summary>
        /// Returns true at once for a code with no "-" that is not wrapped in parentheses (for
        /// example "U7"). Other codes are looked up as groups, and their members are checked the
        /// same way, recursively, so "(G1)" containing "(G2)" containing "U7" is true.
        /// </summary>
        private bool IsIncludeRole(string code)
        {
            if (!code.Contains("-"))
            {
                if (!code.EndsWith(")") || !code.StartsWith("("))
                {
                    return true;
                }
            }

            var prjUerGroup = LORDAVIO.Client.Core.Ioc.Resolve<IUserGroupService>().GetUserGroupByCode(LORDAVIO.Client.Core.CXApplication.Current.Session.ProjectId, code);
            if (prjUerGroup != null && !string.IsNullOrEmpty(prjUerGroup.MembersCode))
            {
                var list = prjUerGroup.MembersCode.Split(',').ToList();
                foreach (var item in list)
                {
                    if (!item.Contains("-"))
                    {
                        if (!item.EndsWith(")") || !item.StartsWith("("))
                        {
                            return true;
                        }
                    }
                    if (IsIncludeRole(item))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Refuses an Action when the form allows a single Action and the code is a group that
        /// resolves to more than one user, or when the code is a company entry ending in "-*". With
        /// isDisplayMSG set, the refusal raises an alert whose dismissal finishes the whole
        /// activity.
        /// </summary>
        public bool UserForActionCanBeAdded(CxAddressee item, bool isDisplayMSG = true)
        {
            if (!_Activity.Document.PrjDocSetting.IsMultiActionAllowed && IsMultiUserInGroup(item.PrjUserCode))
            {
                if (isDisplayMSG)
                {
                    (Activity as DocumentDetailActivity).withAlert = true;
                    UIHandler.Post(() =>
                    {
                        AlertView alert = new AlertView(string.Format("You cannot add {0}", item.Description),
                                                        "This is from is configured for only a single user in Action.",
                                                        null,
                                                        new string[] { "Ok" },
                                                        null,
                                                        Activity,
                                                        AlertViewStyle.Alert);
                        alert.onDismissListener += ((s, e) =>
                        {
                            (Activity as DocumentDetailActivity).withAlert = false;
                            (Activity as DocumentDetailActivity).Finish();
                        });
                        alert.Show();
                    });
                }
                return false;
            }

            if (item.PrjUserCode.EndsWith("-*"))
            {
                if (isDisplayMSG)
                {
                    (Activity as DocumentDetailActivity).withAlert = true;
                    UIHandler.Post(() =>
                    {
                        AlertView alert = new AlertView(string.Format("You cannot add {0}", item.Description),
                                                        "You cannot action a document to a group.",
                                                        null,
                                                        new string[] { "Ok" },
                                                        null,
                                                        Activity,
                                                        AlertViewStyle.Alert);
                        alert.onDismissListener += ((s, e) =>
                        {
                            (Activity as DocumentDetailActivity).withAlert = false;
                            (Activity as DocumentDetailActivity).Finish();
                        });
                        alert.Show();

                    });
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs on UIHandler. Editor mode builds its adapter once, hooks the edit check and the
        /// title callback, and attaches it. Create mode builds its own adapter once and pushes
        /// document data only when reload is true; InitView passes false.
        /// </summary>
        public void SetListViewAdapter(bool reload = true)
        {
            UIHandler.Post(() =>
            {
                if (_Activity.DocumentEditType == DocumentEditType.Editor)
                {
                    if (docDetailAdapter == null)
                    {
                        docDetailAdapter = new DocDetailEditorAdapter(this, _Activity.Document, _documentManager);

                        // The adapter asks CheckDetailEditorItemCanEdit for each row; false makes
                        // the row read-only.
                        docDetailAdapter.ItemCanEditAction += CheckDetailEditorItemCanEdit;

                        docDetailAdapter.TitleEditChangeAction += (e) =>
                        {
                            EditingChanged(e);
                        };
                    }
                    docDetailTabListView.Adapter = docDetailAdapter;
                }
                else if (_Activity.DocumentEditType == DocumentEditType.CreateNew)
                {
                    if (docDetailNewAdapter == null)
                    {
                        docDetailNewAdapter = new DocDetailCreateNewAdapter(this, _Activity.Document, _documentManager);
                    }
                    docDetailTabListView.Adapter = docDetailNewAdapter;
                    if (reload)
                    {
                        docDetailNewAdapter.UpdateDataSource(_Activity.Document, IsEditContacts, IsTitleCanEditable());
                    }
                }
            });
        }

        public DocDetailTabFragment()
        {
        }

        /// <summary>
        /// Does nothing before the fragment is added. The first posted block updates the
        /// cannot-reply banner, the comment indicator and the approve area; UpdateUIAction is
        /// posted after it to refresh the adapter data and the workflow badge.
        /// </summary>
        public void UpdateUI()
        {
            if (!IsAdded)
            {
                return;
            }

            UIHandler.Post(() =>
            {
                if (cannotReplyContent != null && _Activity.Document != null)
                {
                    cannotReplyContent.Visibility = _Activity.Document.IsCanNotReply ? ViewStates.Visible : ViewStates.Gone;
                }
                // The indicator is hidden as soon as any filtered log exists, and otherwise on the
                // fourth and later runs: updateCount goes 0, 1, 2 without hiding, and the run that
                // sees 3 hides it.
                if (_Activity.Document.FilteredLogs != null && _Activity.Document.FilteredLogs.ToList().Count() > 0)
                {
                    HideCommentIndicator();
                }
                if (updateCount > 2)
                {
                    HideCommentIndicator();
                }
                updateCount++;
                // In contact edit mode the approve area and the workflow badge are hidden so that
                // only the contact editing controls remain.
                if (IsEditContacts)
                {
                    if (approveContent != null)
                    {
                        approveContent.Visibility = ViewStates.Gone;
                    }
                    SetWorkflowApplyTextView(true);
                }
                else
                {
                    ResetApproveButtons();
                }
            });
            UIHandler.Post(UpdateUIAction);
        }

        /// <summary>
        /// Sends the document, the edit mode and the title permission to whichever adapter matches
        /// the edit type; only the editor adapter also gets the logs and the workflow flag.
        /// </summary>
        private void UpdateUIAction()
        {
            if (_Activity.DocumentEditType == DocumentEditType.Editor)
            {
                docDetailAdapter.UpdateDataSource(_Activity.Document.FilteredLogs, _Activity.Document, IsEditContacts, IsTitleCanEditable(), IsApplayWorkflow());
            }
            else
            {
                docDetailNewAdapter.UpdateDataSource(_Activity.Document, IsEditContacts, IsTitleCanEditable());
            }
            // The badge shows when the activity applies a workflow or the status is disabled;
            // otherwise it is hidden.
            SetWorkflowApplyTextView(!_Activity.IsApplyWorkflow() && !_Activity.IsStatusDisable);
        }

        /// <summary>
        /// Starts the contact load for the session's project and user; the results arrive in
        /// HandleLoadContactsCompleted.
        /// </summary>
        private void LoadContacts()
        {
            var projectId = LORDAVIO.Client.Core.CXApplication.Current.Session.ProjectId;
            var userID = LORDAVIO.Client.Core.CXApplication.Current.Session.PrjUserId;
            _contactsPageBindRepository.LoadContactsAsync(projectId, userID);
        }

        /// <summary>
        /// Flattens the users of every company into one list and rebuilds both contact groupings
        /// from it.
        /// </summary>
        private void HandleLoadContactsCompleted(object sender, ParameterEventArgs<IList<PrjCompany>> e)
        {
            IList<PrjCompany> result = e.Parameter1;
            List<PrjUser> listUser = new List<PrjUser>();
            result.ForEach(x =>
            {
                x.PrjUsers.ForEach(y => { listUser.Add(y); });
            });
            ConvertBusinessDataToUIData(result, listUser);
        }

        public void ConvertBusinessDataToUIData(IList<PrjCompany> companies, IList<PrjUser> users)
        {
            _listUser.Clear();

            // Index letters are the distinct first characters of non-empty display names, in
            // order. For "Anna", "Alex" and "Ben" the letters are A and B, and group A then holds
            // Anna and Alex, matched by an upper-cased prefix.
            var indexTitles = users.Where(x => !string.IsNullOrEmpty(x.GlobalUser.DisplayName)).Select(x => x.GlobalUser.DisplayName[0]).Distinct().OrderBy(x => x).ToList();

            foreach (var item in indexTitles)
            {
                ContactsModel contactModel = new ContactsModel();
                contactModel.IndexName = item.ToString().ToUpper();
                contactModel.Users = users.Where(x => x.GlobalUser.DisplayName.ToUpper().StartsWith(contactModel.IndexName)).ToList();
                _listUser.Add(contactModel);
            }


            // Only companies with a non-empty name are listed, and each keeps its users in the
            // order loaded.
            _listCompany.Clear();
            foreach (var company in companies)
            {
                if (!string.IsNullOrEmpty(company.GlobalCompany.CompanyName))
                {
                    ContactsModel contactModel = new ContactsModel();
                    contactModel.IndexName = company.GlobalCompany.CompanyName;
                    contactModel.Users = company.PrjUsers;
                    // A pseudo user standing for the whole company goes first, with the company
                    // code plus "-*" (for example "K5" gives "K5-*"); the Action paths refuse
                    // these codes, and IsAddressAllowedToAdd accepts them as known contacts. Users
                    // refers to the company's PrjUsers list itself, so that list receives the
                    // entry too.
                    contactModel.Users.Insert(0, new PrjUser() { PrjUserCode = company.PrjCompanyCode + "-*", Description = company.GlobalCompany.CompanyName, Id = company.Id, Status = RowStatusType.Active });
                    _listCompany.Add(contactModel);
                    // Re-sorting after each addition leaves _listCompany ordered by company name
                    // once the loop ends.
                    _listCompany = _listCompany.OrderBy(x => x.IndexName).ToList();
                }
            }
        }


        /// <summary>
        /// Highlights forced addressees. Each forced list is searched only when it is set.
        /// </summary>
        public bool IsForceAddress(CxAddressee address)
        {
            if (_Activity.ProjectDocSetting == null)
            {
                return false;
            }
            if (!string.IsNullOrEmpty(_Activity.ProjectDocSetting.PrjDocSettingSecurity.ForcedAttentionList)
                || !string.IsNullOrEmpty(_Activity.ProjectDocSetting.PrjDocSettingSecurity.ForcedCCList))
            {
                // A code counts as forced when its text appears in either forced list; with no
                // settings loaded nothing is forced.
                if ((!string.IsNullOrEmpty(_Activity.ProjectDocSetting.PrjDocSettingSecurity.ForcedAttentionList) && _Activity.ProjectDocSetting.PrjDocSettingSecurity.ForcedAttentionList.IndexOf(address.PrjUserCode) > -1) ||
                    (!string.IsNullOrEmpty(_Activity.ProjectDocSetting.PrjDocSettingSecurity.ForcedCCList) && _Activity.ProjectDocSetting.PrjDocSettingSecurity.ForcedCCList.IndexOf(address.PrjUserCode) > -1))
                {
                    return true;
                }
            }
            return false;
        }



        /// <summary>
        /// Does nothing for an empty comment. Otherwise it saves the document, drops any pending
        /// log update check for the original document and clears NewComment. New logs with negative
        /// Ids are then made positive (for example -5 becomes 5) so the comment dialog, which shows
        /// only positive Ids, lists them.
        /// </summary>
        public void OnSubmitComment()
        {
            if (!string.IsNullOrEmpty(MyComment))
            {
                SyncManager.Current.Logger.PrintLog($"Save Document with comment: ID = {_Activity.Document.Id}");
                _documentManager.SaveDocument(_Activity.Document);
                // The log update check is removed after the save so that a pending check does not
                // reload logs over the comment just saved.
                CheckForUpdateManager.Current.Remove(CheckType.DocLog, _Activity.Document.OriginalDocumentId);
                _Activity.Document.NewComment = string.Empty;
                foreach (var item in _Activity.Document.FilteredLogs.Where(x => x.Id < 0).ToList())
                {
                    item.Id = Math.Abs(item.Id);
                    item.DocumentId = _Activity.Document.Id;
                    // ViewInfo is "AddComment" when offline and "AddDone" when online, which
                    // records how each new comment was handled.
                    if (!SyncConnectionManager.NetworkConnected)
                    {
                        item.ViewInfo = ADD_COMMENT;
                    }
                    else
                    {
                        item.ViewInfo = "AddDone";
                    }
                }
                UpdateUI();
                commenstAdapter?.UpdateDataSource(_Activity.Document.FilteredLogs.Where(x => x.Id > 0).ToList());
            }
        }

        /// <summary>
        /// A title is editable only when the settings and their security block are both present and
        /// allow it; a missing piece counts as not editable.
        /// </summary>
        public bool IsTitleCanEditable()
        {
            return _Activity.Document.PrjDocSetting != null && _Activity.Document.PrjDocSetting.PrjDocSettingSecurity != null && _Activity.Document.PrjDocSetting.PrjDocSettingSecurity.CanEditTitle;
        }

        /// <summary>
        /// Fills the container with one drag label per addressee and then appends a single-line
        /// EditText as the search box; OnTouch and HandleItemSelect rely on that EditText being the
        /// last child.
        /// </summary>
        public AutoLineFeedView AddContactToLineFeedView(IList<CxAddressee> listAddress, AutoLineFeedView containerView)
        {
            foreach (var item in listAddress)
            {
                DragContactTextView dragContactTextView = new DragContactTextView(_Activity);
                // Each description is looked up again from the user code, so the label shows the
                // current user name rather than the stored text.
                item.Description = _documentManager.GetUserNameByUserCode(item.PrjUserCode);
                var text = item.Description + ";";
                // Reads as (new and not Hot) or draft: an unsaved addressee with no Hot value, or
                // any addressee on a draft status, is shown in normal weight; for example a saved
                // addressee with Id 12 on a non-draft status is bold.
                if (item.Id <= 0 && string.IsNullOrEmpty(item.Hot) || _Activity.Document.PrjDocSettingDocStatus.DocumentStatus.IsDraft)
                {
                    dragContactTextView.SetTypeface(Typeface.Default, TypefaceStyle.Normal);
                }
                else
                {
                    dragContactTextView.SetTypeface(Typeface.Default, TypefaceStyle.Bold);
                }
                dragContactTextView.SetTextSize(ComplexUnitType.Sp, 12);
                dragContactTextView.Text = text;

                // Forced addressees are shown in blue and disabled, so they cannot be dragged or
                // changed.
                var fontcolor = IsForceAddress(item) ? Activity.Resources.GetColor(Resource.Color.highlight_blue) : Activity.Resources.GetColor(Resource.Color.dark_grey_93);
                dragContactTextView.SetTextColor(fontcolor);
                dragContactTextView.Enabled = !IsForceAddress(item);
                dragContactTextView.Address = item;
                dragContactTextView.Document = _Activity.Document;
                dragContactTextView.IsMultiActionAllowed = _Activity.ProjectDocSetting != null ? _Activity.ProjectDocSetting.IsMultiActionAllowed : false;
                containerView.AddView(dragContactTextView);
            }

            var edittext = new EditText(Activity);
            edittext.SetTextSize(ComplexUnitType.Sp, 12);
            edittext.SetTextColor(Activity.Resources.GetColor(Resource.Color.dark_grey_93));
            edittext.Background = null;
            edittext.SetSingleLine(true);
            edittext.SetPadding(0, 0, 0, 0);
            edittext.FocusChange += ((s, e) =>
            {
                ((View)s).DispatchWindowFocusChanged(e.HasFocus);
            });
            containerView.AddView(edittext);

            // The container and the box share this fragment's touch listener, which switches the
            // box's focusability depending on edit mode.
            containerView.SetOnTouchListener(this);
            edittext.SetOnTouchListener(this);
            edittext.AfterTextChanged += OnTextchangeHandler;
            return containerView;
        }

        /// <summary>
        /// Always returns false so the touch still reaches the view's own handling. In edit mode a
        /// touched box becomes focusable; a touched container records its last child as the current
        /// box and makes it unfocusable on finger-down until HandleItemSelect focuses it again.
        /// Outside edit mode the box is kept unfocusable, so no keyboard appears.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            if (IsEditContacts)
            {
                if (v is EditText)
                {
                    v.Focusable = true;
                    v.FocusableInTouchMode = true;
                    v.RequestFocus();
                }
                else if (v is ViewGroup)
                {
                    var mFlowLayout = v as ViewGroup;
                    currentContactEditText = mFlowLayout.GetChildAt(mFlowLayout.ChildCount - 1) as EditText;
                    if (e.Action == MotionEventActions.Down)
                    {
                        currentContactEditText.Focusable = false;
                        currentContactEditText.FocusableInTouchMode = false;
                        Log.Debug("DocDetailTab", "Down");
                    }
                }
            }
            else
            {
                if (v is EditText)
                {
                    v.Focusable = false;
                    v.FocusableInTouchMode = false;
                }
                else
                {
                    var mFlowLayout = v as ViewGroup;
                    var editText = mFlowLayout.GetChildAt(mFlowLayout.ChildCount - 1) as EditText;
                    editText.Focusable = false;
                    editText.FocusableInTouchMode = false;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false to make a row read-only and null when none of these rules apply. Locked or
        /// no-reply documents lock every row; with a workflow applied and not in contact edit mode,
        /// the status, due date, Action and Info rows are locked according to their flags.
        /// </summary>
        private bool? CheckDetailEditorItemCanEdit(DocDetailEditorAdapter adapter, int position)
        {
            if (_Activity.IsLocked || _Activity.Document.IsCanNotReply)
            {
                return false;
            }
            if (!IsEditContacts && IsApplayWorkflow())
            {
                var section = adapter.GetSectionForPosition(position);
                //  statusRow dateRow
                if (section == 1)
                {
                    var index = adapter.GetItemForPosition(position);
                    if (index == 0 && _Activity.IsStatusDisable)
                    {
                        return false;
                    }
                    if (index == 1 && _Activity.IsDueDateLocked)
                    {
                        return false;
                    }
                }
                else if (section == 2)
                {
                    var index = adapter.GetItemForPosition(position);
                    if (_Activity.IsAddressLocked && index == 0)
                    {
                        return false;
                    }
                    if (_Activity.IsInfoLocked && index == 1)
                    {
                        return false;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// True when any workflow lock is active, including a locked user field base id above 0 or
        /// a disabled status; false when no activity is attached yet.
        /// </summary>
        private bool IsApplayWorkflow()
        {
            return _Activity != null && (_Activity.IsAddressLocked || _Activity.IsInfoLocked || _Activity.IsStatusLocked || _Activity.IsDueDateLocked || _Activity.LockedUFBaseId > 0 || _Activity.IsStatusDisable);
        }

        /// <summary>
        /// Sets the document and presenter fields that the inherited attachment helpers read,
        /// records whether to switch to the attachment tab, and then starts the photo capture.
        /// </summary>
        public void TakePhotos(bool isGotoAttachmentTab = true)
        {
            document = _Activity.ViewModel.Document;
            docPresenter = _Activity.Presenter;
            _Activity.IsGotoAttachmentTab = isGotoAttachmentTab;
            TakePhoto();
        }

        /// <summary>
        /// Same setup as TakePhotos, then starts the file picker.
        /// </summary>
        public void TakeFiles(bool isGotoAttachmentTab = true)
        {
            document = _Activity.ViewModel.Document;
            docPresenter = _Activity.Presenter;
            _Activity.IsGotoAttachmentTab = isGotoAttachmentTab;
            TakeFile();
        }

        /// <summary>
        /// Same setup, then picks a file for a user field, passing through its row index, table
        /// name and field id; with the defaults of 0 and null the target is the document itself.
        /// </summary>
        public void ChooseFiles(bool isGotoAttachmentTab = true, int ufvalueRowIndex = 0, string tableName = null, int prjDocSettingUserfieldId = 0)
        {
            document = _Activity.ViewModel.Document;
            docPresenter = _Activity.Presenter;
            _Activity.IsGotoAttachmentTab = isGotoAttachmentTab;
            ChooseFile(ufvalueRowIndex, tableName, prjDocSettingUserfieldId);
        }
    }
}
