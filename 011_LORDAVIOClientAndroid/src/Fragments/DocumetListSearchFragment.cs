/*
 * Shows, in a dialog, documents found through a presenter search, lets the user tick rows, and
 * links the ticked documents to the current document of the host activity. OnActivityCreated runs
 * InitView first and then InitData. InitView wires the list and the buttons. InitData builds the
 * favourite criteria and asks the presenter to load documents. SetDocumentList drops documents the
 * host's current document already relates to, then builds a DocSearchAdapter whose selectedItem
 * flags match ListDocument index by index. AssociateDocument reads those flags to build the
 * selection, so the list and the flags must stay in the same order.
 */
using LORDAVIO.Client.Android.Contract;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.Contract.DocumentListContract;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Sync;

namespace LORDAVIO.Client.Android.Fragments;

public class DocumetListSearchFragment : BaseFragment, IView, IBaseView<Presenter>
{
    /// <summary>
    /// Filter fragment whose ClearAllFilterValues is called on cancel and after a confirmed
    /// association.
    /// </summary>
    private DocumentListFilterViewFragment context;
    private List<FavouriteCriterion> _mycriterions = null;
    private ListView documentListView;
    private Presenter presenter;
    private DocSearchAdapter dAdapter;
    /// <summary>
    /// The setter raises OnPropertyChanged. GetFavouriteCriterion filters this list.
    /// </summary>
    public List<FavouriteCriterion> MyCriterions
    {
        get => _mycriterions;
        set
        {
            _mycriterions = value;
            OnPropertyChanged("MyCriterions");
        }
    }

    /// <summary>
    /// Search criteria passed to the presenter. If it is still null when InitData runs, a document
    /// favourite is built from FavoriteId and the session's PrjUserId.
    /// </summary>
    public Favourite BussinessFavourite;
    public int FavoriteId;

    public IList<CxDocument> ListDocument { get; set; }
    public int PrjDocSettingId;
    public PrjDocSetting prjDocSetting;
    /// <summary>
    /// OnAttach sets at most one of act and psAct, depending on the host type. AssociateDocument
    /// and SetDocumentList choose their path by which one is non-null.
    /// </summary>
    public DocumentDetailActivity act;
    public PublicationSpaceRevisionFileActivity psAct;

    public Button saveBtn, cancelBtn;
    public ImageButton backBtn;
    private ImageView iv;

    public DocumetListSearchFragment(DocumentListFilterViewFragment context)
    {
        this.context = context;
    }
    public string StrTitle { get; set; }

    /// <summary>
    /// Gives StrTitle, or an empty string when StrTitle is null or empty.
    /// </summary>
    public override string TagTitle
    {
        get
        {
            if (!string.IsNullOrEmpty(StrTitle))
                return StrTitle;
            return string.Empty;
        }
    }

