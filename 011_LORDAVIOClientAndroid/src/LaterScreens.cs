// Staging only: the screens and pages that joined files name (BaseActivity's screen checks, MainActivity's tabs)
// but whose own files join with a later issue. Each declaration here is deleted when its file joins:
// RelatedDocumentAdapter (the drawing viewer's Recent tab; it stands in DocumentDetailActivity.6.cs) with issue 12.
// DocumentContract.Presenter (the document list's row actions construct it) and the contact picker's source pages
// (DocDetailTabFragment, DocDetailEditActionFragment, DocFormTabFragment, DocControlListFragment) with issue 12,
// PublicationSpaceSearchFragment with issue 13.
using Android.App;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Android
{
    internal class RelatedDocumentAdapter : BaseAdapter
    {
        private readonly int itemViewId;
        private readonly List<CxDocument> documents = new List<CxDocument>();
        public RelatedDocumentAdapter(PrjUser prjUser, int itemViewId, List<CxDocument> documents, bool[] selectedItem, IList<long> relatedDocIds = null, bool singleSelect = false) { this.itemViewId = itemViewId; }
        public void UpdateDataSource(IEnumerable<CxDocument> documents, bool isLocked) { this.documents.Clear(); this.documents.AddRange(documents); NotifyDataSetChanged(); }
        public override int Count => documents.Count;
        public override Java.Lang.Object GetItem(int position) => null;
        public override long GetItemId(int position) => documents[position].Id;
        public override View GetView(int position, View convertView, ViewGroup parent) => convertView ?? LayoutInflater.From(parent.Context).Inflate(itemViewId, parent, false);
    }

    // Staging (issues 12, 13): the pages that open the contact picker, with the properties the picker hands its choice to.
    public class DocDetailTabFragment : BaseFragment { public Connector.CXApi.CxAddressee MyContacts { get; set; } public Connector.CXApi.Distribution MyDistribution { get; set; } }
    public class DocDetailEditActionFragment : BaseFragment { public Connector.CXApi.CxAddressee MyAddressItem { get; set; } public Connector.CXApi.Distribution MyDistribution { get; set; } }
    public class DocFormTabFragment : BaseFragment { public Connector.CXApi.CxAddressee MyUserFieldContact { get; set; } }
    public class DocControlListFragment : BaseFragment { public Connector.CXApi.CxAddressee MyUserFieldContact { get; set; } }
    public class PublicationSpaceSearchFragment : BaseFragment { public Connector.CXApi.PrjUser MyAction { get; set; } public Connector.CXApi.PrjUser MyInfo { get; set; } }

    // Staging (issue 12): the user-field editors' base as the document list's filter screen uses it: the values its
    // pickers hand back (each raises its change, as in DocUserFieldChangeFragment.cs) and the editor openers.
    public abstract class DocUserFieldChangeFragment : BaseFragment
    {
        protected const string PROPERTY_CHANGED_MYSTATUS = "MyStatus";
        protected const string PROPERTY_CHANGED_MYFORM_TYPE = "MyFormType";
        protected const string PROPERTY_CHANGED_MYACTION = "MyAction";
        protected const string PROPERTY_CHANGED_MYINFO = "MyInfo";
        protected const string PROPERTY_CHANGED_MYUSERFIELD_TEXT = "MyUserFieldText";
        protected const string PROPERTY_CHANGED_MYUSERFIELD_DATE = "MyUserFieldDate";
        protected const string PROPERTY_CHANGED_MYUSERFIELD_RADIO = "MyUserFieldRadio";
        protected const string PROPERTY_CHANGED_MYUSERFIELD_CHECK = "MyUserFieldCheck";
        protected const string PROPERTY_CHANGED_MYUSERFIELD_SELECT = "MyUserFieldSelect";
        protected const string PROPERTY_CHANGED_MYUSERFIELD_CASCADING = "MyUserFieldCascading";
        protected const string PROPERTY_CHANGED_MYUSERFIELD_LOCATION = "MyUserFieldLocation";
        protected const string PROPERITY_CHANGED_MYREFERENCE = "MyReference";
        protected const string PROPERITY_CHANGED_MYKEYWORD = "MyKeyword";
        private System.Collections.Generic.List<Connector.CXApi.UserFieldOption> _formType, _myStatus, _myuserfieldradio, _myuserfieldcheck, _myuserfieldselect;
        private System.Collections.Generic.IList<Connector.CXApi.UserFieldOption> _myuserfieldCascading;
        private Connector.CXApi.PrjUser _myAction, _myInfo;
        private string _myReference, _myKeyword, _myuserfieldtext;
        private System.DateTime _myuserfielddate;
        public System.Collections.Generic.List<Connector.CXApi.UserFieldOption> MyFormType { get { return _formType; } set { _formType = value; OnPropertyChanged(PROPERTY_CHANGED_MYFORM_TYPE); } }
        public System.Collections.Generic.List<Connector.CXApi.UserFieldOption> MyStatus { get { return _myStatus; } set { _myStatus = value; OnPropertyChanged(PROPERTY_CHANGED_MYSTATUS); } }
        public Connector.CXApi.PrjUser MyAction { get { return _myAction; } set { _myAction = value; OnPropertyChanged(PROPERTY_CHANGED_MYACTION); } }
        public Connector.CXApi.PrjUser MyInfo { get { return _myInfo; } set { _myInfo = value; OnPropertyChanged(PROPERTY_CHANGED_MYINFO); } }
        public string MyReference { get { return _myReference; } set { _myReference = value; OnPropertyChanged(PROPERITY_CHANGED_MYREFERENCE); } }
        public string MyKeyword { get { return _myKeyword; } set { _myKeyword = value; OnPropertyChanged(PROPERITY_CHANGED_MYKEYWORD); } }
        public string MyUserFieldText { get { return _myuserfieldtext; } set { _myuserfieldtext = value; OnPropertyChanged(PROPERTY_CHANGED_MYUSERFIELD_TEXT); } }
        public System.DateTime MyUserFieldDate { get { return _myuserfielddate; } set { _myuserfielddate = value; OnPropertyChanged(PROPERTY_CHANGED_MYUSERFIELD_DATE); } }
        public System.Collections.Generic.List<Connector.CXApi.UserFieldOption> MyUserFieldRadio { get { return _myuserfieldradio; } set { _myuserfieldradio = value; OnPropertyChanged(PROPERTY_CHANGED_MYUSERFIELD_RADIO); } }
        public System.Collections.Generic.List<Connector.CXApi.UserFieldOption> MyUserFieldCheck { get { return _myuserfieldcheck; } set { _myuserfieldcheck = value; OnPropertyChanged(PROPERTY_CHANGED_MYUSERFIELD_CHECK); } }
        public System.Collections.Generic.List<Connector.CXApi.UserFieldOption> MyUserFieldSelect { get { return _myuserfieldselect; } set { _myuserfieldselect = value; OnPropertyChanged(PROPERTY_CHANGED_MYUSERFIELD_SELECT); } }
        public System.Collections.Generic.IList<Connector.CXApi.UserFieldOption> MyUserFieldCascading { get { return _myuserfieldCascading; } set { _myuserfieldCascading = value; OnPropertyChanged(PROPERTY_CHANGED_MYUSERFIELD_CASCADING); } }
        public virtual Connector.CXApi.UserFieldType SelectedUserfieldType { get; set; }
        public virtual Connector.CXApi.UserfieldValue SeletedUserfieldValue { get; set; }
        // The editors (DocForm*ViewFragment) join with issue 12; until then these open nothing.
        protected virtual void GoToSelectFieldView(Connector.CXApi.UserfieldValue data, int index, bool isFromRegistersearch = false) { }
        protected virtual void GoToCheckBoxFieldView(Connector.CXApi.UserfieldValue data, bool isCascadingForFolder = false) { }
        protected virtual void GoToDateFieldView(Connector.CXApi.UserfieldValue data) { }
        protected virtual void GoToRadioFieldView(Connector.CXApi.UserfieldValue data, bool isSingle = false) { }
        protected virtual void GoToTextNumCurrView(Connector.CXApi.UserfieldValue data, Connector.FilterType filterType = Connector.FilterType.None) { }
        protected virtual void GoToContactView(Connector.CXApi.UserfieldValue data, Connector.CXApi.PrjDocSetting proDocsetting) { }
        public virtual void SetLockedFieldValue(string value) { SeletedUserfieldValue.LockedFieldValue = SeletedUserfieldValue.IsLocked ? value : string.Empty; }
        protected virtual void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) { }
    }

}

namespace LORDAVIO.Client.Android.Fragments
{
    // Staging (issues 12, 13): the filter screen's associate-mode results list (Fragments/DocumetListSearchFragment.cs),
    // which links documents through DocumentDetailActivity's associate dialog (issue 12) and
    // PublicationSpaceRevisionFileActivity (issue 13).
    public class DocumetListSearchFragment : BaseFragment
    {
        public DocumetListSearchFragment(DocumentListFilterViewFragment context) { }
        public int PrjDocSettingId;
        public string StrTitle { get; set; }
        public Connector.ClientObjects.Favourite BussinessFavourite;
    }
}

namespace LORDAVIO.Client.Android.Contract.DocumentContract
{
    // Staging (issue 12): the document detail's presenter, as the document list's row actions construct it.
    public class Presenter : IBasePresenter
    {
        public Presenter(object view, long documentId, int prjDocSettingId, UIHelper.UIManagers.DocumentManager documentManager, DocumentEditType editType,
            object arg5, int arg6, object arg7, Connector.CXApi.CxDocument document, IList<Connector.CXApi.PrjDocSettingDocStatus> statusList)
        {
        }
    }
}
