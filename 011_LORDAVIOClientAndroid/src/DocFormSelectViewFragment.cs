/*
 * Shows a dialog list of user-field options, lets the user pick one or several, and hands the
 * choice back to the fragment set in SourceFragment. Callers must fill the public properties
 * (StrTitle, SourceFragment, IsCascading, the option lists) before showing, because OnCreate and
 * InitView read them. Tapping the list's header slides the title bar up, and when that animation
 * ends a full-screen popup opens whose search bar filters options into FilterOptionList, sharing
 * this fragment's adapter. In cascading mode, picking an option that has children opens a new
 * instance of this fragment for those children. Each new instance is registered with the source
 * fragment, so a single Done closes every level, and all levels share one selectedOptions list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Android
{
	public class DocFormSelectViewFragment : BaseFragment
	{
		private string _tagTitle ;
		private  UserFieldOption _selectedOption ;
		private int _maxLevel ;
		View commonTitleBar ;
		TextView doneText ;
		ListView userFieldListView;
		DocFormSelectViewAdapter adapter;

		View underLine;

		CXSearchBar _searchBar;

		PopupWindow _popupWindow;

		public string ForSearchString;

		global::Android.Views.Animations.TranslateAnimation _upAnimation;

		global::Android.Views.Animations.TranslateAnimation _downAnimation;

		/// <summary>
		/// Empty until OnCreate copies StrTitle into _tagTitle.
		/// </summary>
		public override string TagTitle {
			get {
				return _tagTitle;
			}
		}
		public UserFieldOption SelectedOption {
			get {
				return _selectedOption;
			}

			set {
				_selectedOption = value;
			}
		}

		public int MaxLevel {
			get {
				return _maxLevel;
			}

			set {
				_maxLevel = value;
			}
		}

		/// <summary>
		/// When true, OnResume shows the Done text and its underline, and InitView switches filter
		/// and search sources to leaf selection.
		/// </summary>
		public bool IsCascading { get; set; }

		public string StrTitle { get; set; }

		public BaseFragment SourceFragment { get; set; }

		public int SelectedOptionId { get; set; }

		/// <summary>
		/// Full option tree; an option is a leaf when no entry here has a ParentId equal to its Id.
		/// </summary>
		public IList<UserFieldOption> AllUserFieldOptionList { get; set; }

		/// <summary>
		/// Used only to find the first option one level below the picked one when a child level
		/// opens.
		/// </summary>
		public IList<UserFieldOption> OriginUserFieldOptionList { get; set; }

		/// <summary>
		/// The rows listed when no search is active, mapped to list positions offset by one for the
		/// search-bar header.
		/// </summary>
		public IList<UserFieldOption> UserFieldOptionList { get; set; }

		public string SelectedValue { get; set; }

		/// <summary>
		/// Only when true does OnDismiss restore the host activity's footer.
		/// </summary>
		public bool isTopLevel { get; set; }


		public bool IsMultiSelected { get; set; }

		/// <summary>
		/// Set by each non-empty search and cleared to null when the search popup closes.
		/// </summary>
		public IList<UserFieldOption> FilterOptionList { get; set; }

		/// <summary>
		/// Defaults to full selection, is set to leaf selection for cascading filter or search
		/// sources, and is copied to every child level.
		/// </summary>
		public CascadingMultipleMode cascMultiMode = CascadingMultipleMode.MultipleFullSelection;

		/// <summary>
		/// Passed by reference to child levels, so every level of a cascade adds to and removes
		/// from the same list.
		/// </summary>
		public List<UserFieldOption> selectedOptions = new List<UserFieldOption>();

		public DocFormSelectViewFragment()
		{
			// Created here so GoToNewUserFieldSelectView can add rows to a new instance before it
			// is shown.
			UserFieldOptionList = new List<UserFieldOption>();
		} 

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetStyle(StyleNormal, global::Android.Resource.Style.ThemeLightNoTitleBar);			
			Cancelable = true;
			// The title is fixed at creation, so StrTitle set after OnCreate has no effect; a null
			// StrTitle becomes an empty string.
			_tagTitle = !String.IsNullOrEmpty(StrTitle)?StrTitle:String.Empty;;
		}
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.DocFormSelectViewLayout, container, false);
			commonTitleBar = view.FindViewById(Resource.Id.CommonTitle);
			InitCommonTitle(commonTitleBar);
			InitView(view);
			SetDoneButtonEnable(true);
			return view;
		}

		protected override void InitCommonTitle(View view)
		{
			base.InitCommonTitle(view);
			CommonTitle.Text = _tagTitle;
		}
		/// <summary>
		/// Back closes only this level; earlier cascade levels stay open beneath it.
		/// </summary>
		protected override void HandleBackPress(object sender, EventArgs e)
		{
			Dismiss();
		}



		public override void OnDismiss(IDialogInterface dialog)
		{
			base.OnDismiss(dialog);
			if (isTopLevel)
			{
				if (Activity is DocumentDetailActivity) {
					((BaseActivity)Activity).ManageFooterView (false, true, false);
				}
				else if(Activity is MainActivity){
					((BaseActivity)Activity).ManageFooterView (true, true, true);
				}
			}
		}

		public override void OnResume()
		{
			base.OnResume();
			// Runs on every resume, so the Done button's visibility always follows the current
			// IsCascading value.
			if (IsCascading)
			{
				doneText.Visibility = ViewStates.Visible;
				underLine.Visibility = ViewStates.Visible;
			}
			else
			{
				underLine.Visibility = ViewStates.Gone;
				doneText.Visibility = ViewStates.Gone;
			}
		}
		void InitView(View view)
		{
			doneText = view.FindViewById<TextView>(Resource.Id.BarBtnDone);
			userFieldListView =  view.FindViewById<ListView>(Resource.Id.UserFieldListView);
			underLine = view.FindViewById(Resource.Id.UnderLine);

			doneText.Click += barBtnDone_Clicked;

			// Filter and publication-search sources always allow several picks. Without cascading,
			// a "Done" title button writes the list back; with cascading, the Done text of each
			// level does.
			if (SourceFragment is DocumentListFilterViewFragment || SourceFragment is PublicationSpaceSearchFragment)
			{
				IsMultiSelected = true;
				if (!IsCascading)
				{
					RightText.Text = "Done";
					RightText.Visibility = ViewStates.Visible;
					RightText.Click += HandleDoneClick;
				}
				else
				{
					cascMultiMode = CascadingMultipleMode.MultipleLeafSelection;
				}

				// Preselects the options matching SelectedValue, replacing any list already
				// assigned.
				if (!String.IsNullOrEmpty(SelectedValue))
				{
					var selectedUfOption = DocumentManager.GetSelectedUFOptions(UserFieldOptionList, SelectedValue);
					selectedOptions = selectedUfOption.ToList();
				}
			}


			adapter = new DocFormSelectViewAdapter(this);
			userFieldListView.Adapter = adapter;
			userFieldListView.ItemClick += HandleItemSelected;

			_searchBar = new CXSearchBar(Activity);

			// Adding the search bar as a header puts it at position 0, which shifts every option
			// row down by one position.
			userFieldListView.AddHeaderView(_searchBar);

			// Moves the title bar's parent up by 40 dp over 200 ms; FillAfter keeps it there until
			// the down animation reverses it.
			_upAnimation = new global::Android.Views.Animations.TranslateAnimation(0, 0, 0,
																	 -Utility.dip2px(Activity,40));
			_upAnimation.Duration = 200;
			_upAnimation.FillAfter = true;

			_downAnimation = new global::Android.Views.Animations.TranslateAnimation(0, 0, -Utility.dip2px(Activity, 40),
																			 0);
			_downAnimation.Duration = 200;
			_downAnimation.FillAfter = true;

			// The search popup is built only after the slide-up animation finishes, so it opens
			// where the title bar was.
			_upAnimation.AnimationEnd += HandleAnimationEnd;
		}
		/// <summary>
		/// Builds a new popup on each header tap and wires its search, cancel and dismiss handlers.
		/// </summary>
		void HandleAnimationEnd(object sender, global::Android.Views.Animations.Animation.AnimationEndEventArgs e)
		{
			var popView = LayoutInflater.From(Activity).Inflate(Resource.Layout.DocumentSearchPopupLayout, null);
			var searchResultListView = popView.FindViewById<ListView>(Resource.Id.SearchResultListView);
			var searchBadge = popView.FindViewById(Resource.Id.SearchBadge);
			var searchNoResultText = popView.FindViewById<TextView>(Resource.Id.SearchNoResultText);

			var searchBar = popView.FindViewById<CXSearchBar>(Resource.Id.PopSearchBar);
			searchBar.EnableSearch(true);

			searchResultListView.ItemClick += HandleItemSelected;
			searchResultListView.Divider = null;
			// Shares the main list's adapter, so notifying it refreshes both lists.
			searchResultListView.Adapter = adapter;
			_popupWindow = new PopupWindow(popView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, true);

			searchBadge.Click += (s, ev) => _popupWindow.Dismiss();
			searchBar.OnCancleHandler += (s, ev) => _popupWindow.Dismiss();

			searchBar.OnSearchHandler += (s, ev) =>
			{
				// Both the query and DisplayText are upper-cased, so matching is case-insensitive:
				// "ab" matches "Cab".
				ForSearchString = ev.ToUpper();

				Activity.RunOnUiThread(() =>
				{
					// An empty query shows the badge and hides the results but leaves
					// FilterOptionList at its last value.
					if (String.IsNullOrEmpty(ev))
					{
						searchBadge.Visibility = ViewStates.Visible;
						searchNoResultText.Visibility = ViewStates.Gone;
						searchResultListView.Visibility = ViewStates.Gone;
					}
					else
					{
						searchBadge.Visibility = ViewStates.Gone;
						searchNoResultText.Visibility = ViewStates.Gone;
						searchResultListView.Visibility = ViewStates.Visible;
						FilterOptionList = UserFieldOptionList.Where(x => x.DisplayText.ToUpper().Contains(ForSearchString)).ToList();
					}
					adapter.NotifyDataSetChanged();
				});
			};

			// Closing the popup slides the title bar back down and clears the search state, so
			// item clicks return to header-offset positions.
			_popupWindow.DismissEvent += (s, o) =>
			{
				((ViewGroup)commonTitleBar.Parent).StartAnimation(_downAnimation);
				ForSearchString = string.Empty;
				searchResultListView.Adapter = null;
				searchResultListView = null;
				_popupWindow = null;
				FilterOptionList = null;
				adapter.NotifyDataSetChanged();
				((BaseActivity)Activity).ManageFooterView(true, true,false);
			};

			_popupWindow.Touchable = true;
			_popupWindow.SetBackgroundDrawable(null);
			// Anchored 40 dp above the title bar, the same distance the up animation moves it.
			_popupWindow.ShowAsDropDown(commonTitleBar, 0, -Utility.dip2px(Activity, 40));
			searchBar.ShowInputMethond();
		}

		/// <summary>
		/// Hands the shared selection list itself, not a copy, to a filter or publication source,
		/// then closes.
		/// </summary>
		void HandleDoneClick(object sender, EventArgs e)
		{
			if (SourceFragment is DocumentListFilterViewFragment)
			{
				var dlDetailFragment = SourceFragment as DocumentListFilterViewFragment;
				dlDetailFragment.MyUserFieldSelect = selectedOptions;
			}

			if (SourceFragment is PublicationSpaceSearchFragment)
			{
				var pubDetailFragment = SourceFragment as PublicationSpaceSearchFragment;
				pubDetailFragment.MyUserFieldSelect = selectedOptions;
			}

			Dismiss();
		}

		void HandleItemSelected(object sender, AdapterView.ItemClickEventArgs e)
		{
			// A non-empty ForSearchString means the click came from the popup list, which has no
			// header, so its positions index FilterOptionList directly.
			var isSearch = !String.IsNullOrEmpty(ForSearchString);
			// Position 0 outside search is the search-bar header; tapping it starts the slide-up
			// that opens the popup.
			if (e.Position == 0 && !isSearch)
			{
				((ViewGroup)commonTitleBar.Parent).StartAnimation(_upAnimation);
				return;
			}
			var itemView = e.View as CheckBoxListViewItem;
			// Rows with interaction disabled ignore clicks.
			if (!itemView.UserInteractionEnabled)
			{
				return;
			}
			var data = isSearch ? FilterOptionList[e.Position] : UserFieldOptionList[e.Position - 1];
			if (IsCascading)
			{
				SelectedOption = data;
				// A leaf toggles its checkbox in place; an option with children opens the next
				// cascade level instead.
				if (!AllUserFieldOptionList.Any(x => x.ParentId == data.Id))
				{
					if (itemView.UserInteractionEnabled && itemView.IsSelectedCheckBox)
					{
						itemView.IsSelectedCheckBox = false;
						// Entries are matched by Code rather than by reference, so an equal option
						// from another list is still removed.
						selectedOptions.Remove(selectedOptions.FirstOrDefault(x => x.Code == data.Code));
					}
					else if(itemView.UserInteractionEnabled)
					{
						var firstVisiblePos = e.Parent.FirstVisiblePosition;
						var lastVisiblePos = e.Parent.LastVisiblePosition;

						// For a single pick, only visible rows exist as child views and can be
						// unchecked here; the whole list is then cleared.
						if (!IsMultiSelected)
						{
							for (int i = firstVisiblePos; i <= lastVisiblePos; i++)
							{
								var item = e.Parent.GetChildAt(i - firstVisiblePos) as CheckBoxListViewItem;
								if (item != null)
								{
									if (item.UserInteractionEnabled)
									{
										item.IsSelectedCheckBox = false;
									}
								}
							}
						    selectedOptions.Clear();
						}

                        selectedOptions.Add(data);
                        itemView.IsSelectedCheckBox = true;
					}
					adapter.RebuildPathsSet();
					
                    // A pick made from search results closes the popup, which also resets the
                    // search state.
                    if (_popupWindow != null && isSearch)
					{
						_popupWindow.Dismiss();
					}
					return;
				}
				else
				{
					if (_popupWindow != null && isSearch)
					{
						_popupWindow.Dismiss();
					}
					GoToNewUserFieldSelectView();
					return;
				}
			}
			// Without cascading, filter and publication sources toggle each option by Code and
			// show or hide a check mark.
			if (SourceFragment is DocumentListFilterViewFragment || SourceFragment is PublicationSpaceSearchFragment)
			{

				if (selectedOptions.Select(x => x.Code).Contains(data.Code))
				{
					selectedOptions.Remove(selectedOptions.FirstOrDefault(x => x.Code == data.Code));
					itemView.Accessory = ListViewItemAccessory.None;
				}
				else
				{
					selectedOptions.Add(data);
					itemView.Accessory = ListViewItemAccessory.CheckMark;
				}
				if (_popupWindow != null && isSearch)
				{
					_popupWindow.Dismiss();
				}
			}
			else
			{
				// Single selection replaces the list, clears the marks on visible rows, writes the
				// result back and closes.
				selectedOptions.Clear();
				selectedOptions.Add(data);
				var firstVisiblePos = e.Parent.FirstVisiblePosition;
				var lastVisiblePos = e.Parent.LastVisiblePosition;
				for (int i = firstVisiblePos; i <= lastVisiblePos; i++)
				{
					var item = e.Parent.GetChildAt(i - firstVisiblePos) as CheckBoxListViewItem;
					if (item != null)
					{
						item.IsAccessory = false;
					}
				}
				itemView.Accessory = ListViewItemAccessory.CheckMark;

				if (SourceFragment is DocFormTabFragment)
				{
					var sourceFragment = SourceFragment as DocFormTabFragment;
					// The same list instance is assigned to both properties.
					sourceFragment.MyUserFieldSelect = selectedOptions;
					sourceFragment.MyUserFieldMultipleSelect = selectedOptions;
				}

				var docControlFragment = SourceFragment as DocControlListFragment;
				if (docControlFragment != null)
				{
					docControlFragment.MyUserFieldSelect = selectedOptions;
				}


				Dismiss();
			}
		}

		/// <summary>
		/// Builds the next level's rows: the Level -1 rows of this level, then a copy of the picked
		/// option with Level set to -1, then that option's children. Example: picking A (Id 5)
		/// gives [A(-1), children with ParentId 5]; then picking its child B gives [A(-1), B(-1),
		/// children of B]. The copy leaves the original's Level unchanged.
		/// </summary>
		void GoToNewUserFieldSelectView()
		{
			DocFormSelectViewFragment fragment = new DocFormSelectViewFragment();
			fragment.IsMultiSelected = IsMultiSelected;
			fragment.cascMultiMode = cascMultiMode;
			foreach (var data in this.UserFieldOptionList)
			{
				if (data.Level == -1)
				{
					fragment.UserFieldOptionList.Add(data);
				}
			}

			fragment.UserFieldOptionList.Add(new UserFieldOption
			{ 
				Id = SelectedOption.Id,
				SelectableUserFieldId = SelectedOption.SelectableUserFieldId,
				Code = SelectedOption.Code,
				Description = SelectedOption.Description,
				Level = -1,
				ParentId = SelectedOption.ParentId,
				FullDescription = SelectedOption.FullDescription,
				Path = SelectedOption.Path,
				DisplayText = SelectedOption.DisplayText
			});
			var justAddList = AllUserFieldOptionList.Where(x => x.ParentId == SelectedOption.Id).ToList();

			foreach (var data in justAddList)
			{
				fragment.UserFieldOptionList.Add(data);
			}
			fragment.selectedOptions = selectedOptions;

			fragment.OriginUserFieldOptionList = OriginUserFieldOptionList;
			fragment.AllUserFieldOptionList = AllUserFieldOptionList;
			// Id of the first option in OriginUserFieldOptionList one level below the picked
			// option, or 0 when there is none.
			fragment.SelectedOptionId = OriginUserFieldOptionList.FirstOrDefault(x => x.Level == (SelectedOption.Level + 1)) != null ? OriginUserFieldOptionList.FirstOrDefault(x => x.Level == (SelectedOption.Level+1)).Id : 0;

			fragment.IsCascading = true;
			fragment.StrTitle = this.StrTitle;

			fragment.SourceFragment = this.SourceFragment;
			fragment.SelectedOption = this.SelectedOption;

			// Registration lets CheckItemDone dismiss every open level at once.
			if (SourceFragment is DocFormTabFragment)
			{
				var fragTabFragment = SourceFragment as DocFormTabFragment;
				fragTabFragment.DocFormSelectViewList.Add(fragment);
			}
			else if (SourceFragment is DocumentListFilterViewFragment)
			{
				var fragTabFragment = SourceFragment as DocumentListFilterViewFragment;
				fragTabFragment.DocFormSelectViewList.Add(fragment);
			}
			else if (SourceFragment is PublicationSpaceSearchFragment)
			{
				var fragTabFragment = SourceFragment as PublicationSpaceSearchFragment;
				fragTabFragment.DocFormSelectViewList.Add(fragment);
			}
			else if (SourceFragment is DocControlListFragment)
			{
				var fragTabFragment = SourceFragment as DocControlListFragment;
				fragTabFragment.DocFormSelectViewList.Add(fragment);
			}
			// Opened over this instance, which stays open beneath it.
			fragment.Show(FragmentManager, "SelectFieldView");
		}

		void barBtnDone_Clicked(object sender, EventArgs e)
		{
		    CheckItemDone();
        }

	    /// <summary>
	    /// Gives the source a copy of the selection in MyUserFieldCascading and dismisses every
	    /// registered level. A source of none of these types gets nothing, and no dialog is closed.
	    /// </summary>
	    public void CheckItemDone()
	    {
            if (SourceFragment is DocFormTabFragment)
            {
                var fragment = SourceFragment as DocFormTabFragment;
                if (selectedOptions != null)
                {
                    fragment.MyUserFieldCascading = selectedOptions.ToList();
                }
                foreach (var frag in fragment.DocFormSelectViewList)
                {
                    frag.Dismiss();
                }
            }

            if (SourceFragment is DocumentListFilterViewFragment)
            {
                var fragment = SourceFragment as DocumentListFilterViewFragment;
                if (selectedOptions != null)
                {
                    fragment.MyUserFieldCascading = selectedOptions.ToList();
                }
                foreach (var frag in fragment.DocFormSelectViewList)
                {
                    frag.Dismiss();
                }
            }

            if (SourceFragment is PublicationSpaceSearchFragment)
            {
                var fragment = SourceFragment as PublicationSpaceSearchFragment;
                if (selectedOptions != null)
                {
                    fragment.MyUserFieldCascading = selectedOptions.ToList();
                }
                foreach (var frag in fragment.DocFormSelectViewList)
                {
                    frag.Dismiss();
                }
            }

            if (SourceFragment is DocControlListFragment)
            {
                var fragment = SourceFragment as DocControlListFragment;
                if (selectedOptions != null)
                {
                    fragment.MyUserFieldCascading = selectedOptions.ToList();
                }
                foreach (var frag in fragment.DocFormSelectViewList)
                {
                    frag.Dismiss();
                }
            }
        }

		/// <summary>
		/// Disabling greys the Done text, and enabling turns it white.
		/// </summary>
		public void SetDoneButtonEnable(bool isEnable)
		{
			doneText.Enabled = isEnable;
			if (isEnable)
			{
				doneText.SetTextColor(Resources.GetColor(Resource.Color.white));
			}
			else {
				doneText.SetTextColor(Resources.GetColor(Resource.Color.gray50));
			}
		}
	}
}
