/*
 * Binds notification entries from the hosting fragment to slide-to-delete rows, reading either the
 * search results or the display items according to the fragment's search flag. Each inflated row
 * gets a view holder, stored in its Tag, and one click handler. On every bind that handler's
 * target, DeleteItemAction, is replaced so that it acts on the item now shown. Deleting an item
 * removes it from the fragment's list, refreshes the adapter and asks the fragment to delete the
 * notification by document id. Row text comes from the attached document when one is present, and
 * from the notification's own fields otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.OS;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using NLog;

namespace LORDAVIO.Client.Android
{

	/// <summary>
	/// Adds to the base detail-item holder the two notification icons and the delete callback that
	/// the approve button invokes.
	/// </summary>
	internal class NotificationsViewHolder : HotListViewDetailItem
	{
		public ImageView NotifyIcon { get; set; }

		public ImageView NotifyTickIcon { get; set; }

		public Action DeleteItemAction { get; set; }
}

	internal class NotificationsListViewAdapter : global::Android.Widget.BaseAdapter
	{

		HotlistAndNotificationsFragment fragment;
		public bool showEmptyView = false;
		global::Android.Views.View emptyView;

		/// <summary>
		/// Used only to turn a single recipient's user code into a display name.
		/// </summary>
		UIHelper.UIManagers.DocumentManager docManager;

		public NotificationsListViewAdapter(HotlistAndNotificationsFragment fragment)
		{
			this.fragment = fragment;
			 docManager = new UIHelper.UIManagers.DocumentManager();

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
				// Both the search and the normal branch index the fragment's lists directly, so
				// Count must report the size of the same list.
				var item = fragment.IsNotificationSearch ? fragment.SearchResults[position] : fragment.DisplayItems[position];

				NotificationsViewHolder holder;
				// Any recycled view that is not a SlideItemLayout is discarded, and a fresh row is
				// inflated together with its holder.
				if (convertView as SlideItemLayout == null)
				{
					convertView = global::Android.Views.LayoutInflater.From(fragment.Activity).Inflate(Resource.Layout.notificationsListViewRowSession, parent, false);
					holder = new NotificationsViewHolder();
					holder.Title = convertView.FindViewById<TextView>(Resource.Id.detailItemTitle);
					holder.REF = convertView.FindViewById<TextView>(Resource.Id.detailItemSubTitle);
					holder.DUE = convertView.FindViewById<TextView>(Resource.Id.detailItemTimeFrame);
					holder.ACTION = convertView.FindViewById<TextView>(Resource.Id.detailItemTimePeriod);
					holder.STATUS = convertView.FindViewById<TextView>(Resource.Id.detailItemDetailDescription);
					holder.UnderLine = convertView.FindViewById(Resource.Id.detailDividerLine);
					holder.ATTACHTMENTICON = convertView.FindViewById<ImageView>(Resource.Id.detailItemImageAttachment);
					holder.APPROVEBTN = convertView.FindViewById<TextView>(Resource.Id.notifyApproveBtn);
					holder.NotifyIcon = convertView.FindViewById<ImageView>(Resource.Id.notifyPriority);
					holder.NotifyTickIcon = convertView.FindViewById<ImageView>(Resource.Id.notifyTickItemImage);
					holder.DocConfilict = convertView.FindViewById<ImageView>(Resource.Id.docConfiltImage);
					holder.Accessory = convertView.FindViewById<ImageView>(Resource.Id.arrowIcon);

					// Hooked up only once per inflated row. It calls holder.DeleteItemAction at
					// click time, so it always deletes the item last bound to this row.
					holder.APPROVEBTN.Click += (s, e) =>
					{
						holder.DeleteItemAction();
					};
				}
				else
				{
					holder = (NotificationsViewHolder)convertView.Tag;
				}

				// Reset first because recycled rows keep their old visibility, and the attachment
				// icon is shown again below only when a document has attachments.
				holder.ATTACHTMENTICON.Visibility = global::Android.Views.ViewStates.Invisible;

				// Late items get a red title. In search mode the title is then overridden to gray.
				holder.Title.SetTextColor(item.IsLate ? global::Android.Graphics.Color.Red : global::Android.Graphics.Color.Black);
				// Closes the slide menu, removes the item from DisplayItems, refreshes the list,
				// resets the header text to "Edit" and then has the fragment delete the
				// notification by its document id.
				holder.DeleteItemAction = () =>
				{
					((SlideItemLayout)convertView).SmoothCloseMenu();
					fragment.DisplayItems.Remove(item);
					NotifyDataSetChanged();
					fragment.headEditText.Text = "Edit";
					fragment.DeleteNotifications(new long[] { item.DocumentId });
				};

				if (fragment.IsNotificationSearch)
				{
					holder.Title.SetTextColor(global::Android.Graphics.Color.Gray);
					holder.REF.SetTextColor(global::Android.Graphics.Color.Gray);
					holder.STATUS.SetTextColor(global::Android.Graphics.Color.Gray);
					holder.ACTION.SetTextColor(global::Android.Graphics.Color.Gray);
					holder.Title.SetText(UIHelper.Utility.HightLightTheKeyword(item.Title, fragment.ForSearchString), global::Android.Widget.TextView.BufferType.Spannable);
					holder.REF.SetText(UIHelper.Utility.HightLightTheKeyword(item.Reference, fragment.ForSearchString), global::Android.Widget.TextView.BufferType.Spannable);

					holder.NotifyTickIcon.Visibility = global::Android.Views.ViewStates.Gone;
					
				}
				else
				{
					holder.REF.SetTextColor(global::Android.Graphics.Color.Black);
					holder.STATUS.SetTextColor(fragment.Activity.Resources.GetColor(Resource.Color.appcolour));
					holder.ACTION.SetTextColor(fragment.Activity.Resources.GetColor(Resource.Color.appcolour));
					holder.Title.Text = item.Title;
					holder.REF.Text = item.Reference;
					// In edit mode each row shows a tick, green when its NotificationId is in the
					// fragment's ticked list. Outside edit mode the tick is hidden and reset to
					// the unticked image.
					if(fragment.EditNotificationItem)
					{
						if (fragment.TickOfNotificationItemList.Contains(item.NotificationId))
							holder.NotifyTickIcon.SetImageResource(Resource.Drawable.list_food_custom_nav_tick_green);
						else
							holder.NotifyTickIcon.SetImageResource(Resource.Drawable.list_food_custom_list_tick_2);
                        holder.NotifyTickIcon.Visibility = ViewStates.Visible;
                    }
					else
					{
						holder.NotifyTickIcon.SetImageResource(Resource.Drawable.list_food_custom_list_tick_2);
						holder.NotifyTickIcon.Visibility = global::Android.Views.ViewStates.Gone;
					}
					
				}

				// Values from the attached document take precedence over the notification's own
				// copies.
				if (item.Document != null)
				{
					holder.DUE.Text = Connector.Utilities.FriendlyDateFormat(item.Document.DueDate).ToUpper();
					holder.STATUS.Text = item.Document.PrjDocSettingDocStatus.DocumentStatus.Name;

					var recipients = item.Document.GetAttnList().ToList();
					// Two or more recipients show "multiple". Exactly one shows that user's name,
					// and none falls back to item.Action.
					if (recipients.Count > 1)
					{
						holder.ACTION.Text = "multiple";
					}
					else
					{
						holder.ACTION.Text = recipients.Any() ? docManager.GetUserNameByUserCode(recipients.First().PrjUserCode) : item.Action;
					}
				}
				else
				{
					holder.DUE.Text = UIHelper.Utility.FriendlyDateFormat(item.DueDate).ToUpper();
					holder.STATUS.Text = item.Status;
					holder.ACTION.Text = item.Action;
				}


				// An empty or null icon name hides the priority icon but keeps its space, because
				// it is set to Invisible rather than Gone.
				if (string.IsNullOrEmpty(item.Icon))
				{
					holder.NotifyIcon.Visibility = global::Android.Views.ViewStates.Invisible;
				}
				else
				{
					holder.NotifyIcon.SetImageResource(ConvertNotifyItemIcon(item.Icon));
					holder.NotifyIcon.Visibility = global::Android.Views.ViewStates.Visible;
				}

				if (item.Document != null)
				{
					holder.ATTACHTMENTICON.Visibility = item.Document.Attachments.Count() > 0
						? global::Android.Views.ViewStates.Visible
						: global::Android.Views.ViewStates.Invisible;

					if (item.Document.IsConflict)
					{
						holder.DocConfilict.Visibility = ViewStates.Visible;
						holder.Accessory.Visibility = ViewStates.Gone;
					}
					else
					{
						holder.DocConfilict.Visibility = ViewStates.Gone;
						holder.Accessory.Visibility = ViewStates.Visible;
					}
				}

				((SlideItemLayout)convertView).EnableSlide = !item.IsUploading;

				// Sliding has already been disabled above for items that are still uploading. The
				// holder is stored here so the next reuse of this row can pick it up.
				convertView.Tag = holder;
				return convertView;
			}
			else
			{
				if (emptyView == null)
					emptyView = global::Android.Views.LayoutInflater.From(fragment.Activity).Inflate(Resource.Layout.notification_empty_layout, parent, false);
				return emptyView;
			}
		}

		/// <summary>
		/// Maps "Action", "Info" and "Late" to drawables. Any other name returns 0.
		/// </summary>
		private int ConvertNotifyItemIcon(string icon)
		{
			var resCode = 0;
			switch (icon)
			{
				case "Action":
					resCode = Resource.Drawable.list_food_custom_stats_actionrequired;
					break;
				case "Info":
					resCode = Resource.Drawable.list_food_custom_stats_info;
					break;
				case "Late":
					resCode = Resource.Drawable.list_food_custom_stats_late;
					break;
			}
			return resCode;
		}

		/// <summary>
		/// In search mode this is the plain size of the result list, with no placeholder row.
		/// Otherwise an empty list counts as one row when showEmptyView is set.
		/// </summary>
		public override int Count
		{
			get
			{
				var count = 0;
				if (fragment.IsNotificationSearch)
				{
					count = fragment.SearchResults.Count();
				}
				else
				{
					count = fragment.DisplayItems.Count();
					if (showEmptyView && count == 0)
						count = 1;
				}
				return count;
			}
		}
	}
}
