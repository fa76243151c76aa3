/*
 * Renders a two-level tree of RevisionPlanModel nodes: root nodes are category rows, and their
 * children are revision rows showing document reference, title, revision value and counts. In edit
 * status each row shows a check icon backed by syncItems, which maps a model Id to a flag; roots
 * are stored as false and children as true. Toggling a root adds or removes its children, and
 * toggling a child can add or remove its parent before the list refreshes. Icon taps are passed on
 * through OnSyncIconClick and OnDownLoadIconClick. Expand state is written back to the model so
 * IsExpand can restore it.
 */
using System;
using Android.Content;
using Android.Views;
using LORDAVIO.Client.Android.ViewAdapter;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using Android.Widget;
using Android.Graphics.Drawables;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.QueueManager.RunTime;
using Android.Util;

namespace LORDAVIO.Client.Android
{
    class PlanListAdapter : TreeListViewAdapter<RevisionPlanModel>
    {
        public event Action<ViewHolder, Node<RevisionPlanModel>> OnSyncIconClick;

        public event Action<Node<RevisionPlanModel>> OnDownLoadIconClick;

        /// <summary>
        /// Returns the live dictionary itself, so callers read and change the same selection state
        /// the rows draw from.
        /// </summary>
        public IDictionary<int, bool> SyncItems
        {
            get
            {
                return syncItems;
            }
        }

        private IDictionary<int, bool> syncItems = new Dictionary<int, bool>();


        /// <summary>
        /// Set through SetListStatus; decides whether rows show check icons and get check
        /// listeners.
        /// </summary>
        private bool isEditStatus = false;

        public PlanListAdapter(ListView listView, Context context, IList<RevisionPlanModel> plans, int expandLevel)
            : base(listView, context, plans, expandLevel)
        {

        }

