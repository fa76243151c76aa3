using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Android
{
    class SyncItemAdapter : BaseAdapter
    {
        const string SYNC_STATUS_WAITING_TEXT = "Waiting";
        const string SYNC_STATUS_DOWNLOADING_TEXT = "Synchronizing";
        const string SYNC_STATUS_FAILED_TEXT = "Failed";

        /// <summary>
        /// Held by reference, so changes the owner makes to the list show up after
        /// NotifyDataSetChanged; a null list gives zero rows.
        /// </summary>
        private IList<SyncRequest> syncRequestList;

        public SyncItemAdapter(IList<SyncRequest> syncRequestList)
        {
            this.syncRequestList = syncRequestList;
        }

        public override int Count
        {
            get
            {
                if (syncRequestList == null)
                {
                    return 0;
                }
                else
                {
					return syncRequestList.Count;
                }
            }
        }

        public override long GetItemId(int position)
        {
            return (long)position;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Returns the position boxed as a Java object, not the SyncRequest at that position.
            return (Java.Lang.Object)position;
        }

        public override bool IsEnabled(int position)
        {
            // Every row is disabled, so the list never treats a row as clickable or selectable.
            return false;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            SyncViewHolder viewHolder;
            View view;
            if (convertView != null)
            {
                view = convertView;
                viewHolder = (SyncViewHolder)convertView.Tag;
            }
            else
            {
                view = View.Inflate(parent.Context, Resource.Layout.item_sync_queue_manager, null);
                viewHolder = new SyncViewHolder();

                viewHolder.SyncItemDes = view.FindViewById<TextView>(Resource.Id.item_sync_title);
                viewHolder.SyncItemInfo = view.FindViewById<TextView>(Resource.Id.item_sync_data_info);
                viewHolder.SyncItemStatu = view.FindViewById<TextView>(Resource.Id.item_sync_statu);
                viewHolder.SyncProgress = view.FindViewById<ProgressBar>(Resource.Id.item_sync_prosessbar);

                viewHolder.SyncProgress.Progress = 0;
                viewHolder.SyncProgress.Max = 100;
            }


            // Any exception while binding is swallowed, and the row is returned with whatever
            // values its views already held.
            try
            {
                SyncRequest syncData = syncRequestList[position];
                if (syncData != null)
                {
                    viewHolder.SyncItemDes.Text = syncData.Description;
                    viewHolder.SyncItemInfo.Text = string.Format("{0}/{1}", syncData.DoneTotal.ToString(), syncData.TodoTotal.ToString());
                    // Black is set first because a recycled row may still be red from a failed
                    // request.
                    viewHolder.SyncItemStatu.SetTextColor(Color.Black);
                    if (syncData.Status == SyncRequestStatusType.Waiting)
                    {
                        viewHolder.SyncItemStatu.Text = SYNC_STATUS_WAITING_TEXT;
                    }

                    if (syncData.Status == SyncRequestStatusType.InProgress)
                    {
                        viewHolder.SyncItemStatu.Text = SYNC_STATUS_DOWNLOADING_TEXT;
                    }

                    // Failed, Cancelled and RetryFailed all show the same red "Failed" label.
                    if (syncData.Status == SyncRequestStatusType.Failed
                        || syncData.Status == SyncRequestStatusType.Cancelled
                        || syncData.Status == SyncRequestStatusType.RetryFailed)
                    {
                        viewHolder.SyncItemStatu.Text = SYNC_STATUS_FAILED_TEXT;
                        viewHolder.SyncItemStatu.SetTextColor(Color.Red);
                    }

                    // Float division keeps the fraction: 3 done of 4 gives 0.75 * 100 = 75, and
                    // the cast to int truncates, so 2 of 3 gives 66.
                    var progess = ((float)syncData.DoneTotal / syncData.TodoTotal) * 100;
                    viewHolder.SyncProgress.Progress = (int)progess;
                    

                }
            }
            catch
            {
            }

            view.Tag = viewHolder;
            return view;
        }
    }

    /// <summary>
    /// Derives from Java.Lang.Object so it can be stored in View.Tag.
    /// </summary>
    class SyncViewHolder : Java.Lang.Object
    {
        public TextView SyncItemDes;
        public TextView SyncItemInfo;
        public ProgressBar SyncProgress;
        public TextView SyncItemStatu;
    }
}
