/*
 * Holds a titled list of items for grouped display, with a separate SortName beside the KeyName
 * title. The constructor copies the given sequence into a new List, or starts an empty one when it
 * is null, so later changes to the caller's sequence do not reach the group. Enumeration reads
 * straight from Items. Only Add raises CollectionChanged; writing to Items directly, or replacing
 * it through its setter, sends no notification.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace LORDAVIO.Client.Android.UIHelper.DisplayObjects
{
    public class Group<T> : IEnumerable<T>, INotifyCollectionChanged
    {
        #region 构造函数...
        /// <summary>
        /// A null items argument gives an empty list rather than a null Items, so enumeration and
        /// Add work at once.
        /// </summary>
        public Group(string name,string sortName, IEnumerable<T> items)
        {
            KeyName = name;
            SortName = sortName;
            if (items != null)
                Items = new List<T>(items);
            else
                Items = new List<T>();
        }
        #endregion

        #region 公共属性...
        /// <summary>
        /// 分组的标题名称
        /// </summary>
        public string KeyName { get; set; }
        public string SortName { get; set; }
        /// <summary>
        /// 用于储存（分组）数据的列表
        /// </summary>
        public IList<T> Items { get; set; }
        #endregion

        #region 公共方法...
        public IEnumerator<T> GetEnumerator()
        {
            return this.Items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.Items.GetEnumerator();
        }

        /// <summary>
        /// 向分组中增加项
        /// </summary>
        /// <param name="item"></param>
        public void Add(T item)
        {
            this.Items.Add(item);

            if (CollectionChanged != null)
            {
                // The index is Count - 1, the slot the item just took: adding to a group of 3
                // items reports index 3.
                CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, this.Items.Count - 1));
            }
        }
        #endregion

        #region INotifyCollectionChanged 成员
        /// <summary>
        /// 集合变更通知事件
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;
        #endregion

    }
}