        /// <summary>
        /// Uses the root-row layout only for nodes without a parent when defaultExpandLevel is not
        /// -1. With -1, every node, roots included, uses the child layout and reads Revision data.
        /// </summary>
        public override View GetConvertView(Node<RevisionPlanModel> node, int position, View convertView, ViewGroup parent)
        {

            View result = null;
            if (node.Parent == null && defaultExpandLevel != -1)
            {
                var holder = ViewHolder.get(parent.Context, convertView, parent, Resource.Layout.PlanListARowItem, position);
                var img = holder.getView<ImageView>(Resource.Id.Img_Sync);
                var img_uploaded = holder.getView<ImageView>(Resource.Id.Img_Uploaded);
                var img_offline = holder.getView<ImageView>(Resource.Id.Img_Offlined);
                // Both status icons are reset before the checks below because the row view may be
                // recycled.
                img_uploaded.Visibility = ViewStates.Invisible;
                img_offline.Visibility = ViewStates.Gone;
                img_offline.SetOnClickListener(new ClickListenerWrapper(() =>
                {
                }));
                // When every revision is offline, e.g. SubCount 4 and OfflineAvaliableRevCount 4,
                // the downloaded arrow shows. With 1 to 3 offline the green labels show, and with
                // none the icon stays invisible.
                if (node.Data.SubCount > 0 && node.Data.SubCount == node.Data.OfflineAvaliableRevCount)
                {
                    img_uploaded.Visibility = ViewStates.Visible;
                    img_uploaded.SetImageResource(Resource.Drawable.Blue_Downloaded_Arrow_or_Green_Revision_Labels_planPage);
                }
                else if (node.Data.OfflineAvaliableRevCount > 0)
                {
                    img_uploaded.Visibility = ViewStates.Visible;
                    img_uploaded.SetImageResource(Resource.Drawable.Green_Labels_planPage);
                }

                // Listeners are reassigned on every bind so a recycled view does not keep another
                // node's closure; outside edit status the listener is set to null.
                img.SetOnClickListener(isEditStatus ? new ClickListenerWrapper(() =>
                {

                    // Unchecking a root removes it and every child. Checking it adds the root as
                    // false and each child as true, and TryAdd lets children already checked keep
                    // their entry.
                    if (syncItems.ContainsKey(node.Data.Id))
                    {
                        syncItems.Remove(node.Data.Id);
                        //cancel sync child node
                        node.Children.Select(x => x.Data.Id).ForEach(id => syncItems.Remove(id));
                    }
                    else
                    {
                        syncItems.Add(node.Data.Id, false);
                        //sync child node
                        node.Children.Select(x => x.Data.Id).ForEach(id => syncItems.TryAdd(id, true));
                    }
                    // The refresh redraws the child rows, whose check state depends on these
                    // entries.
                    NotifyDataSetChanged();      //refresh listview
                    OnSyncIconClick?.Invoke(holder, node);
                }) : null);

                if (isEditStatus)
                {
                    if (syncItems.ContainsKey(node.Data.Id))
                    {
                        img.SetImageResource(Resource.Drawable.blue_check);
                    }
                    else
                    {
                        img.SetImageResource(Resource.Drawable.dot_border);
                    }
                }
                else
                {
                    img.SetImageResource(Resource.Drawable.right_arrow);
                }

                // A tap on the status icon passes a null holder, which tells it apart from a check
                // toggle.
                img_uploaded.SetOnClickListener(new ClickListenerWrapper(() =>
                {

                    OnSyncIconClick?.Invoke(null, node);
                }));

                var tv = holder.getView<TextView>(Resource.Id.Tv_Name);
                tv.Text = node.Data.Category.DisplayText;

                tv = holder.getView<TextView>(Resource.Id.Tv_SubCount);
                tv.Text = $"{node.Data.SubCount}  ";

                var line = holder.getView<View>(Resource.Id.View_DashLine);

                // Expanded roots hide the dash line and turn the indicator to -90 degrees;
                // collapsed roots show the line and turn it to 90 degrees.
                line.Visibility = node.IsExpand ? ViewStates.Gone : ViewStates.Visible;

                var expandIndicator = holder.getView<ImageView>(Resource.Id.Img_Next);
                expandIndicator.Rotation = node.IsExpand ? -90 : 90;

                result = holder.getConvertView();
            }
            else
            {
                var holder = ViewHolder.get(parent.Context, convertView, parent, Resource.Layout.PlanListChildItem, position);
                var doc = node.Data.Revision.RegisterDoc.Document;

                var tv = holder.getView<TextView>(Resource.Id.Tv_DocNum);
                var img_Locked = holder.getView<ImageView>(Resource.Id.Img_Locked);
                var syncIcon = holder.getView<ImageView>(Resource.Id.Img_Sync);
                var img = holder.getView<ImageView>(Resource.Id.Img_Uploaded);
                var img_offline = holder.getView<ImageView>(Resource.Id.Img_Offlined);
                // The offline icon is visible by default and reports download taps; the status
                // branches below swap it for the status icon.
                img_offline.SetOnClickListener(new ClickListenerWrapper(() => OnDownLoadIconClick?.Invoke(node)));
                img.Visibility = ViewStates.Gone;
                img_offline.Visibility = ViewStates.Visible;
                syncIcon.SetOnClickListener(isEditStatus ? new ClickListenerWrapper(() =>
                {

                    // Unchecking a child also drops the parent's entry and refreshes so the parent
                    // row redraws, while sibling entries stay. With no parent entry, only this
                    // icon is redrawn.
                    if (syncItems.ContainsKey(node.Data.Id))
                    {
                        syncItems.Remove(node.Data.Id);

                        if (syncItems.ContainsKey(node.Data.ParentId))
                        {
                            syncItems.Remove(node.Data.ParentId);
                            NotifyDataSetChanged();
                        }
                        else
                        {
                            syncIcon.SetImageResource(Resource.Drawable.dot_border);
                        }
                    }
                    else
                    {
                        // Checked children are stored as true. When defaultExpandLevel is -1 the
                        // parent test below is skipped and only this icon changes. Otherwise,
                        // completing the siblings adds the parent and needs a full refresh,
                        // because the parent row is a separate view.
                        syncItems.Add(node.Data.Id, true);

                        //if every child is checked, then set the parent checked
                        if (defaultExpandLevel != -1 && node.Parent.Children.Select(x => x.Data.Id).All(x => syncItems.Keys.Contains(x)))
                        {
                            syncItems.Add(node.Data.ParentId, false);
                            NotifyDataSetChanged();
                        }
                        else
                        {
                            syncIcon.SetImageResource(Resource.Drawable.blue_check);
                        }
                    }

                    OnSyncIconClick?.Invoke(holder, node);
                }) : null);

                if (isEditStatus)
                {
                    // A child also draws as checked when its parent is in syncItems, e.g. after
                    // its root was checked.
                    if (syncItems.ContainsKey(node.Data.Id) || syncItems.ContainsKey(node.Data.ParentId))
                    {
                        syncIcon.SetImageResource(Resource.Drawable.blue_check);
                    }
                    else
                    {
                        syncIcon.SetImageResource(Resource.Drawable.dot_border);
                    }

                    syncIcon.Visibility = ViewStates.Visible;
                }
                else
                {
                    syncIcon.Visibility = ViewStates.Gone;
                }

                // Queued or downloading revisions show the arrow. Revisions with offline copies
                // show the green labels unless their type is SelectedOnly, and in any other case
                // the offline icon set above stays visible.
                if (node.Data.Revision.DownloadFileType == DownloadFileType.Queued || node.Data.Revision.DownloadFileType == DownloadFileType.Downloading)
                {
                    img.Visibility = ViewStates.Visible;
                    img_offline.Visibility = ViewStates.Gone;
                    img.SetImageResource(Resource.Drawable.Blue_Downloaded_Arrow_or_Green_Revision_Labels_planPage);
                }
                else if (node.Data.OfflineAvaliableRevCount > 0 && node.Data.Revision.DownloadFileType != DownloadFileType.SelectedOnly)
                {
                    img.Visibility = ViewStates.Visible;
                    img_offline.Visibility = ViewStates.Gone;
                    img.SetImageResource(Resource.Drawable.Green_Labels_planPage);
                }

                img.SetOnClickListener(new ClickListenerWrapper(() => OnSyncIconClick?.Invoke(null, node)));

                // The locked icon is a tinted drawable shown for LockedType Never or
                // OnCQLFileDownload; every other type hides it but keeps its space.
                Drawable lockedDrawable = null;
                if (node.Data.Revision.LockedType == LockedType.Never || node.Data.Revision.LockedType == LockedType.OnCQLFileDownload)
                {
                    lockedDrawable = Common.TintDrawable(parent.Context.Resources.GetDrawable(Resource.Drawable.sm_disciplines_off, null), parent.Context.Resources.GetColor(Resource.Color.ViewBackColorInverse, null));
                    img_Locked.SetImageDrawable(lockedDrawable);
                    img_Locked.Visibility = ViewStates.Visible;
                }
                else
                {
                    img_Locked.Visibility = ViewStates.Invisible;
                }

                //set values
                tv.Text = doc.Reference;

                tv = holder.getView<TextView>(Resource.Id.Tv_Name);
                tv.Text = doc.Title;

                tv = holder.getView<TextView>(Resource.Id.Tv_Version);
                tv.Text = node.Data.Revision.Value;

                tv = holder.getView<TextView>(Resource.Id.Tv_Total);
                tv.Text = $"{node.Data.SubCount} Total";

                tv = holder.getView<TextView>(Resource.Id.Tv_Open);
                tv.Text = $"{node.Data.OpenCount} Open";

                tv = holder.getView<TextView>(Resource.Id.Tv_Late);
                tv.Text = $"{node.Data.LateCount} Late";


                result = holder.getConvertView();

            }
            return result;
        }

        public override int GetNodeParentId(RevisionPlanModel data)
        {
            return data.ParentId;
        }

        public override int GetNodeId(RevisionPlanModel data)
        {
            return data.Id;
        }

        /// <summary>
        /// The incoming position is one greater than the index into visibleNodes, so it is
        /// decremented before both the base call and the lookup, e.g. position 3 toggles node 2.
        /// The node's new state is then saved on the model as IsCollapse.
        /// </summary>
        public override void ExpandOrCollapse(int position)
        {
            position = position - 1;
            base.ExpandOrCollapse(position);

            Node<RevisionPlanModel> n = visibleNodes[position];
            n.Data.IsCollapse = !n.IsExpand;
        }

        public override bool IsExpand(RevisionPlanModel data)
        {
            // Nodes with ParentId above zero use the base rule; the others are roots and restore
            // the state saved by ExpandOrCollapse.
            return data.ParentId > 0 ? base.IsExpand(data) : !data.IsCollapse;
        }

        /// <summary>
        /// Refreshes after the switch so every visible row binds its icons and listeners again for
        /// the new mode.
        /// </summary>
        public void SetListStatus(bool isEditStatus)
        {
            this.isEditStatus = isEditStatus;
            NotifyDataSetChanged();
        }
    }

}
