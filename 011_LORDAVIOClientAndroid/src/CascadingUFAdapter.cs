/*
 * Feeds a list of strings into a nested ListView as plain, non-selectable text rows. UpdateUFData
 * swaps in the strings and the grey flag, refreshes the list and returns the adapter itself; until
 * it is first called, Count is 0 and the list draws nothing.
 */
using Android.Widget;
using Android.Runtime;
using LORDAVIO.Client.Android.UIHelper;
using System.Collections.Generic;
using Android.Views;

namespace LORDAVIO.Client.Android
{
    class CascadingUFAdapter : BaseAdapter
    {
		List<string> dataList;
		bool disableForceServer;
		public CascadingUFAdapter UpdateUFData(List<string> dataList, bool disableForceServer)
		{
			this.dataList = dataList;
			this.disableForceServer = disableForceServer;
			NotifyDataSetChanged ();
			return this;
		}
		public override int Count
		{
			get
			{
				if (dataList == null)
				{
					return 0;
				}
				return dataList.Count;
			}
		}

		/// <summary>
		/// Every row is disabled, so taps on the inner rows do not count as item clicks.
		/// </summary>
		public override bool IsEnabled(int position)
		{
			return false;
		}

		public override Java.Lang.Object GetItem(int position) 
		{
			return dataList[position];
		}

		public override long GetItemId(int position) 
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var valueList_textview = convertView as TextView;
			if (valueList_textview == null) 
			{
				valueList_textview = new TextView (parent.Context);
				// Only new rows get 6dp of top and bottom padding, converted to pixels; recycled
				// rows keep the padding they already have.
				var padding = Utility.dip2px (parent.Context, 6);
				valueList_textview.SetPadding (0, padding, 0, padding);
				valueList_textview.SetTextSize (global::Android.Util.ComplexUnitType.Sp, 16);

				var param = new AbsListView.LayoutParams (AbsListView.LayoutParams.MatchParent, AbsListView.LayoutParams.WrapContent);
				valueList_textview.LayoutParameters = param;
			}
			// Set on every bind, so a recycled row takes the current grey flag.
			valueList_textview.SetTextColor (disableForceServer ? global::Android.Graphics.Color.Gray : global::Android.Graphics.Color.Black);
			valueList_textview.Text = dataList[position];
			return valueList_textview;
		}
    }
}
