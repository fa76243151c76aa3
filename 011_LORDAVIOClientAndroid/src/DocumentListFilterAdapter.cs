/*
 * Flattens grouped filter values into one sectioned list, where each group becomes a header row
 * followed by one row per value. UpdateDataSource stores the groups and the edit flag, works out
 * the total row count and asks the list to redraw. GetView then maps each flat position back to a
 * group and a row through the inherited section lookup. It draws headers as lock-header views and
 * values as detail cells or an inflated user-field layout, and the edit flag decides whether value
 * rows show a checkmark.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.IOS.Common;
using Java.Lang;
using LORDAVIO.Client.Connector;

namespace LORDAVIO.Client.Android
{
    public class DocumentListFilterAdapter : IndexAdapter
    {
		/// <summary>
		/// Header texts returned by TitleForHeader; Multivalue, the date types and
		/// AdvancedSearchUserField get an empty header instead.
		/// </summary>
		const string FORM_TYPE = "FORM TYPE";
		const string COLLABORATORS = "COLLABORATORS";
		const string USERFIELDS = "USERFIELDS";
		const string REFERENCE = "REFERENCE";
		const string KEYWORDS = "KEYWORDS";
        //Total number of cells in list
        int itemCount;
        /// <summary>
        /// Group order sets section order, and element order inside a group sets row order; null
        /// until UpdateDataSource is first called.
        /// </summary>
        IList<IGrouping<FilterType, FilterValue>> filterValues;
		/// <summary>
		/// When true, every value row, in both the detail cell and the user-field layout, shows the
		/// checkmark icon.
		/// </summary>
		bool isEdited;
		public DocumentListFilterAdapter()
		{
		}

		/// <summary>
		/// Must be called before the list draws, since Count and the section methods read only what
		/// is stored here.
		/// </summary>
		public void UpdateDataSource(IList<IGrouping<FilterType, FilterValue>> filterValues, bool isEdited)
		{
			this.filterValues = filterValues;
            this.isEdited = isEdited;
            //++1 for section header
            itemCount = 0;
            // Null or empty input leaves itemCount at 0, so the list shows nothing.
            if (filterValues != null && filterValues.Any())
            {
                // Example: groups holding 2 and 3 values give (2+1)+(3+1) = 9 rows, one extra per
                // group for its header.
                for (int i = 0; i < GetSections().Length; i++)
                {
                    itemCount += GetRowsInSection(i) + 1;
                }
            }
			// Makes the list re-read Count and request views again for the new data.
			NotifyDataSetChanged();
		}

		/// <summary>
		/// Row index inside a group is the distance from that group's header minus one; e.g. if a
		/// header sits at position 3, position 5 gives (5-3)-1 = 1, the group's second value.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
            //Which section (group)?
            var groupNumber = GetSectionForPosition(position);
            //Position of the section header
            var firstInRow = GetPositionForSection(groupNumber);
            //Is this the first object? (as in are we at the correct postion)
            var viewType = firstInRow == position ? ViewType.HeaderView : ViewType.ItemView;
            //Create the header view if it's the first item
			if (viewType == ViewType.HeaderView)
			{
				// A recycled view is reused only when it is already a header view; any other kind
				// is replaced.
				if (!(convertView is Views.LockHeaderView))
				{
					convertView = new Views.LockHeaderView(parent.Context);
				}
                //hide the switch in header
                ((Views.LockHeaderView)convertView).SwitchButton.Visibility = ViewStates.Gone;
                ((Views.LockHeaderView)convertView).ItemValue.Text = TitleForHeader(groupNumber);
				((Views.LockHeaderView)convertView).LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent,ViewGroup.LayoutParams.WrapContent);
			}
            //Create cell view if itemView
            else
            {
                ////row number in grouping
                int rowNumber = (position - firstInRow) - 1;
                // The grouping is copied to a list so it can be indexed by row number.
                var filterList = filterValues[groupNumber].ToList();
                var items = filterList[rowNumber];
                // Value rows reuse a recycled view only when it is a detail cell.
                DocDetailItemCell itemCell = convertView as DocDetailItemCell;
                if (itemCell == null)
                    itemCell = new DocDetailItemCell(parent.Context);
                switch (items.FilterType)
                { 
					case FilterType.Keyword:
						if (items.DocumentField.PrjDocSettingUserField.Id == -17)
							itemCell.ModuleItem_Title.Text = "Keyword";

						else
							itemCell.ModuleItem_Title.Text = "Search In";
						break;
					case FilterType.FormType:
						itemCell.ModuleItem_Title.Text = "Form Type";
						break;
					case FilterType.Multivalue:
						itemCell.ModuleItem_Title.Text = "Status";
						break;
					case FilterType.Reference:
						itemCell.ModuleItem_Title.Text = "Reference";
						break;
					case FilterType.Action:
						if (items.DocumentField.PrjDocSettingUserField.Id == -2)
							itemCell.ModuleItem_Title.Text = "Action";

						else
							itemCell.ModuleItem_Title.Text = "Info";
						break;
					case FilterType.UserFieldDropDown:
					case FilterType.AdvancedSearchUserField:
						// User-field rows with a stored value leave through the separate
						// user-field layout and return early, skipping the value and accessory
						// handling below; without a value they fall through to the detail cell
						// with the field description as title.
						if (!string.IsNullOrEmpty(items.DocumentField.Value))
						{
							bool isMultiple = items.DocumentField.PrjDocSettingUserField.UserField.Type == UserFieldType.Multiple ? true : false;
							// The recycled view may be a detail cell, in which case a fresh
							// user-field layout is inflated instead.
							var multipleView = convertView as Views.DocumentFilterUserFieldItem;
							if (multipleView == null)
								multipleView = (Views.DocumentFilterUserFieldItem)LayoutInflater.From(parent.Context).Inflate(Resource.Layout.DocumentFilterUserField, parent, false);
							multipleView.TitleText.Text = items.DocumentField.PrjDocSettingUserField.UserField.Description;
							// Multiple-type values are pipe separated, so "A|B" is shown as two
							// lines.
							multipleView.ValueText.Text = isMultiple ? items.DocumentField.DisplayText.Replace("|", "\r\n") : items.DocumentField.DisplayText;
							if (isEdited)
							{
								multipleView.CheckIcon.SetImageResource(Resource.Drawable.checkmark);
								multipleView.CheckIcon.Visibility = ViewStates.Visible;
							}
							else
							{
								multipleView.CheckIcon.Visibility = ViewStates.Gone;
							}
							return multipleView;
						}
						else
						{
							itemCell.ModuleItem_Title.Text = items.DocumentField.PrjDocSettingUserField.UserField.Description;
						}
						break;
				}
                    // Empty text for free-entry types (Reference, Keyword, text or number dropdown
                    // fields) reads "No Value" with no arrow; every other type reads "No
                    // Selection" with an arrow.
                    if (string.IsNullOrEmpty(items.DocumentField.DisplayText))
                    {
						// Only FilterType.UserFieldDropDown is checked here; AdvancedSearchUserField with
						// an empty value falls to "No Selection".
						if (items.FilterType == FilterType.Reference ||
						   items.FilterType == FilterType.Keyword ||
						   (items.FilterType == FilterType.UserFieldDropDown &&
						   (items.DocumentField.PrjDocSettingUserField.UserField.Type == UserFieldType.Text ||
							items.DocumentField.PrjDocSettingUserField.UserField.Type == UserFieldType.Number)))
						{
							itemCell.ModuleItem_Value.Text = "No Value";
							itemCell.Accessory = ListViewItemAccessory.None;
						}
						else
						{
							itemCell.ModuleItem_Value.Text = "No Selection";
							itemCell.Accessory = ListViewItemAccessory.Arrow;
						}
                    }
                    else 
                    {
                        itemCell.ModuleItem_Value.Text = items.DocumentField.DisplayText;
                        itemCell.Accessory = ListViewItemAccessory.Arrow;
                    }
                
                if (isEdited)
                {
					itemCell.CheckIcon.SetImageResource(Resource.Drawable.checkmark);
                    itemCell.CheckIcon.Visibility = ViewStates.Visible;
                }
                else
                {
                    itemCell.CheckIcon.Visibility = ViewStates.Gone;
                }
                return itemCell;
            }
            // Reached only for header rows, which return the header view built above.
            return convertView;
		}

		public override int Count
		{
			get
			{
                return itemCount;
            }
		}

		/// <summary>
		/// Elements are left null; in this file only the array length, one entry per group, is
		/// read.
		/// </summary>
		public override Java.Lang.Object[] GetSections()
        {
            if (filterValues == null)
                return new Java.Lang.Object[0];
			return new Java.Lang.Object[filterValues.Count];
        }

		/// <summary>
		/// Counts value rows only; the header row is added by UpdateDataSource.
		/// </summary>
		public override int GetRowsInSection(int sectionIndex)
        {
			return filterValues[sectionIndex].ToList().Count;
        }

		public string TitleForHeader(int section)
		{
            // The group key picks the header text; e.g. an Action group is headed COLLABORATORS.
            FilterType filterType = filterValues[section].Key;
            switch (filterType)
            {
                case FilterType.Multivalue:
                    return string.Empty;
                case FilterType.Reference:
                    return REFERENCE;
                case FilterType.Action:
                    return COLLABORATORS;
                case FilterType.UserFieldDropDown:
                    return USERFIELDS;
                case FilterType.FormType:
                    return FORM_TYPE;
                case FilterType.DateCreated:
                case FilterType.DateModified:
                case FilterType.AdvancedSearchUserField:
                    break;
                case FilterType.Keyword:
                    return KEYWORDS;
            }
            return string.Empty;
        }
	}
}
