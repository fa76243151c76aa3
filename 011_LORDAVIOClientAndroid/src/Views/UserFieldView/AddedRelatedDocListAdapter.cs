/*
 * Adapter for the list of documents that can be added to a document userfield. Each row binds one
 * entry of UserfieldDocListView.DocumentList and shows its title, reference, due date, addressee,
 * status, attachment icon and a check icon. The check icon comes from the view's SelectDocIds,
 * which the view's HandleItemSelected toggles and SaveUserField later reads. Row content depends
 * on the document's setting: rows with no setting or the "DOC" code show dashes. Status-driven
 * text is used only for positions that have no document behind them.
 */
using AndroidX.Annotations;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android.Views.UserFieldView
{
    internal class AddedRelatedDocListAdapter : BaseRelatedDocListAdapter
    {
        private UserfieldDocListView _userfieldView;
        private LORDAVIO.Client.Android.UIHelper.UIManagers.DocumentManager documentManager = new LORDAVIO.Client.Android.UIHelper.UIManagers.DocumentManager();
        public AddedRelatedDocListAdapter(UserfieldDocListView userfieldView)
        {
            this._userfieldView = userfieldView;
        }
        public override int Count
        {
            get
            {
                // The row count follows DocumentList, which the owning view rebuilds in LoadData
                // before it calls NotifyDataSetChanged.
                return (_userfieldView).DocumentList.Count;
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // ViewHolder.get is passed the recycled convertView, so every widget below is set
            // again on each call; otherwise a reused row would keep the previous document's
            // values.
            ViewHolder viewHolder = ViewHolder.get(parent.Context, convertView, parent, Resource.Layout.UserfieldDocView, position);
            TextView textView = viewHolder.getView<TextView>(Resource.Id.tv_doc_name);
            TextView refTV = viewHolder.getView<TextView>(Resource.Id.tv_refval);
            TextView dueTV = viewHolder.getView<TextView>(Resource.Id.tv_duedate);
            TextView actionTV = viewHolder.getView<TextView>(Resource.Id.tv_action);
            TextView removeTX = viewHolder.getView<TextView>(Resource.Id.removeTx);
            // The remove control starts Invisible, so it keeps its space, and is switched to Gone
            // at the end when the view is not editable.
            removeTX.Visibility = ViewStates.Invisible;
            TextView statusTV = viewHolder.getView<TextView>(Resource.Id.tv_status);
            ImageView _selectedImageView = viewHolder.getView<ImageView>(Resource.Id.checkIcon);
            ImageView attachmentTV = viewHolder.getView<ImageView>(Resource.Id.attachmentIcon);
            ProgressBar loadingBar = viewHolder.getView<ProgressBar>(Resource.Id.loading_bar);
            // A row is a placeholder only when its position is at or past DocumentList.Count;
            // placeholder titles are drawn red and document titles black.
            bool placeholder = position >= _userfieldView.DocumentList.Count;
            var color = new global::Android.Content.Res.ColorStateList(
                  new[]
                  {
                                    new int[0]
                  },
                  new[]
                  {
                                    (int)(placeholder ? global::Android.Graphics.Color.Red : global::Android.Graphics.Color.Black)
                  });
            textView.SetTextColor(color);
            if (placeholder)
            {
                var loading = false;
                var loadingStr = "No Access to view this Form";
                // Loading and Uploaded show "Loading", while Loaded and Downloading show
                // "Downloading", both with the spinner. Any other status keeps "No Access to view
                // this Form" and hides the spinner.
                switch (_userfieldView.DocGridTabFragment.RelatedDocLoadingStatues)
                {
                    case LoadingStatues.Loading:
                    case LoadingStatues.Uploaded:
                        loadingStr = "Loading";
                        loading = true;
                        break;

                    case LoadingStatues.Loaded:
                    case LoadingStatues.Downloading:
                        loadingStr = "Downloading";
                        loading = true;
                        break;

                    default:
                        break;

                }

                textView.Text = loadingStr;
                refTV.Text = "-";
                dueTV.Text = "-";
                actionTV.Text = "-";
                statusTV.Text = "-";
               
                loadingBar.Visibility = loading ? ViewStates.Visible : ViewStates.Gone;
                _selectedImageView.Visibility = ViewStates.Gone;
                attachmentTV.Visibility = ViewStates.Invisible;
                // Returning here keeps the document-specific code below from indexing DocumentList
                // with a position it does not hold.
                return viewHolder.getConvertView();
            }
            var doc = _userfieldView.DocumentList[position];

            textView.Text = Utility.FixBankString(doc.Title);

            // A document without a project setting, or whose setting code is "DOC", has no due
            // date, addressee or status to show, so those columns get dashes.
            if (doc.PrjDocSetting is default(PrjDocSetting)
               || doc.PrjDocSetting.DocumentSetting.Code == "DOC")
            {
                refTV.Text = Utility.FixBankString(doc.Reference);
                dueTV.Text = "-"; ;
                actionTV.Text = "-";
                statusTV.Text = "-";

                _selectedImageView.Visibility = ViewStates.Visible;
                // The icon reflects whether the document id is in SelectDocIds. HandleItemSelected
                // updates the icon directly on click, and this line restores it when the row is
                // rebound or recycled.
                _selectedImageView.SetImageResource(_userfieldView.SelectDocIds.Contains(doc.Id) ?
                   Resource.Drawable.checked_final : Resource.Drawable.unchecked_final);

                loadingBar.Visibility = ViewStates.Gone;
                // The attachment icon is Invisible rather than Gone when there are no attachments,
                // so it still takes up its slot in the row.
                attachmentTV.Visibility = doc.Attachments.Any() ? ViewStates.Visible : ViewStates.Invisible;
            }
            else
            {
                refTV.Text = Utility.FixBankString(doc.Reference);
                // FriendlyDateFormat output is uppercased before display.
                dueTV.Text = doc.DueDate.FriendlyDateFormat().ToUpper();
                // The addressee is the first entry of the attention list. Its Description is used,
                // or a name looked up by PrjUserCode when that is empty. With no addressee at all,
                // the current user's display name is shown.
                var addressee = doc.GetAttnList().FirstOrDefault();
                string addresseeName = string.Empty;
                if (addressee != default(CxAddressee))
                {
                    addresseeName = addressee.Description;
                    if (string.IsNullOrEmpty(addresseeName))
                    {
                        addresseeName = documentManager.GetUserNameByUserCode(addressee.PrjUserCode);
                    }
                }
                else
                {
                    //Me
                    addresseeName = _userfieldView.DocGridTabFragment.CurrentUser.GlobalUser.DisplayName;
                }
                actionTV.Text = addresseeName;
                statusTV.Text = doc.PrjDocSettingDocStatus.DocumentStatus.Name;

                // The check icon and the loading bar are set in both branches, so a recycled row
                // always shows the state of its current document.
                _selectedImageView.Visibility = ViewStates.Visible;
                _selectedImageView.SetImageResource(_userfieldView.SelectDocIds.Contains(doc.Id) ?
                   Resource.Drawable.checked_final : Resource.Drawable.unchecked_final);

                loadingBar.Visibility = ViewStates.Gone;
                attachmentTV.Visibility = doc.Attachments.Any() ? ViewStates.Visible : ViewStates.Invisible;
            }

            // In a read-only view the remove control collapses entirely instead of just being
            // hidden.
            if (!_userfieldView.IsEditable)
            {
                //Hide Button
                removeTX.Visibility = ViewStates.Gone;
            }

            return viewHolder.getConvertView();
        }
    }
}
