/*
 * Shows the hotlist as grouped documents in a sliding list, offers a search popup, and keeps the
 * groups current as documents are approved, rejected, saved or uploaded. The groups live in
 * _doucmentsGoups. The DoucmentsGoups getter hands the adapter either that list or a filtered copy
 * built from ForSearchString while IsSearch is set. Tapping the search row slides the title bar
 * up, and when that animation ends a popup list sharing the same adapter opens. Changes to the
 * groups go through UpdateHotlist, which runs on the UI thread and refreshes the adapter and the
 * parent fragment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

using AndroidX.Fragment.App;

using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.UIManagers;

namespace LORDAVIO.Client.Android
{
	public class HotlistListViewFragment : BaseFragment
	{
		public override string TagTitle
		{
			get { return "Hotlist"; }
		}

		/// <summary>
		/// Lower-cased search text; when it is null or empty, DoucmentsGoups returns the unfiltered
		/// groups.
		/// </summary>
		internal string ForSearchString;

		/// <summary>
		/// Full, unfiltered groups: the list UpdateHotlist edits and the one carried across
		/// recreation.
		/// </summary>
		public IList<ModuleGroup<CxDocument>> 
				_doucmentsGoups;

		/// <summary>
		/// While searching, each read rebuilds searchDoucmentsGoups from scratch, so every adapter
		/// call filters again. Matching ignores case because Title and Reference are lower-cased
		/// and ForSearchString is stored lower-cased. Groups without a match are still added,
		/// empty, so their headers keep their place. For example, "abc" against a group holding
		/// "ABC plan" and "Site report" yields that group with only "ABC plan".
		/// </summary>
		public IList<ModuleGroup<CxDocument>> DoucmentsGoups
		{
			get 
			{
				if (String.IsNullOrEmpty(ForSearchString))
				{
					return _doucmentsGoups;
				}
				var hotList = _doucmentsGoups;

				#region Searching filters
				if (IsSearch)
				{
					searchDoucmentsGoups.Clear();

					foreach (var moduleGroup in _doucmentsGoups)
					{
						var module = new ModuleGroup<CxDocument>
						{
							Name = moduleGroup.Name,
							ID = moduleGroup.ID,
						};

						var documents = moduleGroup.Items
							.Where(x => x.Title.ToLower().Contains(ForSearchString) ||
							            x.Reference.ToLower().Contains(ForSearchString))
							.ToList();

						module.Items = documents;
						searchDoucmentsGoups.Add(module);
					}

					hotList = searchDoucmentsGoups;
				}

				#endregion

				return hotList;
			}
			set
			{
				_doucmentsGoups = value;
			}
		}

		public CxDocument SelectedDocument { get; set; }

		bool _mydocumentissave;

		/// <summary>
		/// Raises the change notification only when set to true, which makes HandlePropertyChanged
		/// refresh SelectedDocument in the list; setting false notifies no one.
		/// </summary>
		public bool MyDocumentIsSave
		{
			get { return _mydocumentissave; }
			set
			{
				_mydocumentissave = value;
				if (_mydocumentissave)
					OnPropertyChanged("MyDocumentIsSave");
			}
		}

		HotlistListViewAdapter hotlistViewAdapter;
		SlideListView hotListView;

		RelativeLayout backLayout;

		TextView userText;
		TextView projectText;
		TextView listviewHeader;

		public bool
				IsForApproval;

		public HotlistAndNotificationsFragment
				hotlistAndNotificationFragment;

		PopupWindow popupWindow;

		TranslateAnimation upAnimation;
		TranslateAnimation downAnimation;
		View headTitleBar;
		public bool IsSearch;

		/// <summary>
		/// Reused buffer for search results, cleared on each filtered read of DoucmentsGoups.
		/// </summary>
		IList<ModuleGroup<CxDocument>> searchDoucmentsGoups = new List<ModuleGroup<CxDocument>>();

		DocumentManager docManager = new DocumentManager();

		const string KEY_PRJ = "prj_name";
		const string KEY_USER = "prj_usr_name";
		const string KEY_DOC_GROUP = "doc_groups";
		const string KEY_FRAGMENT = "hotlist_notification";

		#region LifeCyle

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			PropertyChanged += HandlePropertyChanged;

			InitData(savedInstanceState);

			// The event is reached through the type, so it is static and keeps this fragment
			// reachable until OnDestroy removes the handler.
			DocumentUploadSyncHelper.UploadDocumentHandler += HandleUploadDocument;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.HotlistFragment, container, false);
		}

		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);

			InitView(savedInstanceState);
		}

		public override void OnResume()
		{
			base.OnResume();

			// If the search popup survived a pause, the footer is returned to its search state;
			// the popup's dismiss handler makes the same call with the last argument false.
			if (popupWindow != null && popupWindow.IsShowing)
			{
				((BaseActivity)Activity).ManageFooterView(true, false, true);
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();

			if (popupWindow != null)
				popupWindow.Dismiss();

			DocumentUploadSyncHelper.UploadDocumentHandler -= HandleUploadDocument;
		}

		/// <summary>
		/// Each key is treated as a document id and the values are not read. After a one-second
		/// wait on a pool thread, every document that loads is passed to UpdateHotlist as a
		/// replacement (isUpdate true).
		/// </summary>
		void HandleUploadDocument(object sender, ParameterEventArgs<Dictionary<long, long>> e)
		{
			Dictionary<long, long> dic = e.Parameter1;

			System.Threading.ThreadPool.QueueUserWorkItem(delegate
			{

				System.Threading.Thread.Sleep(1000);

				foreach (KeyValuePair<long, long> pair in dic)
				{
					var newDoc = Ioc.Resolve<IDocumentService>().GetDocument(pair.Key, true);

					if (newDoc != null)
					{
						UIHandler.Post(() =>
								   UpdateHotlist(newDoc, true));
					}
				}
			});
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

			outState.PutString(KEY_PRJ, projectText.Text);
			outState.PutString(KEY_USER, userText.Text);

			// The groups and the parent fragment are objects rather than bundle values, so they go
			// into the application's transient storage and InitData reads them back.
			MyApplication.Current.PutTransVariable(KEY_DOC_GROUP, _doucmentsGoups);
			MyApplication.Current.PutTransVariable(KEY_FRAGMENT, hotlistAndNotificationFragment);
		}

		/// <summary>
		/// Restores only after recreation and only fields that are still null, so values assigned
		/// before OnCreate are kept.
		/// </summary>
		void InitData(Bundle outState)
		{
			if (outState != null)
			{
				if (_doucmentsGoups == null)
				{
					_doucmentsGoups = MyApplication.Current.GetTransVariable<IList<ModuleGroup<CxDocument>>>(KEY_DOC_GROUP);
				}

				if (hotlistAndNotificationFragment == null)
				{
					hotlistAndNotificationFragment = MyApplication.Current.GetTransVariable<HotlistAndNotificationsFragment>(KEY_FRAGMENT);
				}
			}
		}

		#endregion

		void InitView(Bundle bundle)
		{
			backLayout = View.FindViewById<RelativeLayout>(Resource.Id.back_btn_container);
			userText = View.FindViewById<TextView>(Resource.Id.user_text);
			projectText = View.FindViewById<TextView>(Resource.Id.project_text);
			hotListView = View.FindViewById<SlideListView>(Resource.Id.hotListView);
			headTitleBar = View.FindViewById(Resource.Id.head_title_bar);

			hotListView.EnableSlideMenu = IsForApproval;
			hotListView.SetPullRefreshEnable(false);
			listviewHeader = View.FindViewById<TextView>(Resource.Id.listviewHeader);

			hotListView.Scroll += HandleListViewScroll;

			hotListView.AddHeaderView(new CXSearchBar(Activity));

			hotlistViewAdapter = new HotlistListViewAdapter(this);
			hotListView.Adapter = hotlistViewAdapter;
			hotListView.ItemClick += HandleItemSelect;

			backLayout.Click += (s, e) =>
			{
				FragmentManager.PopBackStack();
			};

			// After recreation the header texts come from the bundle; on first display they come
			// from CurrentProjectTitle and the current user's display name.
			if (bundle != null)
			{
				userText.Text = bundle.GetString(KEY_USER);
				projectText.Text = bundle.GetString(KEY_PRJ);
			}
			else
			{
				userText.Text = CurrentProjectTitle;
				projectText.Text = CurrentUser.GlobalUser.DisplayName;
			}													

			// Moves the title bar's parent up 40 dp in 200 ms, and FillAfter leaves it there; only
			// this animation's end opens the search popup.
			upAnimation = new TranslateAnimation(0, 0, 0, -Utility.dip2px(Activity, 40));
			upAnimation.Duration = 200;
			upAnimation.FillAfter = true;

			downAnimation = new TranslateAnimation(0, 0, -Utility.dip2px(Activity, 40), 0);
			downAnimation.Duration = 200;
			downAnimation.FillAfter = true;

			upAnimation.AnimationEnd += HandleAnimationEnd;
		}

		/// <summary>
		/// The main list puts header rows before the adapter's rows: position 1 starts a search and
		/// adapter rows begin at 2, so 2 is subtracted (position 5 is adapter position 3). Clicks
		/// from the popup list arrive while IsSearch is true and use the position unchanged.
		/// </summary>
		void HandleItemSelect(object sender, AdapterView.ItemClickEventArgs e)
		{
			if (!IsSearch)
			{
				if (e.Position == 1)
				{
					IsSearch = true;

					((ViewGroup)headTitleBar.Parent).StartAnimation(upAnimation);
				}
				else if (e.Position >= 2)
				{

					var section = hotlistViewAdapter.GetSectionForPosition(e.Position - 2);
					var item = hotlistViewAdapter.GetItemForPosition(e.Position - 2);

					SelectedDocument = DoucmentsGoups[section].Items[item];
					GotoDocumentDetail(SelectedDocument);
				}
			}
			else
			{
				var section = hotlistViewAdapter.GetSectionForPosition(e.Position);
				var item = hotlistViewAdapter.GetItemForPosition(e.Position);

				SelectedDocument = DoucmentsGoups[section].Items[item];
				GotoDocumentDetail(SelectedDocument);

			}
		}

		/// <summary>
		/// Shows a floating section title for the top visible row, using the same offset of 2;
		/// above the first adapter row it is hidden.
		/// </summary>
		void HandleListViewScroll(object sender, AbsListView.ScrollEventArgs e)
		{
			if (e.FirstVisibleItem >= 2)
			{
				var section = hotlistViewAdapter.GetSectionForPosition(e.FirstVisibleItem - 2);
				listviewHeader.Text = DoucmentsGoups[section].Name;
				listviewHeader.Visibility = ViewStates.Visible;
			}
			else
			{
				listviewHeader.Visibility = ViewStates.Gone;
			}
		}

		void HandleAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
		{
			var conteiner = LayoutInflater.From(Activity).Inflate(Resource.Layout.HotlistSearchView, null);
			var searchResultListView = (ListView)conteiner.FindViewById(Resource.Id.hotListView);
			var searchBadge = conteiner.FindViewById(Resource.Id.search_badge);
			var searchNoResultText = (TextView)conteiner.FindViewById(Resource.Id.search_no_result_text);
			var searchBar = (CXSearchBar)conteiner.FindViewById(Resource.Id.searchBar);

			searchBar.EnableSearch(true);
			searchResultListView.ItemClick += HandleItemSelect;
			searchResultListView.Divider = null;
			searchResultListView.Adapter = hotlistViewAdapter;

			// -1 for width and height is MATCH_PARENT, and true makes the popup focusable so the
			// search bar can take keyboard input.
			popupWindow = new PopupWindow(conteiner, -1, -1, true);

			searchBadge.Click += (s, ev) =>
			{
				popupWindow.Dismiss();
			};

			searchBar.OnCancleHandler += (s, ev) =>
			{
				popupWindow.Dismiss();
			};

			// Empty text shows the badge, missing or empty groups show the no-result text, and
			// otherwise the results list is shown; the refresh then re-filters through
			// DoucmentsGoups.
			searchBar.OnSearchHandler += (s, ev) =>
			{
				ForSearchString = ev.ToLower();

				if (string.IsNullOrEmpty(ev))
				{
					searchBadge.Visibility = ViewStates.Visible;
					searchNoResultText.Visibility = ViewStates.Gone;
					searchResultListView.Visibility = ViewStates.Gone;
				}
				else if (DoucmentsGoups == null || DoucmentsGoups.Count == 0)
				{
					searchBadge.Visibility = ViewStates.Gone;
					searchNoResultText.Visibility = ViewStates.Visible;
					searchResultListView.Visibility = ViewStates.Gone;
				}
				else
				{
					searchBadge.Visibility = ViewStates.Gone;
					searchNoResultText.Visibility = ViewStates.Gone;
					searchResultListView.Visibility = ViewStates.Visible;
				}

				hotlistViewAdapter.NotifyDataSetChanged();
			};

			// Undoes the search: the string and IsSearch are cleared before the refresh, so the
			// main list returns to the full groups.
			popupWindow.DismissEvent += (s, o) =>
			{
				((ViewGroup)headTitleBar.Parent).StartAnimation(downAnimation);
				ForSearchString = string.Empty;

				searchResultListView.Adapter = null;
				searchResultListView = null;
				popupWindow = null;

				IsSearch = false;
				hotlistViewAdapter.NotifyDataSetChanged();
				((BaseActivity)Activity).ManageFooterView(true, false, false);
			};

			popupWindow.Touchable = true;
			popupWindow.SetBackgroundDrawable(null);

			// Anchored under the title bar and lifted 40 dp, the distance the bar was just moved
			// up.
			popupWindow.ShowAsDropDown(headTitleBar, 0,
					-Utility.dip2px(Activity, 40));

			searchBar.ShowInputMethond();
		}

		void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "MyDocumentIsSave")
			{
				UpdateHotlist(SelectedDocument);
			}
		}

		/// <summary>
		/// Runs on the UI thread. A document still awaiting the current user's approval stays
		/// in the list. Otherwise the matching entry, found by its id or its original id, is
		/// replaced (isUpdate), swapped for its original (conflict resolution), or removed. Nothing
		/// changes unless the parent fragment is attached.
		/// </summary>
		public void UpdateHotlist(CxDocument cxdoc, bool isUpdate = false, bool isResloveConflict = false)
		{
			// Callers include background tasks; the body is posted so the groups and the adapter
			// are changed on the UI thread.
			UIHandler.Post(() =>
			{
				var doc = cxdoc;

				var isOnApproval = false;
				// Only the first addressee returned by GetForApproval is checked.
				var addressee = doc.GetForApproval().FirstOrDefault();
				if (addressee != null)
				{
					bool isOnCurrentProject = addressee.PrjUserCode == CurrentUser.PrjUserCode;
					bool isForApproval = doc.PrjDocSettingDocStatus.DocumentStatus.IsForApproval;
					if (isOnCurrentProject && isForApproval)
					{
						isOnApproval = true;
					}
				}

				if (!isOnApproval)
				{
					foreach (var moduleGroup in _doucmentsGoups)
					{
						foreach (var document in moduleGroup.Items)
						{
							// Matches the listed entry by the document's own id or, when
							// OriginalDocumentId is positive, by that original id.
							if (document.Id == doc.Id
									|| (doc.OriginalDocumentId > 0 && document.Id == doc.OriginalDocumentId))
							{
								if (hotlistAndNotificationFragment != null
										&& !hotlistAndNotificationFragment.IsDetached)
								{
									if (isUpdate)
									{
										moduleGroup.Items[moduleGroup.Items.IndexOf(document)] = doc;
									}
									else if (isResloveConflict && moduleGroup.ID > -2)
									{
										var originalDoc = Ioc.Resolve<IDocumentService>().GetDocument(doc.OriginalDocumentId, true);
										if (originalDoc != null)
										{
											moduleGroup.Items[moduleGroup.Items.IndexOf(document)] = originalDoc;
										}
									}
									else
									{
										moduleGroup.Items.Remove(document);
									}

									UpdateHotlistUI();
									hotlistAndNotificationFragment.LoadHotlistDoucment();
								}

								// Returning after the first match ends the scan, so the foreach
								// never resumes over an Items list it has just changed; this also
								// happens when the parent is detached and nothing changed.
								return;
							}
						}
					}
				}
			});
		}

		public void EnqueueApprovalDocumentStatus(CxDocument doc, ApprovalStatus status)
		{
			// Runs the save off the UI thread. UpdateHotlist then drops the row (isUpdate false)
			// unless the document still awaits the current user's approval.
			System.Threading.Tasks.Task.Run(() =>{
				// Saved on the device; offline, the first sync run once the network returns uploads it.
				docManager.SaveApprovalDoucment(doc, status);

				UpdateHotlist(doc);
			});
		}

		void GotoDocumentDetail(CxDocument document)
		{
			DocumentDetailActivity.StartActivity(this, document.Id,
					document.PrjDocSettingId, this);
		}

		public void UpdateHotlistUI()
		{
			// Posted so it can be called from any thread; on refresh the adapter rereads
			// DoucmentsGoups.
			UIHandler.Post(() =>
					hotlistViewAdapter.NotifyDataSetChanged());
		}
	}
}