    public override void OnCreate(Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
        SetStyle(StyleNoTitle, global::Android.Resource.Style.ThemeDialog);
        // Only SetPresenter assigns the presenter field. InitData calls presenter, so SetPresenter
        // must have run before OnActivityCreated.
        new Presenter(this);
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {           
        return inflater.Inflate(Resource.Layout.document_list_search, container, false);
    }

    public override void OnActivityCreated(Bundle savedInstanceState)
    {
        base.OnActivityCreated(savedInstanceState);
        
        // InitView must run first because it finds documentListView, which SetDocumentList later
        // assigns the adapter to.
        InitView();
        InitData();
    }

    public override void OnAttach(Context activity)
    {
        base.OnAttach(activity);
        if (activity is DocumentDetailActivity)
        {
            act = activity as DocumentDetailActivity;

        }
        else if (activity is PublicationSpaceRevisionFileActivity)
        { psAct = activity as PublicationSpaceRevisionFileActivity; }
    }

    private void InitData()
    {
        if (BussinessFavourite == null)
        {
            BussinessFavourite = new Favourite
            {
                Id = FavoriteId,
                PrjUserId = CXApplication.Current.Session.PrjUserId,
                Type = FavouriteType.Document,
                Criterions = new List<FavouriteCriterion>()
            };
        }
        // An Id of 0, for example when FavoriteId is left at its default, marks the favourite as a
        // dummy.
        if (BussinessFavourite.Id == 0) BussinessFavourite.IsDummy = true;

        // Starts as an empty list. SetDocumentList replaces it with the filtered result.
        ListDocument = new List<CxDocument>();

        presenter.InitData(PrjDocSettingId, BussinessFavourite, ListDocument, true, true);

    }

    public void InitView()
    {
        documentListView = View.FindViewById<ListView>(Resource.Id.serchDocList);

        // Tapping a row flips its flag at e.Position and swaps the tick icon. Save stays enabled
        // only while at least one flag is true. For example, with two rows ticked, unticking one
        // keeps Save blue; unticking the last one disables it and turns it grey.
        documentListView.ItemClick += (s, e) =>
        {
            iv = e.View.FindViewById<ImageView>(Resource.Id.ivselect);
            if (dAdapter.selectedItem[e.Position])
            {
                dAdapter.selectedItem[e.Position] = false;
                iv.SetImageResource(Resource.Drawable.circle_40_o_4_d8);

                if (dAdapter.selectedItem.Any(x => x == true))
                {
                    saveBtn.Enabled = true;
                    saveBtn.SetTextColor(Resources.GetColor(Resource.Color.color_007AFF,null));
                }
                else
                {
                    saveBtn.Enabled = false;
                    saveBtn.SetTextColor(Resources.GetColor(Resource.Color.color_999999, null));
                }               
            }
            else
            {
                dAdapter.selectedItem[e.Position] = true;
                iv.SetImageResource(Resource.Drawable.circle_check_40);

                saveBtn.Enabled = true;
                saveBtn.SetTextColor(Resources.GetColor(Resource.Color.color_007AFF, null));
            }
        };
        // Looking these up after the ItemClick handler is registered still works, because the
        // handler only reads saveBtn when a row is tapped.
        saveBtn = View.FindViewById<Button>(Resource.Id.saveBtn);
        backBtn = View.FindViewById<ImageButton>(Resource.Id.backBtn);
        cancelBtn = View.FindViewById<Button>(Resource.Id.cancelBtn);


        saveBtn.Click += AssociateDocument;

        // Each dismissing path unsubscribes AssociateDocument before the dialog closes.
        backBtn.Click += (s, e) =>
        {
            saveBtn.Click -= AssociateDocument;

            Dismiss();
        };

        // Cancel also clears the filter fragment's values. When the host is
        // DocumentDetailActivity, it closes that activity's dialog and resets its shown flag.
        cancelBtn.Click += (s, e) =>
        {
            saveBtn.Click -= AssociateDocument;
            context.ClearAllFilterValues();

            Dismiss();
            if (act != null)
            {
                act.mDialog.Dismiss();
                act.associateDialogIsShow = false;
            }
        };
    }
    /// <summary>
    /// Builds the selection from the adapter's flags. A PublicationSpaceRevisionFileActivity host
    /// receives the documents directly, with no prompt. Otherwise the user confirms, a
    /// related-document sync request is queued, and the links are added to the current document and
    /// saved locally.
    /// </summary>
    private void AssociateDocument(Object sender, System.EventArgs e)
    {
        // Nothing is listed, so there is nothing to associate.
        if (ListDocument == null || ListDocument.Count == 0)
        {
            return;
        }
        string linkDocumentIds = string.Empty;
        List<CxDocument> selectedDocs = new List<CxDocument>();
        // Flags and ListDocument share indexes. For example, flags [true, false, true] select
        // ListDocument[0] and ListDocument[2].
        for (int i = 0; i < dAdapter.selectedItem.Length; i++)
        {
            if (dAdapter.selectedItem[i])
            {
                selectedDocs.Add(ListDocument[i]);
            }
        }
        if (psAct != null)
        {
            psAct.AssociateDocument(selectedDocs);
            Dismiss();
            return;
        }
        // Comma-joined ids, for example "12,40". The string is empty when no row is ticked, and
        // then no prompt is shown.
        linkDocumentIds = string.Join(",", selectedDocs.Select(x => x.Id).ToArray());
        if (!string.IsNullOrEmpty(linkDocumentIds))
        {
            new AlertView("Alert",
            string.Format("Associate {0} Forms?", string.Join(",", selectedDocs.Select(x => x.Reference).ToArray())),
            null,
            new string[] { "Cancel", "Associate" },
            null,
            Activity, AlertViewStyle.Alert,
             (s, a) =>
            {
                // Button index 1 is "Associate" in the buttons array. Any other answer does
                // nothing.
                if (a == 1)
                {
                    SyncFactory.SaveRelatedDocument(null,act.curDocument.Id, linkDocumentIds, (int)RelatedDocumentType.Link,
                    SyncRequestSourceType.Route, 4, null, new SyncRequestComparable(), 0);
                    List<CxRelatedDocument> relatedDocuments = act.curDocument.RelatedDocuments;
                    List<long> existRelatedDocIds =
                       relatedDocuments.Select(x => x.RelatedDocumentId).ToList();

                    // Documents already linked to the current document are skipped. Each new link
                    // gets its id from IDocumentService, is added to curDocument, is saved through
                    // DocumentManager, and is appended to ListDocument.
                    foreach (CxDocument d in selectedDocs.Where(x => !existRelatedDocIds.Any(y => y == x.Id)))
                    {
                        CxRelatedDocument rDoc = new CxRelatedDocument()
                        {
                            DocumentId = act.curDocument.Id,
                            RelatedDocumentId = d.Id,
                            Code = "R",
                            Id = Ioc.Resolve<IDocumentService>().GetRelatedNextId()
                        };
                        act.curDocument.RelatedDocuments.Add(rDoc);
                        DocumentManager documentManager = new DocumentManager();
                        documentManager.SaveRelatedDocument(rDoc);
                        ListDocument.Add(d);
                    }
                    // Same teardown as Cancel, followed by a refresh of the related page if one
                    // exists.
                    saveBtn.Click -= AssociateDocument;
                    context.ClearAllFilterValues();

                    Dismiss();
                    act.mDialog.Dismiss();
                    act.associateDialogIsShow = false;
                    // Refresh new Related Document
                    act.RelatedPage?.LoadRelatedDocuments(false);

                }
            }, cancelable: false)
           .Show();
        }
        // Runs as soon as the prompt is shown, not after the user answers.
        dAdapter.docs = ListDocument;
    }

    public void UpdateBottomLabel() { }

    /// <summary>
    /// Keeps only AdditionalAttribute criteria. Returns null while MyCriterions is unset.
    /// </summary>
    public IList<FavouriteCriterion> GetFavouriteCriterion()
    {
        if (MyCriterions == null)
            return null;

        return MyCriterions.Where(x => x.FilterType == FilterType.AdditionalAttribute).ToList();
    }

    public bool IsResetRefreshStat()
    {
        return false;
    }

    /// <summary>
    /// Reloads the first page, from offset 0 with the presenter's PageSize, using the presenter's
    /// current favourite.
    /// </summary>
    public void ProcessFinishDownloadDocuments(SyncRequest request)
    {
        presenter.LoadDocumentList(presenter.Favourite, 0, presenter.PageSize);
        dAdapter.NotifyDataSetChanged();
    }

    public void ClearDocument()
    {
        presenter.ClearDocument();
    }

    public void ResetDisplayStatus() { }

    /// <summary>
    /// Replaces the shown list. Documents whose Id already appears as a RelatedDocumentId of the
    /// host's current document are dropped, and psAct's document takes precedence if it is set. A
    /// new adapter starts with every row unticked.
    /// </summary>
    public void SetDocumentList(IList<CxDocument> documents)
    {
        // Clears the previous list instance before the reference is replaced.
        ListDocument.Clear();

        IList<CxRelatedDocument> relatedDocs  = null;
        if (act != null)
            relatedDocs  = act.curDocument.RelatedDocuments;
        if (psAct != null)
            relatedDocs = psAct.curDocument.RelatedDocuments;
        List<long> existRelatedDocIds = relatedDocs.Select(x => x.RelatedDocumentId).ToList();
        ListDocument = documents.Where(x => !existRelatedDocIds.Any(y => y == x.Id)).ToList();
        // No Context is passed. GetView takes parent.Context instead.
        dAdapter = new DocSearchAdapter(null, Resource.Layout.document_search_adapter_item_layout, ListDocument);
        // Adapter assignment and refresh are posted through UIHandler rather than done directly.
        UIHandler.Post(()=> {  documentListView.Adapter = dAdapter; dAdapter.NotifyDataSetChanged(); });
    }

    public void SetPresenter(Presenter presenter)
    {
        this.presenter = presenter;
    }

    public void SetPrjDocSetting(PrjDocSetting prjDocSetting)
    {
        this.prjDocSetting = prjDocSetting;
    }

    public void StartIndicatorAnimating(bool isPlanTab = false)
    {
    }

    public void StopIndicatorAnimating(bool isPlanTab = false)
    {
    }

    public void UpdateUI(bool restRefreshStatus = false)
    {
    }

    public void UpdateUI()
    {
    }

    void IBaseView<Presenter>.StartLoading()
    {
    }

    void IBaseView<Presenter>.StopLoading()
    {
    }
}


/// <summary>
/// List adapter for search results. selectedItem holds one tick flag per document, indexed by row
/// position and all false at construction.
/// </summary>
class DocSearchAdapter : BaseAdapter
{
    public IList<CxDocument> docs;
    public Context context;
    private int resource;
    public bool[] selectedItem;
    public DocSearchAdapter(Context context, int resource, IList<CxDocument> docs)
    {
        this.context = context;
        this.resource = resource;
        this.docs = docs;
        selectedItem = new bool[docs.Count];
    }
    public override int Count
    {
        get { return docs.Count; }
    }

