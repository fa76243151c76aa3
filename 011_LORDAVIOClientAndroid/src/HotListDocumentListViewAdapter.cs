/*
 * Two list adapters that show document groups from the hosting fragment as rows, one row per group
 * with its name and item count. Each adapter reads its data from the fragment on every call rather
 * than keeping a copy, so the fragment must update its group list and then notify the adapter.
 * When the public showEmptyView flag is set, the list shows one disabled placeholder row instead
 * of data rows. The two classes differ only in which fragment list they read.
 */
using System;
using System.Linq;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Android
{
	/// <summary>
	/// Lists the groups in fragment.HotlistDoucments, one row per group, and uses HotlistViewItem
	/// rows.
	/// </summary>
	internal class HotListDocumentListViewAdapter : global::Android.Widget.BaseAdapter
	{
		HotlistAndNotificationsFragment fragment;
		/// <summary>
		/// Set by the caller. When true, every row is disabled and GetView returns the placeholder
		/// view instead of a group row.
		/// </summary>
		public bool showEmptyView = false;
		global::Android.Views.View emptyView;
		public HotListDocumentListViewAdapter(HotlistAndNotificationsFragment fragment)
		{
			this.fragment = fragment;
		}

		public override bool IsEnabled(int position)
		{
			if (showEmptyView)
				return false;
			return base.IsEnabled(position);
		}

		/// <summary>
		/// Returns the row index itself, boxed, rather than the group object, so callers must index
		/// the fragment's list themselves.
		/// </summary>
		public override Java.Lang.Object GetItem(int position)
		{
			return position;
		}

		public override long GetItemId(int position)
		{
			return position;
	  }

		public override global::Android.Views.View GetView(int position, global::Android.Views.View convertView, global::Android.Views.ViewGroup parent)
		{
			if (!showEmptyView)
			{
				var view = convertView as HotlistViewItem;
				if (view == null)
					view = new HotlistViewItem(fragment.Activity);

				var moduleGroup = fragment.HotlistDoucments[position];

				// Caps the displayed count so it fits the row, e.g. a group of 1500 items shows
				// "999".
				var itemCount = moduleGroup.Items.Count > 999 ? 999 : moduleGroup.Items.Count;

				view.Accessory = ListViewItemAccessory.Arrow;
				// In search mode the title is set as a Spannable so that the matches of the
				// fragment's search string can be highlighted.
				if (fragment.IsSearch)
					view.HotListGroupTitle.SetText(UIHelper.Utility.HightLightTheKeyword(moduleGroup.Name, fragment.ForSearchString), global::Android.Widget.TextView.BufferType.Spannable);
				else
					view.HotListGroupTitle.Text = moduleGroup.Name;
				view.HotListGroupItem.Text = itemCount.ToString();
				return view;
			}
			// The placeholder is inflated once and reused for later calls.
			if (emptyView == null)
				emptyView = global::Android.Views.LayoutInflater.From(fragment.Activity).Inflate(Resource.Layout.ignored_layout, parent, false);
			return emptyView;
		}

		/// <summary>
		/// Returns 1 for the placeholder row when showEmptyView is set and the list is null or
		/// empty. Otherwise it returns the real group count, or 0 for a null list.
		/// </summary>
		public override int Count
		{
			get
			{
				var count = 0;
				if (fragment.HotlistDoucments != null)
				{
					count = fragment.HotlistDoucments.Count();
					if (showEmptyView && count == 0)
						return 1;
				}
				else
					count = showEmptyView ? 1 : 0;
				return count;
			}
		}
	}

	/// <summary>
	/// Same behaviour as the hot-list adapter, but reads fragment.MyDocsDoucments.
	/// </summary>
	internal class MyDocsDocumentListViewAdapter : global::Android.Widget.BaseAdapter
	{
		HotlistAndNotificationsFragment fragment;
		public bool showEmptyView = false;
		global::Android.Views.View emptyView;

		public MyDocsDocumentListViewAdapter(HotlistAndNotificationsFragment fragment)
		{
			this.fragment = fragment;
		}

		public override bool IsEnabled(int position)
		{
			if (showEmptyView)
				return false;
			return base.IsEnabled(position);
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return position;
		}

		public override long GetItemId(int position)
		{
			return position;
	  }

		public override global::Android.Views.View GetView(int position, global::Android.Views.View convertView, global::Android.Views.ViewGroup parent)
		{
			if (!showEmptyView)
			{
				var view = convertView as HotlistViewItem;
				if (view == null)
					view = new HotlistViewItem(fragment.Activity);

				var moduleGroup = fragment.MyDocsDoucments[position];

				var itemCount = moduleGroup.Items.Count > 999 ? 999 : moduleGroup.Items.Count;

				view.Accessory = ListViewItemAccessory.Arrow;
				if (fragment.IsSearch)
					view.HotListGroupTitle.SetText(UIHelper.Utility.HightLightTheKeyword(moduleGroup.Name, fragment.ForSearchString), global::Android.Widget.TextView.BufferType.Spannable);
				else
					view.HotListGroupTitle.Text = moduleGroup.Name;
				view.HotListGroupItem.Text = itemCount.ToString();
				return view;
			}
			if (emptyView == null)
				emptyView = global::Android.Views.LayoutInflater.From(fragment.Activity).Inflate(Resource.Layout.ignored_layout, parent, false);
			return emptyView;
		}

		public override int Count
		{
			get
			{
				var count = 0;
				if (fragment.MyDocsDoucments != null)
				{
					count = fragment.MyDocsDoucments.Count();
					if (showEmptyView && count == 0)
						return 1;
				}
				else
					count = showEmptyView ? 1 : 0;
				return count;
			}
		}
	}
}
