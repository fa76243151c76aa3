/*
 * Shows one level of a document-type tree as a grouped list and lets the user drill down into it.
 * OnActivityCreated builds the list, then either asks MainPageRunTimeBindRepository for the view
 * model, whose completion event feeds UpdateUI, or redraws the Model already held. UpdateUI sets
 * Model on the UI thread, and DocTypeListAdapter reads it through the fragment to lay out a header
 * row per group followed by that group's items. Tapping an item with sub-items opens another
 * instance of this fragment for it, any other item opens a DocumentListFragment, and
 * pull-to-refresh queues folder and document-setting downloads through SyncFactory.
 */
using Fragment = AndroidX.Fragment.App.Fragment;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.QueueManager.RunTime;
namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// CurrentItem must be set before the fragment is shown: InitView, TagTitle and the sync and
    /// load calls all read it.
    /// </summary>
    public class DocumentTypeListViewFragment : BaseFragment
    {
        private MainPageBindRepository _myRepository;
        private RefreshListView docTypeList;
        private DocTypeListAdapter adapter;
        private View view;

        public ModuleItem CurrentItem { get; set; }

        public DocumentTypeListViewModel Model
        {
            get;
            set;
        }

        public override string TagTitle
        {
            get
            {
				return CurrentItem.Title;
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.frag_documentType_listview, container, false);
		}

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
			InitView();
			_myRepository = new MainPageRunTimeBindRepository();
			_myRepository.LoadDocumentTypeListViewModelCompleted += HandleLoadDocumentTypeListViewModelCompleted;

			// A recreated view whose HasUpdateFromServer was cleared in HandleItemSelected redraws
			// the stored Model instead of reloading.
			if (HasUpdateFromServer)
			{
				LoadDocumentTypeListViewModel();
			}
			else
			{
				UpdateUI(this.Model);
			}
        }

        private void InitView()
        {
            view = this.View.FindViewById<View>(Resource.Id.lt_pro_list_left);
			docTypeList = this.View.FindViewById<RefreshListView>(Resource.Id.list_Project_List);
			adapter = new DocTypeListAdapter(this);

            docTypeList.SetPullRefreshEnable(true);
            docTypeList.Adapter = adapter;
            docTypeList.ItemClick += HandleItemSelected;

			InitializeDragRefreshControl(docTypeList);
			RefreshControlValueChange += (s, e) => 
			{
				EnqueueDownloadFolders();
			};
            
            this.InitCommonTitle(view);
            this.CommonTitle.Text = this.CurrentItem.Title;
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        public override void OnDestroy()
        {
			_myRepository.LoadDocumentTypeListViewModelCompleted -= HandleLoadDocumentTypeListViewModelCompleted;
            base.OnDestroy();
        }

        private void LoadDocumentTypeListViewModel()
        {
            StartIndicatorAnimating();
            _myRepository.LoadDocumentTypeListViewModelAsync(CurrentItem);
        }

        /// <summary>
        /// Posted to the UI thread, and skipped while the indicator is already visible so a second
        /// load does not restart it.
        /// </summary>
        private void StartIndicatorAnimating()
        {
            UIHandler.Post(() =>
            {
                if (this.Indicator.Visibility == ViewStates.Visible) return;
                this.StartLoading();
            });
        }

        private void HandleItemSelected(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (Model == null) return;
            if (Model.Groups == null || Model.Groups.Count == 0) return;

            // GetSectionForPosition must run first: it stores the group in the adapter's
            // currentGroupIndex, which CurrentItemPosition reads to turn the position, shifted
            // down by one, into an index within that group.
            int Section = adapter.GetSectionForPosition(e.Position-1);
            int row = adapter.CurrentItemPosition(e.Position - 1);
			var item = Model.Groups[Section].Items[row];
            if (item.HasSubItems)
            {
                var docTypeFragment = new DocumentTypeListViewFragment();
				docTypeFragment.CurrentItem = item;

                var transaction = this.FragmentManager.BeginTransaction();
                transaction.SetCustomAnimations(Resource.Animation.frag_left_in, Resource.Animation.frag_left_out, Resource.Animation.frag_right_in, Resource.Animation.frag_right_out);
                // A transaction holding only custom animations has no operations, so IsEmpty is
                // true and the screen being opened is put on the back stack, letting Back return
                // here.
                if (transaction.IsEmpty)
                    transaction.AddToBackStack(null);
                transaction.Replace(Resource.Id.fragmenttest_container, docTypeFragment);
                transaction.Commit();
            }
            else
            {
                var docListFragment = new DocumentListFragment();
				docListFragment.PrjDocSettingId = item.Id;
                docListFragment.StrTitle = item.Title;
                var transaction = this.FragmentManager.BeginTransaction();
                transaction.SetCustomAnimations(Resource.Animation.frag_left_in, Resource.Animation.frag_left_out, Resource.Animation.frag_right_in, Resource.Animation.frag_right_out);
                if (transaction.IsEmpty)
                    transaction.AddToBackStack(null);
                transaction.Replace(Resource.Id.fragmenttest_container, docListFragment);
                transaction.Commit();
            }
            // Cleared so that when this fragment returns from the back stack and OnActivityCreated
            // runs again, the stored Model is shown without a new server load.
            HasUpdateFromServer = false;
        }

		private void EnqueueDownloadFolders()
		{
			// Without a network connection the refresh does nothing except end the drag indicator.
			if (!SyncConnectionManager.NetworkConnected)
			{
				EndDragRefreshing(docTypeList);
				return;
			}

			SyncManager.Current.Logger.PrintLog("DocumentType Check Update :" + CurrentItem.Title + " - " + CurrentItem.Code, false);
            _myRepository.CurrentItem = this.CurrentItem;
            // The repository gets CurrentItem before both downloads for CurrentItem.Id are queued
            // with DocumentTypeListPageReloader as their reloader type.
            SyncFactory.DownloadFolders(
                _myRepository,
				this.CurrentItem.Id,
                1,
                QueueManager.SyncRequestSourceType.PageReload,
                6, 
                typeof(UIHelper.PageReloaders.DocumentTypeListPageReloader), new QueueManager.SyncRequestComparable());
			SyncFactory.DownloadPrjDocSettings(
                _myRepository, 
				this.CurrentItem.Id, 
				QueueManager.SyncRequestSourceType.PageReload, 
                7,
                typeof(UIHelper.PageReloaders.DocumentTypeListPageReloader), new QueueManager.SyncRequestComparable());
        }

        private void HandleLoadDocumentTypeListViewModelCompleted(object sender, ParameterEventArgs<DocumentTypeListViewModel> e)
        {
            if (e.Parameter1 == null) return;
            var docTypeListViewModel = e.Parameter1;
            UpdateUI(docTypeListViewModel);
			SyncManager.Current.Logger.PrintLog("DocumentType UpdateUI Done :" + CurrentItem.Title + " - " + CurrentItem.Code, false);
        }

        /// <summary>
        /// Model is replaced inside the posted action, on the UI thread and in the same step as
        /// NotifyDataSetChanged, and both refresh indicators end there.
        /// </summary>
        private void UpdateUI(DocumentTypeListViewModel model)
        {
            UIHandler.Post(() => {
                Model = model;
                adapter.NotifyDataSetChanged();
                EndDragRefreshing(docTypeList);
                StopLoading();
            });
        }
    }

    /// <summary>
    /// Positions are flat: each group's header followed by its items, so groups of 2 and 3 items
    /// give header 0, items 1-2, header 3, items 4-6. currentGroupIndex is shared state written by
    /// IsHeader and GetSectionForPosition and read by CurrentItemPosition.
    /// </summary>
    class DocTypeListAdapter : BaseAdapter
    {
        DocumentTypeListViewFragment fragment;
        int currentGroupIndex = 0;
        public DocTypeListAdapter(DocumentTypeListViewFragment fragment):base()
        {
			this.fragment = fragment;
        }
        /// <summary>
        /// Headers plus items, so groups of 2 and 3 items give 2 + 5 = 7; zero without a model or
        /// groups.
        /// </summary>
        public override int Count
        {
            get
            {
				var model = fragment.Model;
				if (model == null) return 0;
                var groups = model.Groups;
                if (groups == null || groups.Count == 0) return 0;
                var count = groups.Count;
                foreach (var group in groups)
                {
                    count += group.Items.Count;
                }
                return count;
            }
        }


        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

		/// <summary>
		/// Keeps headers unclickable; as a side effect it moves currentGroupIndex to this
		/// position's group.
		/// </summary>
		public override bool IsEnabled(int position)
		{
			return !this.IsHeader(position, ref currentGroupIndex);
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (this.IsHeader(position, ref currentGroupIndex))
            {
                LayoutInflater vi = (LayoutInflater)fragment.Activity.GetSystemService(Context.LayoutInflaterService);

				var convertViewTwo = vi.Inflate(Resource.Layout.lv_projectlist_header, null) as TextView;

				convertViewTwo.Text = fragment.Model.Groups[currentGroupIndex].Name.ToUpper();

                
				return convertViewTwo;
            }
            
            DocTypeItemHolder item;
            View view;

            // Only a RelativeLayout is reused, so a header TextView handed back by the list is
            // never treated as a row; a reused row brings its holder in Tag.
            if (convertView != null && convertView.GetType() == typeof (RelativeLayout))
            {
                view = convertView;
                item = (DocTypeItemHolder)convertView.Tag;
            }
            else
            {
				LayoutInflater vi = (LayoutInflater)fragment.Activity.GetSystemService(Context.LayoutInflaterService);
                view = vi.Inflate(Resource.Layout.lv_projectlist_item, null);
                item = new DocTypeItemHolder();

				item.DocTypeListItem_title = view.FindViewById<TextView>(Resource.Id.txt_DocTypeListItem_title);
				item.DocTypeListItem_img = view.FindViewById<ImageView>(Resource.Id.img_DocTypeListItem_img);
				item.DocTypeListItem_count = view.FindViewById<TextView>(Resource.Id.txt_DocTypeListItem_doc_count);
                item.UnderLine = view.FindViewById<View>(Resource.Id.underline);

            }
            // Uses the currentGroupIndex that the IsHeader call at the top of this method just
            // set.
            int itemPosition = CurrentItemPosition(position);
            var module = fragment.Model.Groups[currentGroupIndex].Items[itemPosition];
			item.DocTypeListItem_title.Text = string.IsNullOrEmpty(module.Title) ? module.Code : module.Title;

			// Invisible rather than Gone keeps the count's space in the row layout.
			if (module.SubEntityCount == 0)
			{
				item.DocTypeListItem_count.Visibility = ViewStates.Invisible;
			}
			else
			{
				item.DocTypeListItem_count.Visibility = ViewStates.Visible;
				item.DocTypeListItem_count.Text = module.SubEntityCount.ToString();
			}

            if (module.Icon.Contains("SubFolder"))
            {
                item.DocTypeListItem_img.SetImageResource(Resource.Drawable.subentity_icon);
            }
            else if (module.Icon.Contains("DocType"))
            {
                item.DocTypeListItem_img.SetImageResource(Resource.Drawable.icon);
            }
            item.UnderLine.Visibility = ViewStates.Visible;
			// The last item of a group hides its underline, since the next row is the following
			// group's header or the list's end.
			if (itemPosition == fragment.Model.Groups[currentGroupIndex].Items.Count - 1)
			{
				item.UnderLine.Visibility = ViewStates.Gone;
			}
            view.Tag = item;
            return view;
        }

        /// <summary>
        /// Position 0 is always the first header. The header of group i+1 follows all items of
        /// groups 0..i and i+1 earlier headers: with groups of 2 and 3 items, i = 0 gives 2 + 0 + 1
        /// = 3. Otherwise groupIndex gets the group whose items contain the position.
        /// </summary>
        bool IsHeader(int position, ref int groupIndex)
        {
            var documentTypeListViewModel = fragment.Model;
            var groups = documentTypeListViewModel.Groups;
            var count = 0;
            if (position == 0)
            {
                groupIndex = 0;
                return true;
                
            }
            for (var i = 0; i < groups.Count; i++)
            {
                count += groups[i].Items.Count;
                if(position == count + i +  1)
                {
                    groupIndex = i + 1;
                    return true;
                }
            }

            // For a row, the first group whose bound exceeds the position wins: position 5 fails 5
            // < 3 at group 0 and passes 5 < 7 at group 1.
            count = 0;
            for (var i = 0; i < groups.Count; i++)
            {
                count += groups[i].Items.Count;
                if( position < count + i + 1)
                {
                    groupIndex = i;
                    break;
                }
            }
            return false;
        }

        /// <summary>
        /// Same bound as IsHeader, also written to currentGroupIndex; position 0 returns 0 without
        /// changing the field, and a position past every group returns the stored value.
        /// </summary>
        public int GetSectionForPosition(int position)
		{
			var documentTypeListViewModel = fragment.Model;
			var groups = documentTypeListViewModel.Groups;
			var count = 0;
			if (position == 0)
			{
				return 0;
			}
			for (var i = 0; i < groups.Count; i++)
			{
				count += groups[i].Items.Count;
				if (position < count + i + 1)
				{
					return currentGroupIndex = i;
				}
			}
            return currentGroupIndex;
		}

		/// <summary>
		/// Subtracts items of earlier groups and the headers up to and including this group's:
		/// position 5 in group 1 of groups of 2 and 3 items gives 5 - 2 - 2 = 1, the second item.
		/// </summary>
		public int CurrentItemPosition(int position)
		{
			var count = 0;
			for (int i = 0; i < currentGroupIndex; i++)
				count += fragment.Model.Groups[i].Items.Count;
            return position - count-(currentGroupIndex+1);
		}
    }

	/// <summary>
	/// Extends Java.Lang.Object so the holder can be stored in a view's Tag.
	/// </summary>
	class DocTypeItemHolder : Java.Lang.Object
	{
		public TextView DocTypeListItem_title { get; set; }
		public TextView DocTypeListItem_count { get; set; }
		public ImageView DocTypeListItem_img { get; set; }
        public View UnderLine { get; set; }
	}
}
