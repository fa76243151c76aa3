/*
 * Binds the fragment's filtered favourites to slide-and-drag list rows and turns row gestures into
 * list edits, repository calls and sync requests. GetView inflates a row once and wires its delete
 * text, delete icon and sync button to the holder's action properties. On every bind it replaces
 * those actions with closures over the current position, item and row, so a recycled row acts on
 * what it now shows. The adapter keeps no list of its own: it reads and edits the fragment's
 * FilteredFavoriteList and FavoriteList, which are separate lists, and sends deletes and new
 * sequences to the fragment's MainPageBindRepository. FavoritesViewHolder fills a row's views from
 * one Favourite.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Android.UIHelper.PageReloaders;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Android.UIHelper;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Holds only the fragment; every count, row and edit goes through the fragment's lists, and
    /// changes there show up after NotifyDataSetChanged.
    /// </summary>
    public class FavoritesViewAdatper : DragListAdapter
    {
        FavoritesViewFragment fragment;
        public FavoritesViewAdatper(FavoritesViewFragment fragment)
        {
            this.fragment = fragment;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The row's data is read by position from the filtered list, not from FavoriteList, so
            // positions here match what the current segment shows.
            var data = fragment.FilteredFavoriteList[position];
            
            SlideItemLayout item = convertView as SlideItemLayout;
            FavoritesViewHolder holder;
            // A null or non-slide convertView means a new row. The holder is built and its click
            // handlers are attached only here, and each handler calls the holder's action property
            // instead of capturing this call's data, because those properties are reassigned on
            // every bind below.
            if (item==null)
            {
                item = (SlideItemLayout)LayoutInflater.From(fragment.Activity).Inflate(Resource.Layout.FavoritesViewItem, parent, false);
                holder = new FavoritesViewHolder();
                holder.Fav_ItemTitle = item.FindViewById<TextView>(Resource.Id.fav_ItemTitle);
                holder.Fav_ItemDeleteText = item.FindViewById<TextView>(Resource.Id.fav_ItemDeleteText);
                holder.Fav_ItemIcon = item.FindViewById<ImageView>(Resource.Id.fav_ItemIcon);
                holder.Fav_ItemLastUpdate = item.FindViewById<TextView>(Resource.Id.fav_ItemlastUpdate);
                holder.Fav_ItemListCount = item.FindViewById<TextView>(Resource.Id.fav_ItemListCount);
                holder.Fav_ItemSynProgress = item.FindViewById<ProgressBar>(Resource.Id.fav_ItemSyncProgress);
                holder.Fav_ItemSyncButton = item.FindViewById<TextView>(Resource.Id.fav_itemSyncButton);
                holder.Fav_ItemDeleteText.Click += delegate(object s, EventArgs e)
                {
                    holder.DeleteItemAction();
                };

                holder.Fav_ItemDeleteIcon = item.FindViewById<ImageView>(Resource.Id.fav_ItemDeleteIcon);
                holder.Fav_ItemDeleteIcon.Click += delegate(object s, EventArgs e)
                {
                    holder.DeleteIconAction();
                };
                holder.Fav_ItemSyncButton.Click += delegate(object s, EventArgs e)
                {
                    holder.SyncButtonAction();
                };
            }
            else
            {
                // A reused row already carries its holder in Tag, which is set at the end of every
                // bind.
                holder = (FavoritesViewHolder)item.Tag;
            }
            // For workflow rows the slide button cancels a download instead of deleting, hence the
            // two labels.
            holder.Fav_ItemDeleteText.Text = data.Type != FavouriteType.Workflow ? "Delete" : "Cancel\r\nDownload";
            holder.Fav_ItemDeleteText.TextSize = 13;
            // The small delete icon shows only in edit mode; tapping it opens the slide menu that
            // exposes the delete text.
            holder.Fav_ItemDeleteIcon.Visibility = fragment.IsEdited ? ViewStates.Visible : ViewStates.Gone;

            // Looks the item up again at the captured position when tapped, instead of using the
            // bind-time data.
            holder.DeleteItemAction = () =>
            {

                var favorites = fragment.FilteredFavoriteList[position];
                // A workflow is not removed. Its pending request is stopped, and its status goes
                // back to Null so the row shows the download label again. The saved-search list is
                // then queued for a fresh download.
                if (favorites.Type == FavouriteType.Workflow)
                {

                    fragment.MainPageBindRepository.StopRequestAsync(favorites.Id);
                    favorites.ViewStatues = FavourityViewStatues.Null;
                    SyncFactory.DownloadSavedSearches(null, SyncRequestSourceType.UserActionSync, 7, typeof(FavoritesPageReloader), new SyncRequestComparable());
                }
                else
                {
                    // Other types are removed from both lists, because the filtered list is a
                    // separate copy, and the delete is sent to the repository.
                    fragment.FilteredFavoriteList.RemoveAt(position);
                    fragment.FavoriteList.Remove(favorites);
                    fragment.MainPageBindRepository.DeleteFavouriteAsync(favorites.Id);
                }

                item.SmoothCloseMenu();
                // In edit mode the row was opened by the delete icon, which turns drag off;
                // closing it puts the list back into drag mode.
                if (fragment.IsEdited)
                {
                    fragment.favoriteViewList.EnableSlideMenu = false;
                    fragment.favoriteViewList.EnableDrag = true;
                }
                // When the last row is gone, edit mode is left and the header label is reset,
                // since nothing is left to edit.
                if (fragment.FilteredFavoriteList.Count == 0)
                {
                    fragment.IsEdited = false;
                    fragment.editText.Text = "Edit";
                }
                NotifyDataSetChanged();
            };
            // Only one open row is tracked on the list. If none is open, this row opens and slide
            // replaces drag. Otherwise the tracked row, which may be a different one, is closed
            // and drag comes back.
            holder.DeleteIconAction = () =>
            {
                if (fragment.favoriteViewList.CurrentTounchView == null)
                {
                    item.SmoothOpenMenu();
                    fragment.favoriteViewList.CurrentTounchView = item;
                    fragment.favoriteViewList.EnableSlideMenu = true;
                    fragment.favoriteViewList.EnableDrag = false;
                }
                else
                {
                    fragment.favoriteViewList.CurrentTounchView.SmoothCloseMenu();
                    fragment.favoriteViewList.CurrentTounchView = null;
                    fragment.favoriteViewList.EnableSlideMenu = false;
                    fragment.favoriteViewList.EnableDrag = true;
                }
            };

            // Uses the data captured at bind time. Null and Sync queue a download and switch the
            // row to the gray Downloading state at once, without waiting for a rebind. Result
            // opens the document list for this favourite. Syncing and Checking do nothing, so
            // repeated taps queue nothing.
            holder.SyncButtonAction = () =>
            {
                var favorites = data;
                switch (favorites.ViewStatues)
                {
                    case FavourityViewStatues.Null:
                    case FavourityViewStatues.Sync:
                        {
                            SyncFactory.DownloadFavourite(null, favorites.Id, SyncRequestSourceType.UserActionSync, 12, typeof(FavoritesPageReloader), new SyncRequestComparable());
                            holder.Fav_ItemSyncButton.Text = "Downloading...";
                            favorites.ViewStatues = FavourityViewStatues.Syncing;
                            holder.Fav_ItemSyncButton.SetBackgroundColor(Color.Gray);
                            break;
                        }
                    case FavourityViewStatues.Result:
                        {
                            fragment._selectedFavourite = favorites;
                            fragment.GoToDocumnetListView();
                            break;
                        }
                }
            };
            // Fills the views after the actions are set; for a Result older than a day this also
            // changes data.ViewStatues to Sync.
            holder.UpdateWithdata(data);

            // A recycled row may still have its menu open from the item it showed before.
            if (item.IsMenuOpen)
            {
                item.SmoothCloseMenu();
            }

            item.Tag = holder;
            return item;
        }

        /// <summary>
        /// Returns zero before the fragment's first load has created the filtered list.
        /// </summary>
        public override int Count
        {
            get
            {
                return fragment.FilteredFavoriteList != null ? fragment.FilteredFavoriteList.Count : 0;
            }
        }

        /// <summary>
        /// In edit mode no row is clickable, so taps go to the delete icon and to drag instead of
        /// opening items.
        /// </summary>
        public override bool IsEnabled(int position)
        {
            return fragment.IsEdited ? false : base.IsEnabled(position);
        }

        /// <summary>
        /// Moves a row in both lists and gives it a new Sequence between its new neighbours, so
        /// only the moved item has to be saved.
        /// </summary>
        public override void SwapData(int from, int to)
        {
            // Incoming positions are one higher than list indexes, matching the Position - 1 in
            // the fragment's click handler.
            from--; to--;
            var move = fragment.FilteredFavoriteList[from];
            var replace = fragment.FilteredFavoriteList[to];

            int moveIndex = fragment.FavoriteList.IndexOf(move);
            int replaceIndex = fragment.FavoriteList.IndexOf(replace);
            double moveSeq = move.Sequence;
            if (to > from)
            {
                //向下拖动，夹在两个之间
                double refSeq = fragment.FavoriteList[replaceIndex].Sequence;
                // Dragging down places the item after replace. The new value is the midpoint of
                // replace and the next item in FavoriteList, or replace + 1 when replace is last.
                // Example: replace 3.0 and next 4.0 give 3.5; replace last at 5.0 gives 5.5.
                double nextSeq = replaceIndex == fragment.FavoriteList.Count - 1 ? replace.Sequence + 1 : fragment.FavoriteList[replaceIndex + 1].Sequence;
                moveSeq = (refSeq + nextSeq) / 2;
                move.Sequence = moveSeq;
            }
            else
            {
                //向上拖动，夹在两个节点中
                //获取前一个元素的Sequence
                double refSeq = replaceIndex == 0 ? 0 : fragment.FavoriteList[replaceIndex - 1].Sequence;
                //获取目标位置的Sequence
                double nextSeq = fragment.FavoriteList[replaceIndex].Sequence;
                // Dragging up places the item before replace, between the previous item (or 0 at
                // the top) and replace. Example: previous 2.0 and replace 3.0 give 2.5; replace
                // first at 1.0 gives 0.5. Repeated moves into the same gap keep halving it.
                moveSeq = (refSeq + nextSeq) / 2;
                move.Sequence = moveSeq;
            }

            // Removing first and then inserting at the old replace index lands the item after
            // replace when moving down and before it when moving up. For [A,B,C], moving A onto C
            // gives [B,C,A], and moving C onto A gives [C,A,B].
            fragment.FavoriteList.RemoveAt(moveIndex);
            fragment.FavoriteList.Insert(replaceIndex, move);

            // The filtered list is moved separately, because it is a different list whose indexes
            // differ from FavoriteList under a filter. Only the one new Sequence is sent to the
            // repository.
            var data = fragment.FilteredFavoriteList[from];
            fragment.FilteredFavoriteList.RemoveAt(from);
            fragment.FilteredFavoriteList.Insert(to, data);
            fragment.MainPageBindRepository.UpdateFavouriteSequenceAsync(data.Id, moveSeq);

            NotifyDataSetChanged();
        }

        /// <summary>
        /// Removes the row from the filtered list only; FavoriteList and the repository are not
        /// touched here.
        /// </summary>
        public override void DeleteData(int position)
        {
            fragment.FilteredFavoriteList.RemoveAt(position);
            NotifyDataSetChanged();
        }
    }

    /// <summary>
    /// Derives from Java.Lang.Object so it can be stored in the row's Tag.
    /// </summary>
    class FavoritesViewHolder : Java.Lang.Object
    {
        public TextView Fav_ItemTitle { get;  set; }
        public TextView Fav_ItemLastUpdate { get;  set; }
        public TextView Fav_ItemListCount { get;  set; }
        public ProgressBar Fav_ItemSynProgress { get;  set; }
        public ImageView Fav_ItemIcon { get;  set; }
        public TextView Fav_ItemDeleteText { get;  set; }
        /// <summary>
        /// The three actions are reassigned on every bind; the click handlers attached once at
        /// inflation call whatever action is set when tapped.
        /// </summary>
        public Action DeleteItemAction { get; set; }
        public ImageView Fav_ItemDeleteIcon { get; set; }
        public Action DeleteIconAction { get; set; }

        public TextView Fav_ItemSyncButton { get; set; }

        public Action SyncButtonAction { get; set; }

        /// <summary>
        /// Favorite and Create rows show an icon and hide all sync views. The five list types show
        /// the sync button, labelled by ViewStatues, plus either a progress bar or the last sync
        /// time and count.
        /// </summary>
        public void UpdateWithdata(Favourite data)
        {

            switch (data.Type)
            {
                case FavouriteType.Favorite:
                case FavouriteType.Create:
                    {
                        Fav_ItemIcon.Visibility = ViewStates.Visible;
                        Fav_ItemIcon.SetImageResource(Resource.Drawable.FavouriteIconImage);
                        Fav_ItemSynProgress.Visibility = ViewStates.Gone;
                        Fav_ItemLastUpdate.Visibility = ViewStates.Gone;
                        Fav_ItemListCount.Visibility = ViewStates.Invisible;
                        Fav_ItemSyncButton.Visibility = ViewStates.Gone;

                        break;
                    }
                case FavouriteType.SavedSearch:
                case FavouriteType.Workflow:
                case FavouriteType.DocSetting:
                case FavouriteType.UnfilteredList:
                case FavouriteType.FilteredList:
                    {
                        Fav_ItemIcon.Visibility = ViewStates.Gone;
                        Fav_ItemSyncButton.Visibility = ViewStates.Visible;
                        // The drawable is set again on every bind because Syncing, Checking and
                        // the sync tap paint the button gray, and a recycled row would otherwise
                        // keep that color.
                        Fav_ItemSyncButton.SetBackgroundResource(Resource.Drawable.favorites_cell_sync_button_background);
                        string SyncText = "Sync Latest";
                        switch (data.ViewStatues)
                        {
                            case FavourityViewStatues.Null:
                                {
                                    if (data.Type == FavouriteType.Workflow)
                                    {
                                        SyncText = "Download To Device";
                                    }
                                    else
                                    {
                                        SyncText = "Sync Latest";
                                    }
                                    break;
                                }
                            case FavourityViewStatues.Sync:
                                {
                                    SyncText = "Sync latest";
                                    break;
                                }
                            case FavourityViewStatues.Syncing:
                                {
                                    SyncText = "Downloading...";
                                    Fav_ItemSyncButton.SetBackgroundColor(Color.Gray);
                                    break;
                                }
                            case FavourityViewStatues.Result:
                                {
                                    // A result counts as stale once 24 hours have passed since the
                                    // last sync. Synced 25 hours ago, it turns back to Sync;
                                    // synced 23 hours ago, it still shows View Results. The new
                                    // status is written onto data, not just the label.
                                    if (data.LastSyncDate != null)
                                    {
                                        if (data.LastSyncDate.Value.ToLocalTime().AddHours(24) <= DateTime.Now)
                                        {
                                            SyncText = "Sync Latest";
                                            data.ViewStatues = FavourityViewStatues.Sync;
                                        }
                                        else
                                        {
                                            SyncText = "View Results";
                                        }
                                    }
                                    else
                                    {
                                        SyncText = "View Results";
                                    }
                                    break;
                                }
                            case FavourityViewStatues.Checking:
                                {
                                    SyncText = "Checking...";
                                    Fav_ItemSyncButton.SetBackgroundColor(Color.Gray);
                                    break;
                                }
                        }
                        Fav_ItemSyncButton.Text = SyncText;

                        // With no sync date there is no time or count to show, so the progress bar
                        // takes their place.
                        if (data.LastSyncDate == null)
                        {
                            Fav_ItemSynProgress.Visibility = ViewStates.Visible;
                            Fav_ItemLastUpdate.Visibility = ViewStates.Gone;
                            Fav_ItemListCount.Visibility = ViewStates.Invisible;
                        }
                        else
                        {
                            Fav_ItemSynProgress.Visibility = ViewStates.Gone;
                            Fav_ItemLastUpdate.Text = string.Format("Last Updated {0}", data.LastSyncDate.Value.ToLocalTime().ToGeneralShortString());
                            Fav_ItemLastUpdate.Visibility = ViewStates.Visible;
                            Fav_ItemListCount.Text = data.LastSyncCount.ToString();
                            Fav_ItemListCount.Visibility = ViewStates.Visible;
                        }
                        break;
                    }
            }
            // A null title is shown as empty, so a recycled view does not keep the previous row's
            // title.
            Fav_ItemTitle.Text = data.Title != null ? data.Title : string.Empty;
        }
    }
}
