/*
 * Flattens the found companies into one scrolling list in which each company takes a header
 * position followed by one position per user. UpdateDataSource replaces the data and refreshes the
 * list, Count sums the positions and GetView decides from the section's start position whether a
 * row is a header or a user. For example, companies with 2 and 3 users give a Count of 7.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.UIHelper;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// The contacts a typed search finds while the detail tab's Action or Info is edited: one section per company
    /// (its name as header), its users as rows with the search term highlighted.
    /// </summary>
    internal class DocDetailActionAndInfoAdapter : IndexAdapter
    {
        private IList<ContactsModel> companies = new List<ContactsModel>();
        private string searchString = string.Empty;

        public void UpdateDataSource(IList<ContactsModel> companies, string searchString)
        {
            // A null list becomes empty, so Count and GetSections return 0 and do not fail.
            this.companies = companies ?? new List<ContactsModel>();
            // A null search term becomes empty before it is trimmed in GetView.
            this.searchString = searchString ?? string.Empty;
            NotifyDataSetChanged();
        }

        public override int Count
        {
            get
            {
                int count = 0;
                for (int i = 0; i < companies.Count; i++)
                {
                    // The +1 counts the company's header position.
                    count += GetRowsInSection(i) + 1;
                }
                return count;
            }
        }

        public override Java.Lang.Object[] GetSections()
        {
            // Only the array's length, one per company, is used; its elements stay null.
            return new Java.Lang.Object[companies.Count];
        }

        public override int GetRowsInSection(int sectionIndex)
        {
            return companies[sectionIndex].Users.Count;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Rows are reused, so the add and view buttons are hidden again on every call.
            var itemView = convertView as ContactListItem ?? new ContactListItem(parent.Context);
            itemView.AddBtn.Visibility = ViewStates.Gone;
            itemView.ViewBtn.Visibility = ViewStates.Gone;
            var section = GetSectionForPosition(position);
            var sectionPosition = GetPositionForSection(section);
            if (sectionPosition == position)
            {
                ((View)itemView.ItemValue.Parent).Visibility = ViewStates.Gone;
                itemView.HeadItem.Visibility = ViewStates.Visible;
                itemView.HeadItem.Text = companies[section].IndexName;
            }
            else
            {
                ((View)itemView.ItemValue.Parent).Visibility = ViewStates.Visible;
                itemView.HeadItem.Visibility = ViewStates.Gone;
                // Subtracting the header: the second row after a header maps to user index 1.
                var user = companies[section].Users[position - sectionPosition - 1];
                // When a user has no GlobalUser, its Description is shown instead.
                var name = user.GlobalUser != null ? user.GlobalUser.DisplayName : user.Description;
                // The term is trimmed so that surrounding blanks still allow a match, and the
                // Spannable buffer keeps the highlight spans.
                itemView.ItemValue.SetText(Utility.HightLightTheKeyword(name, searchString.Trim()), TextView.BufferType.Spannable);
            }
            return itemView;
        }
    }
}
