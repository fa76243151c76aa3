// Staging only: the screens and pages that joined files name (BaseActivity's screen checks, MainActivity's tabs)
// but whose own files join with a later issue. Each declaration here is deleted when its file joins:
// DocumentListFragment (the document types and favourites pages and DocumentListActivity open it) with issue 11,
// DocumentListFilterViewFragment (the drawing viewer's Criteria tab) with issue 11,
// RelatedDocumentAdapter (the drawing viewer's Recent tab; it stands in DocumentDetailActivity.6.cs) with issue 12.
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Android
{
    public class DocumentListFragment : BaseFragment { public int PrjDocSettingId { get; set; } public string StrTitle { get; set; } public int FavoriteId { get; set; } public Connector.ClientObjects.Favourite BussinessFavourite { get; set; } }

    public class DocumentListFilterViewFragment : BaseFragment { public void SetEditText(TextView tv) { } public void BtnEdit_Clicked(object sender, EventArgs e) { } }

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
}
