/*
 * Renders a sectioned picker list from either a list of ContactsModel (users under an index name)
 * or a list of DistributionModel (distributions under an index name). UpdateDataSource stores the
 * search text, the selected segment and the models, then counts one header plus the data rows of
 * each section. GetView turns a flat position into a header or a row, picks the row label by
 * segment and by whether a search is active, and for distribution rows wires add and view buttons
 * that act on the owning ContactViewFragment. Count is only cached by UpdateDataSource, so that
 * call must come before the list is drawn.
 */
using System.Collections;
using System.Collections.Generic;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Views.InputMethods;
using BaseAdapter = Android.Widget.BaseAdapter;

namespace LORDAVIO.Client.Android
{
	class ContactViewAdapter : IndexAdapter
	{
		string searchString;
		bool isSearching;
		/// <summary>
		/// Cached total of header and data rows; only UpdateDataSource sets it.
		/// </summary>
		int count;
		SelectedSegment selectedSegment;
		IEnumerable modles;
		ContactViewFragment fragment;

		public ContactViewAdapter(ContactViewFragment fragment) : base()
		{
			this.fragment = fragment;
		}
			
		#region Public methods

		/// <summary>
		/// modles is assigned before GetSections and GetRowsInSection run because both read it;
		/// each section adds its rows plus one header, so sections of 3 and 2 rows give count 4 + 3
		/// = 7.
		/// </summary>
		public void UpdateDataSource(string searchString, SelectedSegment selectedSegment, IEnumerable models)
		{
			this.searchString = searchString;
			this.selectedSegment = selectedSegment;
			this.modles = models;
			isSearching = !string.IsNullOrEmpty(searchString);
			var sectionCount = this.GetSections().Length;
			count = 0;
			for (int i = 0; i < sectionCount; i++) {
				count += GetRowsInSection(i) + 1;
			}

			this.NotifyDataSetChanged();
		}

		#endregion

