/*
 * Shows the log history of the current document revision in a list, newest first, for the hosting
 * PublicationSpaceDocActivity. GetDisplayLogs narrows the document's logs to entries naming the
 * session user, then reads the revision's filtered logs and feeds them to the private adapter.
 * LoadListData later rebuilds the list from the same source. When the list is empty, the activity
 * is asked to show its offline text on first display and whenever the fragment is shown again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.IO;
using AndroidX.Fragment.App;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Connector.CXApi;
using Newtonsoft.Json;
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;

namespace LORDAVIO.Client.Android
{
    public class PublicationSpaceDocHistoryFragment : BaseFragment
    {
        public override string TagTitle
        {
            get
            {
                // The title is the current revision's file name. It is empty when the host is not
                // a PublicationSpaceDocActivity or no revision is loaded.
                if (DocTabBarActivity != null && DocTabBarActivity.CurrentRevision != null)
                {
                    return DocTabBarActivity.CurrentRevision.FileInfo.Name;
                }
                return string.Empty;
            }
        }

        public PublicationSpaceDocActivity DocTabBarActivity
        {
            get
            {
                // This is null when the fragment is hosted by any other activity type.
                return Activity as PublicationSpaceDocActivity;
            }
        }

        ListView historyListView;
        PublicationSpaceDocHistoryAdapter adapter;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.public_space_doc_history, container, false);
            return view;
        }
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            historyListView = this.View.FindViewById<ListView>(Resource.Id.public_space_doc_history_listview);
            adapter = new PublicationSpaceDocHistoryAdapter(this, GetDisplayLogs());
            historyListView.Adapter = adapter;
            // The empty check right after this reflects only the logs available when the adapter
            // is bound. LoadListData refreshes the list later.
            DocTabBarActivity.EnqueueDownloadRevComment();
            if (adapter.Count == 0)
            {
                DocTabBarActivity.ShowOfflineText();
            }
        }

        /// <summary>
        /// The refresh is posted through UIHandler. It is skipped when the views are not set up
        /// yet, because historyListView and adapter are both assigned in OnActivityCreated.
        /// </summary>
        public void LoadListData()
        {
            UIHandler.Post(() => {
                if (historyListView != null)
                {
                    adapter.UpdateDatasource(GetDisplayLogs());
                }
            });
        }

        /// <summary>
        /// Returns an empty list, never null, when any link from the revision to its logs is
        /// missing, so the adapter constructor can always sort the result.
        /// </summary>
        private IList<CxDocumentLog> GetDisplayLogs()
        {
            var logs = new List<CxDocumentLog>();
            if (DocTabBarActivity.CurrentRevision != null)
            {
                if (DocTabBarActivity.CurrentRevision.RegisterDoc.Document != null)
                {
                    // Before reading, the document's FilteredLogs are narrowed to entries whose
                    // DisplayUserName, split on commas, contains the session's PrjUserId as text.
                    // For user 34, "12,34" stays and "12,345" goes. The narrowed list replaces the
                    // stored one, so the filter carries over to later calls.
                    if (DocTabBarActivity.CurrentRevision.RegisterDoc.Document.FilteredLogs != null)
                    {
                        //Filter to me
                        DocTabBarActivity.CurrentDocument.FilteredLogs = DocTabBarActivity.CurrentDocument.FilteredLogs.Where(x =>
                        x.DisplayUserName.Split(',').ToList().Contains(CXApplication.Current.Session.PrjUserId.ToString())).ToList();

                        logs = DocTabBarActivity.CurrentRevision.RegisterDoc.Document.FilteredLogs.ToList();
                        // An empty result triggers the offline text only while the fragment is not
                        // hidden.
                        if (!logs.Any())
                        {
                            if (!IsHidden)
                            {
                                DocTabBarActivity.ShowOfflineText();
                            }
                        }
                    }
                }
            }
            return logs;
        }

        /// <summary>
        /// Showing the fragment again with no rows re-displays the offline text. Hiding it does
        /// nothing here.
        /// </summary>
        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);
            if (!hidden && adapter.Count == 0)
            {
                DocTabBarActivity.ShowOfflineText();
            }
        }

        private class PublicationSpaceDocHistoryAdapter : BaseAdapter
        {
            PublicationSpaceDocHistoryFragment fragment;
            IList<CxDocumentLog> documentLogs;

            public PublicationSpaceDocHistoryAdapter(PublicationSpaceDocHistoryFragment fragment, IList<CxDocumentLog> documentLogs)
            {
                this.fragment = fragment;
                // The logs are sorted by AddedDate, newest first, into a new list. A null argument
                // would throw, but GetDisplayLogs never passes one.
                this.documentLogs = documentLogs.OrderByDescending(d => d.AddedDate).ToList();
            }
            public void UpdateDatasource(IList<CxDocumentLog> documentLogs)
            {
                this.documentLogs = documentLogs.OrderByDescending(d => d.AddedDate).ToList();
                NotifyDataSetChanged();
            }
            public override int Count
            {
                get { return documentLogs.Count; }
            }
            /// <summary>
            /// Items are addressed by position only; GetView reads documentLogs directly.
            /// </summary>
            public override Java.Lang.Object GetItem(int position) { return position; }
            public override long GetItemId(int position) { return position; }
            public override View GetView(int position, View convertView,
                    ViewGroup parent)
            {
                var viewHolder = ViewHolder.get(fragment.Activity, convertView, parent,
                        Resource.Layout.public_space_doc_history_list_item, position);
                var txtViewPublisher = viewHolder.getView<TextView>(Resource.Id.public_space_doc_history_item_user);
                var txtViewComment = viewHolder.getView<TextView>(Resource.Id.public_space_doc_history_item_comment);
                var txtViewTime = viewHolder.getView<TextView>(Resource.Id.public_space_doc_history_item_time);
                var log = documentLogs[position];
                txtViewPublisher.Text = log.PrjUserCode;
                // The note is passed through Utility.GetNoHTMLString before it is displayed.
                txtViewComment.Text = Utility.GetNoHTMLString(log.Note);
                // Shows local time as the Todd_MMM_yyString date, a bar, and then 24-hour time
                // such as 14:05.
                txtViewTime.Text = string.Format("{0}|{1}", log.AddedDate.ToLocalTime().Todd_MMM_yyString(), log.AddedDate.ToLocalTime().ToString("HH:mm"));
                return viewHolder.getConvertView();
            }
        }
    }
}
