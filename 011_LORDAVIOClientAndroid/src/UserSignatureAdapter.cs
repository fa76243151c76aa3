/*
 * Lists signature choices as radio rows, with the row whose Id is 0 acting as a "Please Select"
 * entry. Other rows show the signature image from the file sandbox once it is downloaded, or an
 * offline message when it is not and there is no network. The checked radio follows
 * UserfieldValue.UserSignatureId, and a null id checks the Id 0 row. UpdateDataSource refills the
 * held list and rebinds the rows.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.Manager;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.UIManagers;

using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using UserSignature = LORDAVIO.Client.Connector.CXApi.UserSignature;
using System.Collections.Generic;
using LORDAVIO.Client.QueueManager.RunTime;
using AndroidX.Fragment.App;

namespace LORDAVIO.Client.Android
{
    class UserSignatureAdapter : BaseAdapter
    {
        private List<UserSignature> userSignatureList = new List<UserSignature>();
        DocumentDetailActivity _activity;
        UserfieldValue UserfieldValue;
        private Client.Android.UIHelper.UIManagers.DocumentManager documentManager;

        public UserSignatureAdapter(DocumentDetailActivity activity, List<UserSignature> userSignatures, UserfieldValue ufValue)
        {
            // Keeps the caller's list itself, not a copy, so UpdateDataSource later clears and
            // refills that same list object.
            userSignatureList = userSignatures;
            _activity = activity;
            UserfieldValue = ufValue;
            documentManager = new Client.Android.UIHelper.UIManagers.DocumentManager();   
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Returns the position, not the signature.
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var userSignature = userSignatureList[position];
            RadioListViewItem view;
            if (convertView != null)
            {
                view = (RadioListViewItem)convertView;
            }
            else
            {
                view = new RadioListViewItem(_activity);
            }

            // Image and text are reset on each bind, since a recycled row may still show another
            // signature. A non-zero row whose file is missing while the network is up ends with
            // empty text and a hidden image.
            view.ImageView.Visibility = ViewStates.Gone;
            view.Text = string.Empty;
            if (userSignature.Id == 0)
            {
                view.Text = "Please Select";
            }
            else
            {
                var url = $"{CXApplication.Current.FileService.SandBoxPath}/Signature/{userSignature.Id}.png";
                if (documentManager.IsFileDownloaded(url))
                {
                    ImageManagerFactory.GetManager().LoadImage(_activity, view.ImageView, url);
                    view.ImageView.Visibility = ViewStates.Visible;
                }
                else if (!SyncConnectionManager.NetworkConnected)
                {
                    view.SetTiteSingleLine(false);
                    view.Text = "Cannot see the signature as you are currently offline. Please connect to the internet and try again.";
                }
            }

            // With UserSignatureId 5, only the row with Id 5 is checked. With null, only the Id 0
            // row is checked. An id that matches no row leaves every radio off.
            if (UserfieldValue.UserSignatureId != null && UserfieldValue.UserSignatureId == userSignature.Id)
            {
                view.IsSelectedRadioView = true;
            }
            else if (UserfieldValue.UserSignatureId == null && userSignature.Id == 0)
            {
                view.IsSelectedRadioView = true;
            }
            else
            {
                view.IsSelectedRadioView = false;
            }

            return view;
        }

        public override int Count
        {
            get { return userSignatureList.Count; }
        }

        public void UpdateDataSource(List<UserSignature> userSignatures)
        {
            // Copies into the list this adapter holds. The argument is copied first, so it may be
            // the same list the adapter already holds.
            var items = new List<UserSignature>(userSignatures);
            userSignatureList.Clear();
            userSignatureList.AddRange(items);
            NotifyDataSetChanged();
        }
    }
}