    /// <summary>
    /// Returns the position, not the document. Callers index docs themselves.
    /// </summary>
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
        // ViewHolder.get receives convertView, so recycled rows come back here and must have every
        // field reset below.
        var holder = ViewHolder.get(parent.Context, convertView, parent, resource, position);

        if (docs.Count == 0)
            return null;

        CxDocument doc = docs[position];

        var txtDueDay = holder.getView<TextView>(Resource.Id.txt_take_off_date);
        var txtPlatformChangedTime = holder.getView<TextView>(Resource.Id.txt_platform_changed_time);
        var txtStatus = holder.getView<TextView>(Resource.Id.txt_status);

        var txtTitle = holder.getView<TextView>(Resource.Id.txt_title);
        var txtIdentifier = holder.getView<TextView>(Resource.Id.txt_identifier);
        var iv = holder.getView<ImageView>(Resource.Id.ivselect);

        holder.getView<ImageView>(Resource.Id.imgSync).Visibility = ViewStates.Invisible;
        holder.getView<RelativeLayout>(Resource.Id.llStatus).Visibility = ViewStates.Visible;
        // The icon is set from the flag on every bind, so a recycled row never keeps another row's
        // tick.
        if (selectedItem[position])
            iv.SetImageResource(Resource.Drawable.circle_check_40);
        else iv.SetImageResource(Resource.Drawable.circle_40_o_4_d8);
        holder.getView<RelativeLayout>(Resource.Id.llStatus).Visibility = ViewStates.Visible;
        // The due date is shown in its friendly format, in upper case.
        txtDueDay.Text = doc.DueDate.FriendlyDateFormat().ToUpper();
        txtPlatformChangedTime.Text = doc.ActionChangedDate.ToString();

        txtStatus.Text = doc.PrjDocSettingDocStatus.DocumentStatus.Name;
        txtTitle.Text = doc.Title;
        txtIdentifier.Text = doc.Reference;

        return holder.getConvertView();
    }
}
