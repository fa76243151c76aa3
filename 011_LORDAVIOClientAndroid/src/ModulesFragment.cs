/*
 * Shows the module list in a fragment, filled from a shared bind repository whose
 * LoadFoldersCompleted event delivers ModuleItem arrays. After the activity is created, the
 * fragment builds the pull-to-refresh list and title bar, then asks the repository to load. The
 * completion handler posts the items to the UI thread, where the adapter is notified and the
 * refresh and loading indicators stop. A pull gesture queues server downloads on the thread pool
 * rather than reloading locally. Tapping an item that has sub-items opens either a publication
 * space activity or a document type fragment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Android.OS;
using Android.Views;
using Android.Widget;

using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Android.UIHelper.PageReloaders;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync;

namespace LORDAVIO.Client.Android
{
	public class ModulesFragment : BaseFragment
	{
		#region Private Members
		
		private MainPageBindRepository _myRepository;
		private Views.RefreshListView ModuleItemList;
		private ModuleItemAdapter adapter;
		private View view;	
		
		#endregion	
		#region Public Properties
		
		public IList<ModuleItem> ModuleItems { get; set; }
		public ModuleItem SelectedItem { get; set; }
		public override string TagTitle
		{
			get { return "Modules"; }
		}
		
		#endregion
		#region Override Methods
		
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			_myRepository = RunTimeBindRepositoryFactory.Currnet.MainPageBindRepository;
			// The event keeps a reference to this fragment, so the matching removal in OnDestroy
			// is needed to stop the shared repository from calling into a destroyed fragment.
			_myRepository.LoadFoldersCompleted += HandleLoadFoldersCompleted;
		}
		
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.module_item_list_view, container, false);
		}
		
		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
			InitView();
			LoadFolders();
			// A pull gesture asks the server for folder updates instead of only rereading the
			// repository.
			RefreshControlValueChange += (sender, e) => EnqueueDownloadFolders();
		}
		
		public override void OnHiddenChanged(bool hidden)
		{
			base.OnHiddenChanged(hidden);
			// Becoming visible again, for example after the document type fragment is popped,
			// rereads the folders from the repository.
			if (!hidden)
			{
				RefreshFolder();
			}
		}
		
		public override void OnDestroy()
		{
			_myRepository.LoadFoldersCompleted -= HandleLoadFoldersCompleted;
			_myRepository = null;
			base.OnDestroy();
		}
		
		#endregion
		#region Private Methods
		
		private void InitView()
		{
			ModuleItemList = View.FindViewById<Views.RefreshListView>(Resource.Id.module_list);
			view = View.FindViewById(Resource.Id.title);
			adapter = new ModuleItemAdapter(this);
			ModuleItemList.Adapter = adapter;
			ModuleItemList.SetPullRefreshEnable(true);
			ModuleItemList.ItemClick += HandleItemSelected;
			// Drag Refreshing
			InitializeDragRefreshControl(ModuleItemList);
			InitCommonTitle(view);
		}

		protected override void InitCommonTitle(View view)
		{
			base.InitCommonTitle(view);
			CommonTitle.Text = "Modules";
			RightImg.SetImageResource(Resource.Mipmap.icon_scan);
			// The 5 dp padding is converted to pixels and added to both the width and the height
			// of the scan icon.
			int paddingDistance = Utility.dip2px(Context,5);
			var p = RightImg.LayoutParameters;
			p.Width += paddingDistance;
			p.Height += paddingDistance;
			RightImg.Visibility = ViewStates.Visible;
			RightImg.Click += (s, e) =>((BaseActivity)Activity).ScanQRCode();
		}
		
		private void HandleRefresh(object sender, EventArgs e)
		{
			EnqueueDownloadFolders();
		}

		private void HandleItemSelected(object sender, AdapterView.ItemClickEventArgs e)
		{
			if (ModuleItems==null)
			{
				return;
			}
			
			// Row 0 is not a module item, so position 1 maps to ModuleItems[0]. Positions outside
			// the list return without doing anything.
			int index = e.Position-1;
			if (index < 0 || index >= ModuleItems.Count)
			{
				return;
			}
			var currentItem = ModuleItems[index];
			// Items without sub-items are ignored, and SelectedItem keeps its previous value.
			if (!currentItem.HasSubItems) return; 
			SelectedItem = currentItem;
			if (currentItem.IsRegisterFolder)
			{
				PublicationSpaceActivity.StartActivity(this, SelectedItem, 0);
			}
			else
			{
				DocumentTypeListViewFragment docfragment = new DocumentTypeListViewFragment();
				docfragment.CurrentItem = SelectedItem;
				var tran = FragmentManager.BeginTransaction();
				tran.SetCustomAnimations(Resource.Animation.slide_left_in, Resource.Animation.slide_left_out, Resource.Animation.slide_right_in, Resource.Animation.slide_right_out);
				if (tran.IsEmpty)
				{
					tran.AddToBackStack(null);
				}
				tran.Replace(Resource.Id.content_layout, docfragment);
				tran.Commit();
			}
            // Clearing the flag means a later LoadFolders does not show the loading indicator.
            HasUpdateFromServer = false;
		}
		
		private void RefreshFolder()
		{
			_myRepository.LoadFoldersAsync();
		}
		private void EnqueueDownloadFolders()
		{
			// Offline pulls end the drag refresh and return without queuing anything.
			if (!SyncConnectionManager.NetworkConnected)
			{
				EndDragRefreshing(ModuleItemList);
				return;
			}
			SyncManager.Current.Logger.PrintLog("Module check update");
			// Both requests are queued in sequence on a pool thread so the UI thread is not
			// blocked. The drag indicator is not ended here; UpdateUI ends it.
			System.Threading.ThreadPool.QueueUserWorkItem(async=>
			                                              {
			                                              	SyncFactory.DownloadFolders(null, 0, 1, SyncRequestSourceType.Module, (int)ModulePriority.Download, typeof(FoldersReloader), new SyncRequestComparable(), 0);
			                                              	SyncFactory
			                                              	    .DownloadPrjDocSettings(null, 0, SyncRequestSourceType.Folders, (int)ModulePriority.DownloadProjectSettings, typeof(FoldersReloader), new SyncRequestComparable(), 0);
			                                              });
		}
		
		private void HandleLoadFoldersCompleted(object sender,ParameterEventArgs<ModuleItem[]> e)
		{
			// A null payload leaves the list and the indicators unchanged.
			if (e.Parameter1==null)
			{
				return;
			}

            var moduleItems = e.Parameter1.ToList();
			UpdateUI(moduleItems);
			SyncManager.Current.Logger.PrintLog($"Module UpdateUI done :{moduleItems.Count()} module item");
		}

		private void LoadFolders()
		{
			_myRepository.LoadFoldersAsync();
			// The loading indicator is shown only when a server update is flagged. UpdateUI stops
			// it once the items arrive.
			if (HasUpdateFromServer)
			{
				StartLoading();
			}
		}
		
		private void UpdateUI(IList<ModuleItem> moduleItems)
		{
			// The completion event may be raised off the UI thread. Posting keeps the swap of
			// ModuleItems, the adapter notification and the indicator shutdown together on the UI
			// thread.
			UIHandler.Post(()=>
			               {
			               		ModuleItems = moduleItems;
			               		adapter.NotifyDataSetChanged();
			               		EndDragRefreshing(ModuleItemList);
			               		StopLoading();
			               });
		}
		#endregion
	}
}
