/*
 * Shows a document's log entries as comment rows in a list. UpdateDataSource copies the given
 * entries into the adapter's own list and asks the list view to redraw. Count and GetView read
 * from that copy. Each row shows the user's name and code, the status, a friendly date and the
 * note without HTML, plus an offline marker for one kind of entry. The document manager looks up
 * user names, and one is created when none is passed in.
 */
using System;
using System.Collections.Generic;
using LORDAVIO.Client.Connector;
using Android.Widget;
using Android.Views;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Connector.CXApi;
using CXApi = LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Android.Views;
using AndroidX.Annotations;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Doc detail comment adapter.
    /// </summary>
    public class DocDetailCommentAdapter : global::Android.Widget.BaseAdapter
    {
        /// <summary>
        /// The _document manager.
        /// </summary>
        private readonly DocumentManager _documentManager;

        /// <summary>
        /// The document logs.
        /// </summary>
        private readonly List<CXApi.CxDocumentLog> documentLogs = new List<CXApi.CxDocumentLog>();

        /// <summary>
        /// Compared with each log's ViewInfo to decide whether the offline marker may show.
        /// </summary>
        private const string ADD_COMMENT = "AddComment";
        
        #region constructor and event
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="LORDAVIO.Client.Android.DocDetailCommentAdapter"/> class.
        /// </summary>
        /// <param name="documentManager">Document manager.</param>
        public DocDetailCommentAdapter(DocumentManager documentManager = null)
        {
            // Without a caller-supplied manager, a new DocumentManager handles the name lookups.
            _documentManager = documentManager ?? new DocumentManager();
        }


        #endregion
        #region Others Implementation
        /// <summary>
        /// Updates the data source.
        /// </summary>
        /// <param name="documentlogs">documentlogs.</param>
        [UiThread]
        public void UpdateDataSource(IList<CXApi.CxDocumentLog> documentlogs)
        {

            // The entries are copied, so later changes to the caller's list do not show until the
            // next call. A null list leaves the adapter empty.
            documentLogs.Clear();
            if (documentlogs != null)
            {
                documentLogs.AddRange(documentlogs);
            }

            // Makes the list view ask for Count and GetView again with the new entries.
            NotifyDataSetChanged();
        }

        /// <summary>
        /// https://developer.android.com/reference/android/widget/Adapter#getItem(int).int
        /// </summary>
        /// <returns>The item.</returns>
        /// <param name="position">Position.</param>
        public override Java.Lang.Object GetItem(int position)
        {
            // Returns the position itself, not the log entry.
            return position;
        }

        /// <summary>
        /// Gets the item identifier.
        /// </summary>
        /// <returns>The item identifier.</returns>
        /// <param name="position">Position.</param>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// https://developer.android.com/reference/android/widget/Adapter#getView(int,%20android.view.View,%20android.view.ViewGroup)
        /// </summary>
        /// <returns>The view.</returns>
        /// <param name="position">Position.</param>
        /// <param name="convertView">Convert view.</param>
        /// <param name="parent">Parent.</param>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            DocDetailCommentItem item;
            // The exact type is checked, so only a DocDetailCommentItem is reused; any other
            // recycled view is replaced by a new row.
            if (convertView != null && convertView.GetType() == typeof(DocDetailCommentItem))
            {
                item = (DocDetailCommentItem)convertView;
            }
            else
            {
                item = new DocDetailCommentItem(parent.Context);
            }

            var userCode = documentLogs[position].PrjUserCode;
            // Combines the looked-up name with the code, e.g. code A12 resolving to "Site Lead"
            // gives "Site Lead (A12)".
            var handleAddresser = $"{_documentManager.GetUserNameByUserCode(userCode)} ({userCode})";
            item.CommentItemUserCode.Text = handleAddresser;
            item.CommentItemStatu.Text = documentLogs[position].StatusName;
            item.CommentItemDueDate.Text = Connector.Utilities.FriendlyDateFormat(documentLogs[position].AddedDate);
            item.CommentItemDescription.Text = Utility.GetNoHTMLString(documentLogs[position].Note);

            // The marker shows only when the network is disconnected, the entry's ViewInfo is
            // "AddComment" and its Id equals 1. Every other case sets Gone explicitly, because a
            // recycled row may still have it visible.
            if (!QueueManager.RunTime.SyncConnectionManager.NetworkConnected && documentLogs[position].ViewInfo == ADD_COMMENT && documentLogs[position].Id == 1)
            {
                item.CommentItemOffline.Visibility = ViewStates.Visible;
            }
            else
            {
                item.CommentItemOffline.Visibility = ViewStates.Gone;
            }
            return item;
        }

        /// <summary>
        /// https://developer.android.com/reference/android/widget/Adapter#getCount()
        /// </summary>
        /// <value>The count.</value>
        public override int Count { get { return documentLogs.Count; } }
        #endregion
    }
}
