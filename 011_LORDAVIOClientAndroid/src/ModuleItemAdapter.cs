/*
 * Binds the Modules page's list to the fragment's ModuleItems, which it reads on every call. One
 * row is drawn per item, inflated from lv_projectlist_item or recycled.
 */
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Rows of the Modules page: one per module item, with its title, icon and sub-entity count.
    /// </summary>
    class ModuleItemAdapter : BaseAdapter
    {
        ModulesFragment fragment;

        public ModuleItemAdapter(ModulesFragment fragment) : base()
        {
            this.fragment = fragment;
        }

        /// <summary>
        /// A null ModuleItems counts as an empty list.
        /// </summary>
        public override int Count => fragment.ModuleItems == null ? 0 : fragment.ModuleItems.Count;

        public override Java.Lang.Object GetItem(int position)
        {
            // Returns the position itself, not the module; rows read the module from ModuleItems
            // by position.
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView ?? LayoutInflater.From(fragment.Activity).Inflate(Resource.Layout.lv_projectlist_item, null);
            var module = fragment.ModuleItems[position];
            var title = view.FindViewById<TextView>(Resource.Id.txt_DocTypeListItem_title);
            var icon = view.FindViewById<ImageView>(Resource.Id.img_DocTypeListItem_img);
            var count = view.FindViewById<TextView>(Resource.Id.txt_DocTypeListItem_doc_count);
            var underLine = view.FindViewById<View>(Resource.Id.underline);

            // Modules without a Title show their Code.
            title.Text = string.IsNullOrEmpty(module.Title) ? module.Code : module.Title;
            // The count shows only when IsShowCount is set and the count is positive, so a count
            // of 0 stays hidden. Invisible keeps the row's layout space, and both branches set the
            // visibility because views are recycled.
            if (module.IsShowCount && module.SubEntityCount > 0)
            {
                count.Visibility = ViewStates.Visible;
                count.Text = module.SubEntityCount.ToString();
            }
            else
            {
                count.Visibility = ViewStates.Invisible;
            }
            icon.SetImageResource(module.IsRegisterFolder ? Resource.Drawable.subentity_icon : Resource.Drawable.icon);
            // With 5 items, position 4 equals Count − 1, so the last row has no underline.
            underLine.Visibility = position == Count - 1 ? ViewStates.Gone : ViewStates.Visible;
            return view;
        }
    }
}
