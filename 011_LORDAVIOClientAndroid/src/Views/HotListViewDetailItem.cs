using System;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android.Views
{
	/// <summary>
	/// Row holder of the hotlist and notification lists: the row's views, and the approve and
	/// reject actions that the adapter binds to the document the row shows.
	/// </summary>
	public class HotListViewDetailItem : Java.Lang.Object
	{
		public TextView Title { get; set; }
		public TextView REF { get; set; }
		public TextView DUE { get; set; }
		public TextView ACTION { get; set; }
		public TextView ACTIONTiTLE { get; set; }
		public TextView STATUS { get; set; }
		public View UnderLine { get; set; }
		public ImageView ATTACHTMENTICON { get; set; }
		public ImageView DocConfilict { get; set; }
		public ImageView Accessory { get; set; }
		public TextView REJECTBTN { get; set; }
		public TextView APPROVEBTN { get; set; }

		public Action ApproveAction { get; set; }
		public Action RejectAction { get; set; }

		/// <summary>
		/// The approve and reject buttons show only for documents waiting for this user's approval.
		/// </summary>
		public bool IsForApprove
		{
			set
			{
				var state = value ? ViewStates.Visible : ViewStates.Gone;
				if (APPROVEBTN != null) APPROVEBTN.Visibility = state;
				if (REJECTBTN != null) REJECTBTN.Visibility = state;
			}
		}
	}
}
