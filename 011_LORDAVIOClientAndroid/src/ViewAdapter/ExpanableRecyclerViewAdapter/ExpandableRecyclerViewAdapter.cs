/*
 * Contracts for an expandable recycler list. A group bean exposes its children by index and
 * whether it can expand. A listener receives group clicks and long clicks, child clicks, and a
 * chance to intercept expanding.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.UIHelper;



namespace LORDAVIO.Client.Android.ViewAdapter.ExpanableRecyclerViewAdapter
{
    public interface IExpandableRecyclerViewOnClickListener<GroupBean,ChildBean> where GroupBean : IBaseGroupBean<ChildBean>
    {
		bool OnGroupLongClicked(GroupBean groupItem);
		bool OnInterceptGroupExpandEvent(GroupBean groupItem, bool isExpand);
		void OnGroupClicked(GroupBean groupItem);
		void OnChildClicked(GroupBean groupItem, ChildBean childItem);
    }

	/// <summary>
	/// Bean基类： 类继承该接口 表示该类可为可展开的组（Group）
	/// </summary>
	public interface IBaseGroupBean<ChildBean>
	{
		int GetChildCount();

		ChildBean GetChildAt(int childIndex);

		bool IsExpandable();
	}


}
