/*
 * Shows a dialog for choosing document locations to filter by. On creation it asks the shared
 * document-list repository for documents, groups the result by PostCode and hands the groups, with
 * the current selection, to DocumentListFilterLocationAdapter. Tapping a row toggles the
 * LocationAddress of its first document in the selection, and Done writes the selection back to
 * SourceFragment. SourceFragment must be set before OnCreate runs, because its MyUserFieldLocation
 * seeds the selection.
 */
using Android.Content;
using Android.OS;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using Java.Lang;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Android
{
    public class DocumentListFilterLocationFragment : BaseFragment
    {
        public override string TagTitle => "Search";
        List<string> selectedItems = new List<string>();
        public IList<CxDocument> ListDocument { get; set; }
        public IList<UIHelper.DisplayObjects.Group<CxDocument>> GroupDocument { get; set; }
        public PrjDocSetting PrjDocSetting;
        public DocumentListPageBindRepository DocListRepository { get; set; }
        public Favourite BussinessFavourite { get; set; }
        ListView documentListView;
        DocumentListFilterLocationAdapter adapter;
        public DocumentListFilterViewFragment SourceFragment { get; set; }
        TextView doneTextView;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetStyle(DialogFragment.StyleNormal, 16973837);
            this.Cancelable = true;
            DocListRepository = RunTimeBindRepositoryFactory.Currnet.DocumentListPageBindRepository;
            // Removing the handler before adding it keeps it attached only once, even if OnCreate
            // runs again on the same instance. OnDestroy removes it so the repository stops
            // calling into a destroyed fragment.
            DocListRepository.LoadDocumentListCompleted -= HandleLoadDocumentListCompleted;
            DocListRepository.LoadDocumentListCompleted += HandleLoadDocumentListCompleted;
            BussinessFavourite = new Favourite();
            BussinessFavourite.PrjUserId = CXApplication.Current.Session.PrjUserId;
            // With no PrjDocSetting the id 0 is sent, and the criterion list is left empty.
            BussinessFavourite.PrjDocSettingId = PrjDocSetting == null ? 0 : PrjDocSetting.Id;
            BussinessFavourite.Type = FavouriteType.Post;
            BussinessFavourite.Criterions = new List<FavouriteCriterion>();
            DocListRepository.LoadDocumentListAsync(BussinessFavourite, 0, 100);
            if (SourceFragment.MyUserFieldLocation != null && SourceFragment.MyUserFieldLocation.Any())
            {
                selectedItems.AddRange(SourceFragment.MyUserFieldLocation);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.Window.SetWindowAnimations(Resource.Style.dialog_slide_up);
            View view = inflater.Inflate(Resource.Layout.fragment_document_list_filter_location, container, false);
            return view;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            documentListView = this.View.FindViewById<ListView>(Resource.Id.fragment_doc_list_filter_user_list_view);
            doneTextView = this.View.FindViewById<TextView>(Resource.Id.doc_list_filter_user_done_button);
            // If the load has not completed yet, GroupDocument may still be null. The adapter then
            // reports no rows until UpdateDataList supplies them.
            adapter = new DocumentListFilterLocationAdapter(GroupDocument);
            documentListView.Adapter = adapter;
            documentListView.ItemClick += HandleItemClick;
            doneTextView.SetTextColor(Resources.GetColor(Resource.Color.grey_ccc));
            // Done starts disabled, even when a location is preselected. It becomes enabled only
            // after a tap leaves at least one location selected.
            doneTextView.Enabled = false;
            doneTextView.Click += (s, e) =>
            {
                if (doneTextView.Enabled)
                {
                    // This hands over the fragment's own list, not a copy, so SourceFragment and
                    // selectedItems hold the same instance.
                    SourceFragment.MyUserFieldLocation = selectedItems;
                    this.Dismiss();
                }
            };
            InitCommonTitle(this.View);
        }

        protected override void InitCommonTitle(View view)
        {
            base.InitCommonTitle(view);
            CommonTitle.Text = "Search";
        }

        protected override void HandleBackPress(object sender, EventArgs e)
        {
            this.Dismiss();
        }

        public override void OnDestroy()
        {
            DocListRepository.LoadDocumentListCompleted -= HandleLoadDocumentListCompleted;
            base.OnDestroy();
        }

        private void HandleItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Row positions index GroupDocument because the adapter draws from the same list.
            // Tapping an unselected row adds its address, and tapping it again removes it.
            var locationAddress = GroupDocument[e.Position].Items[0].LocationAddress;
            if (selectedItems.Contains(locationAddress))
            {
                selectedItems.Remove(locationAddress);
            }
            else
            {
                selectedItems.Add(locationAddress);
            }
            // Redraws so the check marks follow the selection. The adapter only sees selectedItems
            // after the first load has passed it through UpdateDataList.
            adapter.NotifyDataSetChanged();
            if (selectedItems.Count > 0)
            {
                doneTextView.SetTextColor(Resources.GetColor(Resource.Color.main_color));
                doneTextView.Enabled = true;
            }
            else
            {
                doneTextView.SetTextColor(Resources.GetColor(Resource.Color.grey_ccc));
                doneTextView.Enabled = false;
            }
        }
        private void HandleLoadDocumentListCompleted(object sender, ParameterEventArgs<IList<CxDocument>> e)
        {
            // A null result leaves the previous groups untouched.
            if (e.Parameter1 == null)
            {
                return;
            }
            ListDocument = e.Parameter1;
            // Documents that share a PostCode form one group keyed by that PostCode. Each group
            // has at least one document, which the adapter and HandleItemClick rely on.
            GroupDocument = ListDocument.GroupBy(doc => doc.PostCode)
                .Select(g => new UIHelper.DisplayObjects.Group<CxDocument>(g.Key, string.Empty, g)).ToList();
            // The adapter update, which redraws the list, is posted through UIHandler instead of
            // running directly inside the event handler.
            UIHandler.Post(() => {
                adapter.UpdateDataList(GroupDocument, selectedItems);
            });
        }
    }
}
