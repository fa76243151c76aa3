/*
 * Builds a tree from a flat list by matching each item's parent id to another item's id, then
 * shows it in a ListView as a flat run of rows. UpdateDataSource builds allNodes and their
 * expanded flags, RefreshVisibleNodes walks the roots depth-first into visibleNodes, and the
 * adapter members serve rows from visibleNodes only. Subclasses supply the ids and the row views.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android.ViewAdapter
{
    /// <summary>
    /// List adapter over a tree built from flat data (each item names its parent's id): rows are the
    /// nodes whose ancestors are all expanded; a tap expands or collapses the node and raises OnTreeNodeClick.
    /// </summary>
    public abstract class TreeListViewAdapter<T> : BaseAdapter
    {
        public class Node<TData>
        {
            public TData Data { get; set; }
            public Node<TData> Parent { get; set; }
            public List<Node<TData>> Children { get; } = new List<Node<TData>>();
            public bool IsExpand { get; set; }
            /// <summary>
            /// Depth counted by walking up parents: a root is 0, its child 1, a grandchild 2.
            /// </summary>
            public int Level => Parent == null ? 0 : Parent.Level + 1;
        }

        public class TreeNodeClickEventArgs<TData> : EventArgs
        {
            public TreeNodeClickEventArgs(Node<TData> node, int position)
            {
                Node = node;
                Position = position;
            }

            public Node<TData> Node { get; }
            public int Position { get; }
        }

        public event EventHandler<TreeNodeClickEventArgs<T>> OnTreeNodeClick;

        protected Context context;
        protected ListView listView;
        protected int defaultExpandLevel;
        protected List<Node<T>> allNodes = new List<Node<T>>();
        protected List<Node<T>> visibleNodes = new List<Node<T>>();

        protected TreeListViewAdapter(ListView listView, Context context, IList<T> datas, int expandLevel)
        {
            this.listView = listView;
            this.context = context;
            // Runs inside the base constructor, so the subclass's GetNodeId, GetNodeParentId and
            // IsExpand overrides are called before the subclass constructor body has run and
            // cannot rely on fields it sets.
            UpdateDataSource(datas, expandLevel);
            listView.ItemClick += (s, e) =>
            {
                // The ListView counts its own header rows in Position; subtracting them gives the
                // index into visibleNodes, and taps on headers or past the end are ignored.
                int index = e.Position - listView.HeaderViewsCount;
                if (index < 0 || index >= visibleNodes.Count) return;
                var node = visibleNodes[index];
                ExpandOrCollapse(e.Position);
                OnTreeNodeClick?.Invoke(this, new TreeNodeClickEventArgs<T>(node, e.Position));
            };
        }

        public abstract View GetConvertView(Node<T> node, int position, View convertView, ViewGroup parent);

        public abstract int GetNodeId(T data);

        public abstract int GetNodeParentId(T data);

        /// <summary>
        /// Whether a node starts expanded: those up to the default expand level.
        /// </summary>
        public virtual bool IsExpand(T data)
        {
            var node = allNodes.Find(x => Equals(x.Data, data));
            // With expandLevel 1, roots (level 0) and their children (level 1) start expanded, so
            // grandchildren show but great-grandchildren stay hidden; a negative level expands
            // nothing.
            return node != null && node.Level <= defaultExpandLevel;
        }

        /// <summary>
        /// Rebuilds the tree from the data and shows it.
        /// </summary>
        public void UpdateDataSource(IList<T> datas, int expandLevel)
        {
            defaultExpandLevel = expandLevel;
            var byId = new Dictionary<int, Node<T>>();
            allNodes = new List<Node<T>>();
            foreach (var data in datas)
            {
                var node = new Node<T> { Data = data };
                allNodes.Add(node);
                // A later item with the same id replaces the earlier one here, so children then
                // attach only to the later item.
                byId[GetNodeId(data)] = node;
            }
            foreach (var node in allNodes)
            {
                // An item whose parent id matches no item, or matches its own id, becomes a root.
                // Children keep the order of the data.
                if (byId.TryGetValue(GetNodeParentId(node.Data), out var parent) && parent != node)
                {
                    node.Parent = parent;
                    parent.Children.Add(node);
                }
            }
            // Done after all links are made, because IsExpand reads each node's Level.
            foreach (var node in allNodes)
                node.IsExpand = IsExpand(node.Data);
            RefreshVisibleNodes();
        }

        /// <summary>
        /// Expands or collapses the node shown at a position.
        /// </summary>
        public virtual void ExpandOrCollapse(int position)
        {
            if (position < 0 || position >= visibleNodes.Count) return;
            var node = visibleNodes[position];
            // Leaf nodes have nothing to show or hide, so tapping them changes nothing.
            if (node.Children.Count == 0) return;
            node.IsExpand = !node.IsExpand;
            RefreshVisibleNodes();
        }

        private void RefreshVisibleNodes()
        {
            visibleNodes = new List<Node<T>>();
            // Roots are taken in data order and each subtree is added depth-first, parent before
            // children.
            foreach (var root in allNodes)
                if (root.Parent == null)
                    AddVisible(root);
            NotifyDataSetChanged();
        }

        private void AddVisible(Node<T> node)
        {
            visibleNodes.Add(node);
            // A collapsed node is listed but its subtree is skipped, while the children keep their
            // own flags for when it opens again.
            if (!node.IsExpand) return;
            foreach (var child in node.Children)
                AddVisible(child);
        }

        public override int Count => visibleNodes.Count;

        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return GetConvertView(visibleNodes[position], position, convertView, parent);
        }
    }
}
