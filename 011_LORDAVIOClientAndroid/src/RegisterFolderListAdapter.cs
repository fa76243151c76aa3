/*
 * Defines row view holders and a full-screen dialog fragment for picking one or more form types to
 * filter a document list. OnCreate loads the options from the form-type filter, sorted by display
 * text, and allocates one selection flag per option. OnActivityCreated then wires the title bar,
 * the Done button and the list, whose adapter reads OptionList and selectedItem by row position.
 * Row clicks flip a flag and its tick icon. Done copies the chosen options and the flag array back
 * to SourceViewController and closes the dialog.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.Core.Content;
using Android.Content.Res;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector;
using LORDAVIO.IOS.Common;
using Java.Lang;
using LORDAVIO.Client.Android;
using Android.Provider;
using Android.Net;
using Android.Util;
using Java.Util;
#endregion

namespace LORDAVIO.Client.Android
{
	#region holder items for efficiency
	/// <summary>
	/// Base holder that derives from Java.Lang.Object so an instance can be attached to an Android
	/// view as its tag.
	/// </summary>
	class RegisterFolderListHolder : Java.Lang.Object
	{

		public IndexTag Index { get; set; }
	}

	class RegisterFolderListItemHolder : RegisterFolderListHolder
	{
		public TextView RegisterFolderListItem_title { get; set; }
		public TextView RegisterFolderListItem_desc { get; set; }
		public TextView RegisterFolderListItem_count { get; set; }
		public View UnderLine { get; set; }
		public ProgressBar RegisterFolderListItem_load { get; set; }
		public ImageView DownloadedIcon { get; set; }
		public ImageView SelectedIcon { get; set; }
		public ImageView DownloadIcon { get; set; }
	}

	class RegisterFolderListFileItemHolder : RegisterFolderListHolder
	{
		public TextView RegisterFolderListFileItem_title { get; set; }
		public TextView RegisterFolderListFileItem_desc { get; set; }
		public TextView RegisterFolderListFileItem_rev { get; set; }
		public TextView RegisterFolderListFileItem_date { get; set; }
		public View UnderLine { get; set; }
		public ImageView RegisterFolderListFileItem_offline { get; set; }
		public ImageView RegisterFolderListFileItem_icon { get; set; }

		public ImageView DownloadedIcon { get; set; }
		public ImageView DownloadIcon { get; set; }

		public TextView RegisterFolderListFileItem_path { get; set; }

	}

	/// <summary>
	/// Dialog fragment whose OptionList and selectedItem are parallel by index, so both must keep
	/// the same length and order.
	/// </summary>
	public class PrjDocSettingFilterViewFragment:BaseFragment
	{

		IList<UserFieldOption> _optionList;
		ListView documentListFilterStatusList;
		PrjDocSettingFilterAdapter mAdapter;


		/// <summary>
		/// Left unchanged by OnCreate if it is already set, so a caller that restores it must match
		/// the option count.
		/// </summary>
		public bool[] selectedItem;
		ImageView iv;
		public override string TagTitle { get { return string.Empty; } }

		public IList<UserFieldOption> OptionList
		{
			get { return _optionList; }
			set { _optionList = value; }
		}

		public DocumentListFilterViewFragment SourceViewController { get; set; }

		public override void OnCreate(global::Android.OS.Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetStyle(AndroidX.Fragment.App.DialogFragment.StyleNormal, global::Android.Resource.Style.ThemeLightNoTitleBar);
			Cancelable = true;

			// Every filter is scanned without stopping, so if more than one form-type filter
			// exists, the last one supplies the options.
			foreach (var filter in FilterHelper.Current.Filters)
			{
				if (filter.FilterType == FilterType.FormType)
				{
					OptionList = filter.DocumentField.FieldOptions
						.OrderBy(x => x.DisplayText).ToArray();
				}
			}

			if (selectedItem == null)
			{
				// All entries start false, meaning nothing is selected.
				selectedItem = new bool[OptionList.Count];
			}
		}
		protected override void InitCommonTitle(View view)
		{
			base.InitCommonTitle(view);

			CommonTitle.Text = "Form Type";
			RightText.Text = "Done";
			RightText.Visibility = ViewStates.Visible;
			RightText.Click += HandleDonePress;

			documentListFilterStatusList = view.FindViewById<ListView>(Resource.Id.documentListFilterStatusList);

			// The adapter keeps this fragment, so it reads the live option list and flags on every
			// redraw.
			mAdapter = new PrjDocSettingFilterAdapter(this);

			this.documentListFilterStatusList.ItemClick += HandleItemSelected;
			documentListFilterStatusList.Adapter = mAdapter;
		}

		/// <summary>
		/// Collects the options whose flag is true, keeping the sorted option order.
		/// </summary>
		void HandleDonePress(object sender, EventArgs e)
		{
			List<UserFieldOption> arr = new List<UserFieldOption>();
			for (int i = 0; i < selectedItem.Length; i++)
			{
				if (selectedItem[i])
				{
					arr.Add(OptionList[i]);
				}
			}

			SourceViewController.MyFormType = arr;
			SourceViewController.selecFormType = true;

			// The same array object is handed over, not a copy, so the source view and this
			// fragment share one set of flags.
			SourceViewController.selectedItem = selectedItem;

			// With no option ticked, the source's search box is disabled and greyed out. Nothing
			// in this method re-enables it when a selection exists.
			if (!selectedItem.Any(x => x == true))
			{
				SourceViewController.searchText.Enabled = false;
				SourceViewController.searchText.SetTextColor(Resources.GetColor(Resource.Color.disabled, null));
			}

			Dismiss();
		}

		protected override void HandleBackPress(object sender, EventArgs e)
		{

			Dismiss();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
		   Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.PrjDocStatusFilter, container, false);
		}

		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
			// Title and list wiring wait until the activity exists, after the view is inflated.
			InitCommonTitle(View);

		}

		private void HandleItemSelected(object sender, AdapterView.ItemClickEventArgs e)
		{
			var selectedObject = OptionList[e.Position];
			iv = e.View.FindViewById<ImageView>(Resource.Id.formTypeTick);

			// The icon follows the flag's old value. For example, a flag that was false shows the
			// filled check, then the flag becomes true.
			if (!selectedItem[e.Position])
			{
				iv.SetImageResource(Resource.Drawable.ic_check_circle_filled);
			}
			else
			{
				iv.SetImageResource(Resource.Drawable.circle);
			}

			selectedItem[e.Position] = !selectedItem[e.Position];
		}

	}

	/// <summary>
	/// Adapter that draws one row per form-type option.
	/// </summary>
	public class PrjDocSettingFilterAdapter : BaseAdapter
	{
		PrjDocSettingFilterViewFragment fragment;

		public PrjDocSettingFilterAdapter(PrjDocSettingFilterViewFragment fragment)
		{
			this.fragment = fragment;
		}
		public override Java.Lang.Object GetItem(int position)
		{
			// Returns the position, not the option, so callers must index OptionList themselves.
			return position;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// A recycled view is reused only if it is a SelectFormTypeItem. Any other view is
			// replaced with a new one.
			if (!(convertView is SelectFormTypeItem))
			{
				convertView = new SelectFormTypeItem(fragment.Activity);
			}

			var item = (convertView as SelectFormTypeItem);
			var fieldOption = fragment.OptionList[position];
			item.formTypeText.Text = fieldOption.DisplayText; 

			// Each redraw resets the tick from the flag, so a recycled row never keeps a previous
			// row's state.
			if (fragment.selectedItem[position])
			{
				item.IsChecked = true;
			}
			else
			{
				item.IsChecked = false;
			}

			return item;
		}

		public override int Count
		{
			get
			{

				// Reports no rows until OptionList has been loaded.
				if (fragment.OptionList == null)
				{
					return 0;
				}
				return fragment.OptionList.Count;
			}
		}
	}

	#endregion
}
