/*
 * Shows grouped filter values as a sectioned list in which each group gets a header row followed
 * by one row per value. UpdateDataSource must be called first: it stores the groups, the edit flag
 * and the list of marked indexes, then precomputes the row count that Count reports. GetView maps
 * a flat position to a section and a row using the base index adapter, builds a header or a value
 * cell, and in edit mode shows a check icon on each value cell. TitleForHeader supplies the header
 * text for each group key.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.IOS.Common;

using CXApi = LORDAVIO.Client.Connector.CXApi;
namespace LORDAVIO.Client.Android
{
    public class PublicationSpaceSearchAdatper : IndexAdapter
    {
        const string COLLABORATORS = "Collaborators";
        const string USERFIELDS = "Custom Fields";
        const string DETAILS = "Details";

        /// <summary>
        /// Total rows, headers included, cached by UpdateDataSource; it stays zero until that
        /// method has run with at least one group.
        /// </summary>
        int itemCount;

        /// <summary>
        /// Each grouping is one section, and its key decides the header title.
        /// </summary>
        IList<IGrouping<FilterType, FilterValue>> _filterValues;

        bool _isEdited;

        /// <summary>
        /// Holds the ObservableIndex values of the rows that get the alternate check icon while in
        /// edit mode.
        /// </summary>
        IList<int> _editListItems;

        public PublicationSpaceSearchAdatper() : base() { }
        public void UpdateDataSource(IList<IGrouping<FilterType, FilterValue>> filterValues, bool isEdited, IList<int> editListItems)
        {
            _filterValues = filterValues;
            _isEdited = isEdited;
            // A null list is replaced by an empty one, so the Contains calls in GetView never
            // receive a null list.
            _editListItems = editListItems != null ? editListItems : new List<int>();
            itemCount = 0;
            if (filterValues != null && filterValues.Any())
            {
                // Each section adds its values plus one header row; for example, groups of 3 and 2
                // values give (3+1)+(2+1)=7.
                for (var section = 0; section < GetSections().Length; section++)
                {
                    itemCount += GetRowsInSection(section) + 1;
                }
            }
            // The list view is asked to reload only after itemCount is updated, so that Count
            // matches the new data.
            NotifyDataSetChanged();
        }

        

        public override int Count
        {
            get
            {
                return itemCount;
            }
        }
        /// <summary>
        /// This requires _filterValues to be set. UpdateDataSource only calls it when the groups
        /// are non-null and non-empty.
        /// </summary>
        public override int GetRowsInSection(int sectionIndex)
        {
            return _filterValues[sectionIndex].ToList().Count;

        }
        /// <summary>
        /// The array elements are left null. Within this file only its Length, one entry per group,
        /// is read.
        /// </summary>
        public override Java.Lang.Object[] GetSections()
        {
            if (_filterValues == null)
            {
                return new Java.Lang.Object[] { };
            }
            return new Java.Lang.Object[_filterValues.Count];
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var headerView = convertView;
            var cellView = convertView;

            var sectionIndex = GetSectionForPosition(position);
            var titleHeaderViewPosition = GetPositionForSection(sectionIndex);
            // The first position of a section is its header. Every later position in the section
            // is a value row.
            var viewType = titleHeaderViewPosition == position ? ViewType.Header : ViewType.Cell;
            if (viewType == ViewType.Header)
            {
                if (!(headerView is LockHeaderView))
                {
                    headerView = new LockHeaderView(parent.Context);
                }
                (headerView as LockHeaderView).SwitchButton.Visibility = ViewStates.Gone;
                (headerView as LockHeaderView).ItemValue.Text = TitleForHeader(sectionIndex);
                return headerView;
            }

            // The header takes the section's first position, so the row right after it gets index
            // 0. For example, a header at 4 and a position of 6 give index 1.
            var index = position - titleHeaderViewPosition - 1;

            var values = _filterValues[sectionIndex].ToList();
            var value = values[index];

            var itemCell = cellView as DocDetailItemCell;

            if (itemCell == null)
            {
                itemCell = new DocDetailItemCell(parent.Context);
            }
            switch (value.FilterType)
            {
                case FilterType.Status:
                    itemCell.ModuleItem_Title.Text = "Status";
                    break;
                case FilterType.Extented:
                    // An Id of -2 gives the title "Action", and any other Id gives "Info".
                    if(value.DocumentField.PrjDocSettingUserField.Id == -2)
                    {
                        itemCell.ModuleItem_Title.Text = "Action";
                    }
                    else
                    {
                        itemCell.ModuleItem_Title.Text = "Info";
                    }
                    break;
                case FilterType.Details:
                    itemCell.ModuleItem_Title.Text = value.DocumentField.PrjDocSettingUserField.UserField.Description;
                    break;
                case FilterType.UserFields:
                    if (!string.IsNullOrEmpty(value.DocumentField.Value))
                    {
                        // A user field that has a value uses its own inflated layout and returns
                        // early. A recycled view is reused only when it is already of that type.
                        var userFieldCell = convertView as DocumentFilterUserFieldItem;
                        if (userFieldCell == null)
                        {
                            userFieldCell = (DocumentFilterUserFieldItem)LayoutInflater.From(parent.Context).Inflate(Resource.Layout.UserFieldFilterItemCell, parent, false);
                        }
                        userFieldCell.TitleText.Text = value.DocumentField.PrjDocSettingUserField.UserField.Description;
                        userFieldCell.ValueText.Text = value.DocumentField.DisplayText;

                        if (_isEdited)
                        {
                            if (_editListItems.Contains(value.ObservableIndex))
                            {
                                userFieldCell.CheckIcon.SetImageResource(Resource.Drawable.uncheckmark3);
                            }
                            else
                            {
                                userFieldCell.CheckIcon.SetImageResource(Resource.Drawable.checkmark);
                            }
                            userFieldCell.CheckIcon.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            userFieldCell.CheckIcon.Visibility = ViewStates.Gone;
                        }

                        return userFieldCell;
                    }
                    itemCell.ModuleItem_Title.Text = value.DocumentField.PrjDocSettingUserField.UserField.Description;
                    break;
            }
            // This fallback applies to every value that reaches this point, including Status and
            // Extented rows. Text-like field types read "No Value" when empty, and every other
            // type reads "No Selection".
            if (string.IsNullOrEmpty(value.DocumentField.Value))
            {
                if (value.DocumentField.PrjDocSettingUserField.UserField.Type == CXApi.UserFieldType.Text
                    || value.DocumentField.PrjDocSettingUserField.UserField.Type == CXApi.UserFieldType.MultiLine
                    || value.DocumentField.PrjDocSettingUserField.UserField.Type == CXApi.UserFieldType.Numeric
                    || value.DocumentField.PrjDocSettingUserField.UserField.Type == CXApi.UserFieldType.AutoIncrement)
                {
                    itemCell.ModuleItem_Value.Text = "No Value";
                }
                else
                {
                    itemCell.ModuleItem_Value.Text = "No Selection";
                }
            }
            else
            {
                itemCell.ModuleItem_Value.Text = value.DocumentField.DisplayText;
            }

            // In edit mode, rows whose ObservableIndex is in _editListItems show the uncheckmark3
            // image and all other rows show the checkmark. Outside edit mode the icon is hidden.
            if (_isEdited)
            {
                if (_editListItems.Contains(value.ObservableIndex))
                {
                    itemCell.CheckIcon.SetImageResource(Resource.Drawable.uncheckmark3);
                }
                else
                {
                    itemCell.CheckIcon.SetImageResource(Resource.Drawable.checkmark);
                }
                itemCell.CheckIcon.Visibility = ViewStates.Visible;
            }
            else
            {
                itemCell.CheckIcon.Visibility = ViewStates.Gone;
            }

            return itemCell;


        }

        public string TitleForHeader(int section)
        {
            // The Status group has no header text, and any key not listed here also falls through
            // to an empty title.
            switch ((_filterValues[section].Key))
            {
                case FilterType.Status:
                    return string.Empty;
                case FilterType.Extented:
                    return COLLABORATORS;
                case FilterType.UserFields:
                    return USERFIELDS;
                case FilterType.Details:
                    return DETAILS;
                default:
                    break;
            }
            return string.Empty;
        }

    }
}
