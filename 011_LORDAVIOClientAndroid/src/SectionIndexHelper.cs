/*
 * Maps flat list positions onto a sectioned layout in which each section is one header row
 * followed by its data rows. Subclasses supply the sections and per-section row counts, and the
 * base class derives header positions, section lookup and the row within a section, and disables
 * headers. IndexTag holds a section and row pair as a Java object.
 */
using Android.Content;
using Android.Database;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang; // 需要为 Java.Lang.String 确保这一点
using System;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// 简单来说，这个 IndexTag 类就是用来告诉你在 RecyclerView 或 ListView 这种滚动列表中产生的 Android 原生事件（比如“哪个组被点击了”或者“哪一行被滚动到了”）具体对应的数据位于哪里。
    /// 在原生的 Android 代码（通常是用 Java 写的）中，有些监听器回调只会返回一个非常基础的整数 position（列表里第几个元素）。
    /// 但是我们的 C# 数据结构通常是分组的（SectionIndex）或者树形的（TreeView）。
    /// 为了把 Java 传回来的那个位置转换成我们 C# 里的数据位置，作者写了 IndexTag 来做中间的桥梁。
    /// </summary>
    public class IndexTag : Java.Lang.Object
    {
        /// <summary>
        /// 分组索引 (Section index)
        /// 如果你的列表是按照分组（比如按照字母表分组：A组、B组、C组）显示的，Section 就是它在第几个组（通常从 0 开始）。
        /// </summary>
        public int Section { get; set; }

        /// <summary>
        /// 行的索引 (Row index)
        /// Row（行或组内索引）是它在这个组里面的具体位置，通常也是从 0 开始。
        /// （或者当用于树状视图时，Row 表示某一个具体的树节点对象）
        /// </summary>
        public int Row { get; set; }

        public IndexTag(int section, int row)
        {
            this.Section = section;
            this.Row = row;
        }

        // 必须要有一个无参构造函数，因为它底层继承自 Java.Lang.Object
        public IndexTag() : base() { }
    }



    public abstract class IndexAdapter : BaseAdapter, ISectionIndexer
    {
        public abstract Java.Lang.Object[] GetSections();
        public abstract int GetRowsInSection(int sectionIndex);

        public int GetPositionForSection(int sectionIndex)
        {
            int offset = 0;
            // Each earlier section takes its rows plus one header. With sections of 2 and 3 rows,
            // section 1's header is at 2 + 1 = 3.
            for (int i = 0; i < sectionIndex; i++)
            {
                offset += GetRowsInSection(i);
            }
            return offset + sectionIndex;
        }

        public int GetSectionForPosition(int position)
        {
            int numberOfRows = 0;
            // With no sections, every position gets -1, and GetItemForPosition then returns the
            // position unchanged.
            if (GetSections().Length == 0) return -1;

            for (int i = 0; i < GetSections().Length; i++)
            {
                numberOfRows += GetRowsInSection(i);
                // Section i ends at the running row total plus its i earlier headers. In the
                // 2-and-3 example, positions 0–2 give section 0, 3–6 give section 1, and later
                // positions give -1.
                if (position <= numberOfRows + i)
                {
                    return i;
                }
            }
            return -1;
        }

        public ViewType getViewType(int position)
        {
            int sectionSize = GetSections().Length;
            if (sectionSize == 0) return ViewType.Normal;

            if (sectionSize > 0)
            {
                for (int i = 0; i < sectionSize; i++)
                {
                    // A position is a header only if it equals some section's computed header
                    // position.
                    if (position == GetPositionForSection(i))
                    {
                        return ViewType.Header;
                    }
                }
            }
            return ViewType.Normal;
        }

        public override bool IsEnabled(int position)
        {
            return getViewType(position) == ViewType.Normal;
        }

        public int GetItemForPosition(int position)
        {
            int sectionIndex = GetSectionForPosition(position);
            if (sectionIndex == -1) return position;
            int positionInSection = GetPositionForSection(sectionIndex);
            // Removes the header offset and the header itself, giving a zero-based row. For
            // example, position 5 gives 5 - 3 - 1 = 1.
            return position - positionInSection - 1;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Returns the flat position, not a data item.
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }
    }
}