		#region Override Methods
		public override Java.Lang.Object GetItem(int position)
		{
			return null;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override global::Android.Views.View GetView(int position, global::Android.Views.View convertView, ViewGroup parent)
		{
			ContactListItem itemView;
			if(convertView != null)
			{
				itemView = (ContactListItem)convertView;
			}
			else 
			{
				itemView = new ContactListItem(parent.Context);
			}

			// Hidden first so a recycled view that last showed a distribution row does not keep
			// its buttons; AddButton shows them again.
			itemView.AddBtn.Visibility = ViewStates.Gone;
			itemView.ViewBtn.Visibility = ViewStates.Gone;

			var sectionIndex = GetSectionForPosition(position);
			var sectionPosition = GetPositionForSection(sectionIndex);

			// A position equal to its section's starting position is that section's header; the
			// positions after it, up to the next header, are rows.
			var viewType = sectionPosition == position ? ViewType.Section : ViewType.Row;
			if ((int)viewType == 0)
			{	
				// 섹션일때
				(itemView.ItemValue.Parent as View).Visibility = ViewStates.Gone;
				itemView.HeadItem.Visibility = ViewStates.Visible;
				itemView.IsShowUnderLine = false;
				itemView.HeadItem.Text = TitleForHeader(sectionIndex);
				// Cleared so a header reused from a row keeps none of its click actions or its
				// section and row index.
				itemView.AddDistributionHandler = null;
				itemView.ViewDistributionHandler = null;
				itemView.Tag = null;
			}
			else
			{
				// 내容
				(itemView.ItemValue.Parent as View).Visibility = ViewStates.Visible;
				itemView.HeadItem.Visibility = ViewStates.Gone;
				// Row index within the section, skipping its header: a section starting at 4 and
				// position 6 give row 1.
				var newPosition = position - sectionPosition - 1;
				if(isSearching)
				{
					if(selectedSegment != SelectedSegment.List)
					{
						var user = (this.modles as IList<ContactsModel>)[sectionIndex].Users[newPosition];
						if(selectedSegment == SelectedSegment.Member)
						{
							itemView.ItemValue.SetText(UIHelper.Utility.HightLightTheKeyword(user.GlobalUser.DisplayName, searchString), TextView.BufferType.Spannable);
						}
						else if(selectedSegment == SelectedSegment.Company)
						{
							itemView.ItemValue.Text = user.GlobalUser == null ? "Select all" : user.GlobalUser.DisplayName;
						}
						else if(selectedSegment == SelectedSegment.Group)
						{
							// During a search, row 0 reads "Select all" only if it also has no
							// GlobalUser and a non-zero Id; other users lacking a GlobalUser show
							// PrjUserCode.
							itemView.ItemValue.Text = newPosition == 0 && user.GlobalUser == null && user.Id != 0 ? "Select all" : user.GlobalUser == null ? user.PrjUserCode : user.GlobalUser.DisplayName;
						}
					}
					else
					{
						var distribution = (this.modles as IList<DistributionModel>)[sectionIndex].Distributions[newPosition];
						itemView.ItemValue.Text = distribution.Name;
						AddButton(itemView, distribution);
					}
				}
				else
				{
					if(selectedSegment != SelectedSegment.List)
					{
						var user = (this.modles as IList<ContactsModel>)[sectionIndex].Users[newPosition];
						if(selectedSegment == SelectedSegment.Member)
						{
							itemView.ItemValue.Text = user.GlobalUser.DisplayName;
						}
						else if(selectedSegment == SelectedSegment.Company)
						{
							itemView.ItemValue.Text = user.GlobalUser == null ? "Select all" : user.GlobalUser.DisplayName;
						}
						else if(selectedSegment == SelectedSegment.Group)
						{
							// Without a search, row 0 of every Group section is labelled "Select
							// all" regardless of the user stored there.
							itemView.ItemValue.Text = newPosition == 0 ? "Select all" : user.GlobalUser == null ? user.PrjUserCode : user.GlobalUser.DisplayName;
						}
					}
					else
					{
						var distribution = (this.modles as IList<DistributionModel>)[sectionIndex].Distributions[newPosition];
						itemView.ItemValue.Text = distribution.Name;
						AddButton(itemView, distribution);
					}
				}

				itemView.Tag = new IndexTag() { Section = sectionIndex, Row = newPosition };
			}
			return itemView;
		}

		/// <summary>
		/// Shows both buttons and rebinds their handlers to this distribution, replacing whatever a
		/// recycled view held.
		/// </summary>
		private void AddButton(ContactListItem itemView, Distribution data)
		{
			itemView.AddBtn.Visibility = ViewStates.Visible;
			itemView.ViewBtn.Visibility = ViewStates.Visible;

            itemView.AddDistributionHandler = () => {
				// Action-info and detail sources receive the distribution when the source fragment
				// has the expected type, then the picker is dismissed; form and filter sources
				// return without doing either.
				switch (fragment.SourceViewType)
				{
					case SourceFragmentType.ActionInfoView:
                        if (fragment.SourceViewController is DocDetailEditActionFragment)
                        {
                            var vc = fragment.SourceViewController as DocDetailEditActionFragment;
                            vc.MyDistribution = data;
                        }
                        fragment.Dismiss();
						break;
					case SourceFragmentType.FormView:
						return;
					case SourceFragmentType.DetailView:
                        if (fragment.SourceViewController is DocDetailTabFragment)
                        {
                            var vc = fragment.SourceViewController as DocDetailTabFragment;
                            vc.MyDistribution = data;
                        }
                        fragment.Dismiss();
						break;
					case SourceFragmentType.FilterView:
						return;
				}
			};

			itemView.ViewDistributionHandler = () => {
				var dialog = new ShowDistributionFragment();
				dialog.ShowDistribution = data;
				dialog.Show(fragment.FragmentManager, "ViewDistribution");
			};
		}

		#endregion

		#region override function
		/// <summary>
		/// Reads the cached value, so the list sees 0 rows until UpdateDataSource has run.
		/// </summary>
		public override int Count {
            get { return count; }

		}

		/// <summary>
		/// Tries the contact list first and falls back to the distribution list, the same order
		/// GetSections and GetRowsInSection use.
		/// </summary>
		string TitleForHeader(int sectionIndex)
		{
			var targetUsers = this.modles as IList<ContactsModel>;
			if(targetUsers != null)
			{
				return targetUsers[sectionIndex].IndexName;
			}
			else 
			{
				var targetDistribution = this.modles as IList<DistributionModel>;
				return targetDistribution[sectionIndex].IndexName;
			}
		}

        /// <summary>
        /// The array holds only nulls; UpdateDataSource reads just its length, which is zero
        /// without models and one per section otherwise.
        /// </summary>
        public override Java.Lang.Object[] GetSections()
		{
         	if(modles == null) return new Java.Lang.Object[0];

            int sectionCount = 0;

            var targetUsers = this.modles as IList<ContactsModel>;
            if(targetUsers != null)
            {
                sectionCount = targetUsers.Count;
            }
            else 
            {
                var targetDistribution = this.modles as IList<DistributionModel>;
                sectionCount = targetDistribution.Count;
            }

			return new Java.Lang.Object[sectionCount];
		}

		public override int GetRowsInSection(int sectionIndex)
		{
			var targetUsers = this.modles as IList<ContactsModel>;
			if(targetUsers != null)
			{
                return targetUsers[sectionIndex].Users.Count;
			}
			else 
			{
				var targetDistribution = this.modles as IList<DistributionModel>;
                return targetDistribution[sectionIndex].Distributions.Count;
			}
            
		}
		#endregion
	}
}
