/*
 * Shared base for the related-document adapters: each item is its own position and every item id
 * is 0.
 */
using AndroidX.Annotations;
using LORDAVIO.Client.Connector.CXApi;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android.Views.UserFieldView
{
    abstract class BaseRelatedDocListAdapter : BaseAdapter
    {
        protected int itemCount;
        protected IList<CxDocument> relatedDocuments = new List<CxDocument>();
        // 获取某个item
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return 0;
        }
    }
}
