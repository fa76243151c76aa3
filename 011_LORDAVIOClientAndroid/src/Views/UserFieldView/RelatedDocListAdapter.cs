/*
 * Adapter for the documents already linked to a document userfield, reading UserfieldDocListView's
 * DocumentList and its DocGridTabFragment. The row count comes from the userfield value. Positions
 * past DocumentList become placeholders showing the fragment's loading, downloading or uploading
 * state. Document rows show title, reference and, for documents with a non-"DOC" setting, due
 * date, addressee and status. The remove control stores the row's document id in the view's
 * RemoveValue and calls RemoveDoc, which asks for confirmation.
 */
using AndroidX.Annotations;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android.Views.UserFieldView
{
    internal class RelatedDocListAdapter : BaseRelatedDocListAdapter
    {
        private UserfieldDocListView _userfieldView;
        private LORDAVIO.Client.Android.UIHelper.UIManagers.DocumentManager documentManager = new LORDAVIO.Client.Android.UIHelper.UIManagers.DocumentManager();
        /// <summary>
        /// Gates the remove control on document rows: it is shown only while this flag is true.
        /// </summary>
        private bool IsEditable;
        public RelatedDocListAdapter(UserfieldDocListView userfieldView)
        {
            this._userfieldView = userfieldView;
        }

        public override int Count
        {
            get
            {
                // With a single document value and UFValue set, the count is the number of
                // comma-separated ids in UFValue, so "4,7" gives 2. Otherwise it is the number of
                // document values. Only without any userfield value does it fall back to
                // DocumentList.Count.
                if (_userfieldView.UserfieldValue != null)
                {
                    if (_userfieldView.UserfieldValue.UserfieldDocumentValues.Count == 1
                        && _userfieldView.UserfieldValue.UFValue != null)
                    {
                        return _userfieldView.UserfieldValue.UFValue.Split(',').ToList().Count();
                    }
                    return _userfieldView.UserfieldValue.UserfieldDocumentValues.Count;
                }
                return _userfieldView.DocumentList.Count;
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            CxDocument doc;
            ViewHolder viewHolder = ViewHolder.get(parent.Context, convertView, parent, Resource.Layout.UserfieldDocView, position);
            TextView textView = viewHolder.getView<TextView>(Resource.Id.tv_doc_name);
            TextView refTV = viewHolder.getView<TextView>(Resource.Id.tv_refval);
            TextView dueTV = viewHolder.getView<TextView>(Resource.Id.tv_duedate);
            TextView actionTV = viewHolder.getView<TextView>(Resource.Id.tv_action);
            TextView removeTX = viewHolder.getView<TextView>(Resource.Id.removeTx);

            TextView statusTV = viewHolder.getView<TextView>(Resource.Id.tv_status);

            ImageView attachmentTV = viewHolder.getView<ImageView>(Resource.Id.attachmentIcon);
            ProgressBar loadingBar = viewHolder.getView<ProgressBar>(Resource.Id.loading_bar);
            // Positions at or past DocumentList.Count have no document. They are drawn red and
            // filled from loading state instead.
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
                // "Downloading". Any other status keeps the no-access text with no spinner.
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
                // Pending entries in DicRelateDoc take priority over the status text for the
                // positions just after the loaded documents. With 3 documents and 2 pending
                // entries, positions 3 and 4 show "Uploading", and position 5 keeps the status
                // text.
                var uploadingCount = _userfieldView.DocGridTabFragment.DicRelateDoc.Count;
                if (uploadingCount > 0
                       && position < _userfieldView.DocumentList.Count + _userfieldView.DocGridTabFragment.DicRelateDoc.Count)
                {
                    loadingStr = "Uploading";
                    loading = true;
                }
                textView.Text = loadingStr;
                refTV.Text = "-";
                dueTV.Text = "-";
                actionTV.Text = "-";
                statusTV.Text = "-";

                attachmentTV.Visibility = ViewStates.Invisible;
                // A placeholder has no document to remove, so its remove control is hidden.
                removeTX.Visibility = ViewStates.Invisible;
                loadingBar.Visibility = loading ? ViewStates.Visible : ViewStates.Gone;
            }
            else
            {
                doc = _userfieldView.DocumentList[position];

                textView.Text = Utility.FixBankString(doc.Title);
                // A new listener is attached on every bind and captures this row's doc, so a
                // recycled row removes the document it currently shows.
                removeTX.SetOnClickListener(new ClickListenerWrapper(() =>
                {
                    _userfieldView.RemoveValue = doc.Id.ToString();
                    _userfieldView.RemoveDoc();
                }));
                // A document without a setting, or with the "DOC" setting code, shows only its
                // reference, with dashes for due date, action and status.
                if (doc.PrjDocSetting is default(PrjDocSetting)
                    || doc.PrjDocSetting.DocumentSetting.Code == "DOC")
                {
                    refTV.Text = Utility.FixBankString(doc.Reference);
                    dueTV.Text = "-"; ;
                    actionTV.Text = "-";
                    statusTV.Text = "-";
                }
                else
                {
                    refTV.Text = Utility.FixBankString(doc.Reference);
                    dueTV.Text = doc.DueDate.FriendlyDateFormat().ToUpper();
                    // The addressee is the first attention entry, named by its Description or, if
                    // that is empty, by a lookup of its PrjUserCode. With no entry, the current
                    // user's display name is used.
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
                }
                loadingBar.Visibility = ViewStates.Gone;
                removeTX.Visibility = ViewStates.Visible;
                // The remove control is first made Visible so that recycled placeholder rows do
                // not keep it hidden. Here it is collapsed unless IsEditable is set.
                if (!IsEditable)
                {
                    removeTX.Visibility = ViewStates.Gone;
                }
                attachmentTV.Visibility = doc.Attachments.Any() ? ViewStates.Visible : ViewStates.Invisible;
            }
            return viewHolder.getConvertView();
        }


    }
}
