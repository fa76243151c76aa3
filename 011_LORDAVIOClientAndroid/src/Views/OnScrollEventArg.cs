using System;

namespace LORDAVIO.Client.Android.Views
{
	/// <summary>
	/// Where a list stands after a scroll: its first visible row, how many rows show and how many it has.
	/// </summary>
	public class OnScrollEventArg : EventArgs
	{
		public int FirstVisibleItem { get; set; }
		public int VisibleItemCount { get; set; }
		public int TotalItemCoun { get; set; }
	}
}
