/*
 * Shows conflicting client and server values as a sectioned list of radio choices and records the
 * winning side in each item's ProposedValue. Each group in conflictItems becomes a section headed
 * by its key, and each item takes three rows in turn: title, client value, server value. So row /
 * 3 finds the item and row % 3 finds the cell kind. One extra section after the groups holds a
 * two-radio header that picks the client or server side for every item. Taps reach RowSelected or
 * OnClick, which clear the batch radios when a choice flips and then call SelectConflictItem.
 */
using Android.Views;
using System;
using System.Linq;
using Android.Widget;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.UIManagers;

using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using Android.Content;
using Android.Graphics;
using System.Collections.Generic;
using Java.Lang;

namespace LORDAVIO.Client.Android
{
	public class ConflictListAdapter : IndexAdapter, View.IOnClickListener
	{
		public enum ConflictItemCellType
		{
			Title,
			Client,
			Server,
			None
		}

		const string TITLE_CELL_IDENTIFIER = "Title_Cell_Identifier";
		const string CONTENT_CELL_IDENTIFIER = "Content_Cell_Identifier";
		const string CONTENT_CASCADE_CELL_IDENTIFIER = "Cascade_Cell_Identifier";
		const string CONTENT_ADDRESS_CELL_IDENTIFIER = "Address_Cell_Identifier";
		const string BATCH_SELECT_CELL_IDENTIFIER = "Batch_Select_Cell_Identifier";

		/// <summary>
		/// Batch radio state is kept across rebinds and read by GetView; ClearBatchSelectIfNeeded
		/// resets both flags when a single item's choice flips.
		/// </summary>
		bool _isBatchLeftSelected;
		bool _isBatchRightSelected;

		/// <summary>
		/// Holds one group key and its items per section. GetView, Count and the selection methods
		/// all index into it by section, so its order is the on-screen order.
		/// </summary>
		List<KeyValuePair<string, List<ConflictItem>>> conflictItems;
		public ConflictListAdapter (List<KeyValuePair<string, List<ConflictItem>>> conflictItems)
		{
			this.conflictItems = conflictItems;
		}

		public override View GetView(int position, View convertView,ViewGroup parent)
		{
			ViewType viewType = getViewType (position);
			var section = base.GetSectionForPosition (position);

			// Recomputed on each bind: true if any Reference-type item in any group has
			// DisableForceServer set. When true, client cells draw grey and get no click listener,
			// and the left (client) batch radio gets no listener, so the client side cannot be
			// picked by tapping.
			var disableForceServer = conflictItems.Any (x => x.Value.Any (y => y.Type == ConflictType.Reference && y.DisableForceServer));

			if (viewType == ViewType.SECTION)
			{
				// A non-batch section header is a plain TextView carrying the group key.
				if (!IsBatchSelectSection (section)) 
				{
					TextView section_textView = convertView as TextView;
					if (section_textView == null)
					{
						section_textView = new TextView(parent.Context);
						AbsListView.LayoutParams param = new AbsListView.LayoutParams(AbsListView.LayoutParams.MatchParent, AbsListView.LayoutParams.WrapContent);
						section_textView.SetPadding (Utility.dip2px (parent.Context, 15), Utility.dip2px (parent.Context, 5), 0, Utility.dip2px (parent.Context, 5));
						section_textView.SetTextColor (Color.Black);
						section_textView.SetTypeface (Typeface.Default, TypefaceStyle.Bold);
						section_textView.LayoutParameters = param;
					}
					// Size and background are set outside the creation branch, so a reused
					// TextView always takes this row's look, whatever it showed before.
					section_textView.SetTextSize (global::Android.Util.ComplexUnitType.Sp, 16);
					section_textView.SetBackgroundResource (Resource.Drawable.rounded_rectangle_section_header_bg);
					section_textView.Text = conflictItems [section].Key;
					return section_textView;
				}

				// The batch section header is the two-radio layout. Its radios read the stored
				// batch flags, and taps on them land in OnClick.
				var viewHolder = ViewHolder.get (parent.Context, convertView, parent,
					Resource.Layout.conflict_batchselect_section_cell, position);
				var leftSelectionButton = viewHolder.getView<ImageView>(Resource.Id.conflict_left_selection);
				var rightSelectionButton = viewHolder.getView<ImageView>(Resource.Id.conflict_right_selection);

				leftSelectionButton.SetImageResource(_isBatchLeftSelected ? Resource.Drawable.radio_on : Resource.Drawable.radio_off);
				rightSelectionButton.SetImageResource(_isBatchRightSelected ? Resource.Drawable.radio_on : Resource.Drawable.radio_off);

				if (disableForceServer) 
				{
					// This clears any listener a recycled view may still hold, and the label turns
					// grey to match.
					leftSelectionButton.SetOnClickListener (null);
					var leftSelectionLabel = viewHolder.getView<TextView> (Resource.Id.conflict_left_selection_label);
					leftSelectionLabel.SetTextColor (Color.Gray);
				} 
				else 
				{
					leftSelectionButton.SetOnClickListener (this);
				}
				rightSelectionButton.SetOnClickListener (this);
				
				return viewHolder.getConvertView();
			}

			// Below the header, the position maps to a row within the section. GetCellIdentifier
			// and GetConflictItemCellType then use row % 3 to choose the layout and the side.
			var row  = GetItemForPosition (position);
			var cellIdentifier = GetCellIdentifier (section, row);
			if (cellIdentifier == TITLE_CELL_IDENTIFIER) 
			{
				TextView section_textView = convertView as TextView;
				if (section_textView == null)
				{
					section_textView = new TextView(parent.Context);
					AbsListView.LayoutParams param = new AbsListView.LayoutParams(AbsListView.LayoutParams.MatchParent, AbsListView.LayoutParams.WrapContent);
					section_textView.SetPadding (Utility.dip2px (parent.Context, 15), Utility.dip2px (parent.Context, 5), 0, Utility.dip2px (parent.Context, 5));
					section_textView.SetTextColor (Color.Black);
					section_textView.SetTypeface (Typeface.Default, TypefaceStyle.Bold);
					section_textView.LayoutParameters = param;
				}
				section_textView.SetTextSize (global::Android.Util.ComplexUnitType.Sp, 13);
				section_textView.SetBackgroundResource (Resource.Drawable.rounded_rectangle_section_cell_bg);
				section_textView.Text = GetConflictItem (section, row).Title;
				return section_textView;
			}
			else 
			{
				var conflictItem = GetConflictItem (section, row);
				var cellType = GetConflictItemCellType (section, row);
				switch (cellIdentifier)
				{
					// Address cells show two lines. Replace removes every occurrence of the marker
					// strings, not only a leading one.
					case CONTENT_ADDRESS_CELL_IDENTIFIER: 
						{
							var viewHolder = ViewHolder.get (parent.Context, convertView, parent,
								                 Resource.Layout.conflict_address_resolve_cell, position);
							var selectionButton = viewHolder.getView<ImageView> (Resource.Id.conflict_item_selection);
							var fromAddressTextView = viewHolder.getView<TextView> (Resource.Id.conflict_item_from_address);
							var toAddressTextView = viewHolder.getView<TextView> (Resource.Id.conflict_item_to_address);

							// Text is reset to black on every bind, so a recycled grey row does
							// not stay grey.
							fromAddressTextView.SetTextColor (Color.Black);
							toAddressTextView.SetTextColor (Color.Black);

							var sourceTextView = viewHolder.getView<TextView> (Resource.Id.conflict_item_source);
							if (cellType == ConflictItemCellType.Client) 
							{
								sourceTextView.Text = "on the Phone";
								if (disableForceServer) 
								{
									fromAddressTextView.SetTextColor (Color.Gray);
									toAddressTextView.SetTextColor (Color.Gray);
								}
								fromAddressTextView.Text = conflictItem.ClientValue.DisplayText.Replace ("ACTION:", string.Empty);
								toAddressTextView.Text = conflictItem.ClientValue.DisplayTextInfo.Replace ("INFO:", string.Empty);
							} 
							else 
							{
								sourceTextView.Text = "on Contoso LORDAVIO";
								fromAddressTextView.Text = conflictItem.ServerValue.DisplayText.Replace ("ACTION:", string.Empty);
								toAddressTextView.Text = conflictItem.ServerValue.DisplayTextInfo.Replace ("INFO:", string.Empty);
							}

							if (IsCellSelected (section, row)) 
							{
								selectionButton.SetImageResource (Resource.Drawable.radio_on);
							} 
							else 
							{
								selectionButton.SetImageResource (Resource.Drawable.radio_off);	
							}

							// The IndexTag lets OnClick map the tapped row back to its section and
							// row.
							viewHolder.getConvertView ().SetTag (Resource.Id.tag_index, new IndexTag { Section = section, Row = row });
							// Client cells under disableForceServer lose their listener, so
							// tapping them does nothing; every other cell routes taps to OnClick.
							if (cellType == ConflictItemCellType.Client & disableForceServer) 
							{
								viewHolder.getConvertView().SetOnClickListener(null);
							} 
							else 
							{
								viewHolder.getConvertView().SetOnClickListener(this);
							}

							return viewHolder.getConvertView ();
						}
					// Cascade cells list the value's slash-separated parts in a nested ListView.
					// Server values keep the default false flag, so only the client list can turn
					// grey.
					case CONTENT_CASCADE_CELL_IDENTIFIER: 
						{
							var viewHolder = ViewHolder.get (parent.Context, convertView, parent,
								Resource.Layout.conflict_cascade_resolve_cell, position);
							
							var selectionButton = viewHolder.getView<ImageView>(Resource.Id.conflict_item_selection);
							var sourceTextView = viewHolder.getView<TextView> (Resource.Id.conflict_item_source);
							var cascadingContainer = viewHolder.getView<ListView> (Resource.Id.conflict_item_cascading_values);
							var noSelectedText = viewHolder.getView<TextView> (Resource.Id.conflict_item_no_selected_value);

							if (cellType == ConflictItemCellType.Client) 
							{
								sourceTextView.Text = "on the Phone";
								UpdateFromConflictData (cascadingContainer, noSelectedText, conflictItem.ClientValue, disableForceServer);
							} 
							else 
							{
								sourceTextView.Text = "on Contoso LORDAVIO";
								UpdateFromConflictData (cascadingContainer, noSelectedText, conflictItem.ServerValue);
							}

							if (IsCellSelected (section, row)) 
							{
								selectionButton.SetImageResource (Resource.Drawable.radio_on);
							} 
							else 
							{
								selectionButton.SetImageResource (Resource.Drawable.radio_off);	
							}

							// The nested list is sized to all its rows after its adapter is
							// filled, because it sits inside a row of the outer list.
							SetListViewHeightBaseOnChildren (cascadingContainer);

							viewHolder.getConvertView ().SetTag (Resource.Id.tag_index, new IndexTag { Section = section, Row = row });
							if (cellType == ConflictItemCellType.Client & disableForceServer) 
							{
								viewHolder.getConvertView().SetOnClickListener (null);
							} 
							else 
							{
								viewHolder.getConvertView().SetOnClickListener (this);
							}

							return viewHolder.getConvertView ();
						}
					// Plain cells show DisplayText as a single value line.
					default: 
						{
							var viewHolder = ViewHolder.get (parent.Context, convertView, parent,
								Resource.Layout.conflict_item_cell, position);
							var selectionButton = viewHolder.getView<ImageView>(Resource.Id.conflict_item_selection);
							var valueTextView = viewHolder.getView<TextView> (Resource.Id.conflict_item_value);
							var sourceTextView = viewHolder.getView<TextView> (Resource.Id.conflict_item_source);

							valueTextView.SetTextColor (Color.Black);

							if (cellType == ConflictItemCellType.Client)
							{
								if (disableForceServer) 
								{
									valueTextView.SetTextColor (Color.Gray);
								}
								valueTextView.Text = conflictItem.ClientValue.DisplayText;
								sourceTextView.Text = "on the Phone";
							}
							else 
							{
								valueTextView.Text = conflictItem.ServerValue.DisplayText;
								sourceTextView.Text = "on Contoso LORDAVIO";
							}

							if (IsCellSelected (section, row)) 
							{
								selectionButton.SetImageResource (Resource.Drawable.radio_on);
							}
							else 
							{
								selectionButton.SetImageResource (Resource.Drawable.radio_off);	
							}

							viewHolder.getConvertView ().SetTag (Resource.Id.tag_index, new IndexTag { Section = section, Row = row });
							if (cellType == ConflictItemCellType.Client & disableForceServer) 
							{
								viewHolder.getConvertView().SetOnClickListener (null);
							} 
							else 
							{
								viewHolder.getConvertView().SetOnClickListener (this);
							}
							return viewHolder.getConvertView ();
						}
				}
			}
		}

		/// <summary>
		/// Each section but the last adds its header plus its rows. The last, the batch section,
		/// adds only its header position, where the batch radios are drawn. With groups of 1 and 2
		/// items: (3 + 1) + (6 + 1) + 1 = 12.
		/// </summary>
		public override int Count {
			get {
				var sum = 0;
				var numberOfSection = GetSections ().Length;
				for (int i = 0; i < numberOfSection; i++) 
				{
					if (i < numberOfSection - 1) 
					{
						sum += GetRowsInSection (i) + 1;
					} 
					else 
					{
						sum += 1;
					}
				}
				return sum;
			}
		}

		public override Java.Lang.Object[]  GetSections ()
		{
			// One slot per group plus the batch section. The entries stay null; only the length is
			// used.
			return new Java.Lang.Object[conflictItems.Count + 1];
		}

		public override int GetRowsInSection (int sectionIndex)
		{
			if (IsBatchSelectSection (sectionIndex)) 
			{
				return 1;
			}
			// Each item takes three rows: title, client and server.
			return conflictItems [sectionIndex].Value.Count () * 3;
		} 

		/// <summary>
		/// Splits DisplayText on "/" and drops empty parts, so "/A/B" gives A and B. With no parts
		/// left, the placeholder text shows and the list hides. Otherwise the list's existing
		/// CascadingUFAdapter is reused, or one is created.
		/// </summary>
		void UpdateFromConflictData(ListView cascadingContainer, TextView noSelectedText ,ConflictData conflictData, bool disableForceServer = false)
		{
			var dataList = new List<string> ();
			var split = conflictData.DisplayText.Split (new string[]{ "/" }, StringSplitOptions.None);
			for(var i = 0; i < split.Length; i++) 
			{
				if (!string.IsNullOrEmpty (split [i])) 
				{
					dataList.Add (split [i]);
				}
			}

			if (dataList.Count > 0) 
			{
				noSelectedText.Visibility = ViewStates.Gone;
				cascadingContainer.Visibility = ViewStates.Visible;
				var uFAdapter = cascadingContainer.Adapter as CascadingUFAdapter;
				if (uFAdapter == null) 
				{
					uFAdapter = new CascadingUFAdapter ();
					cascadingContainer.Adapter = uFAdapter;
				}
				uFAdapter.UpdateUFData (dataList, disableForceServer);
			} 
			else 
			{
				noSelectedText.Visibility = ViewStates.Visible;
				cascadingContainer.Visibility = ViewStates.Gone;
			}
		}

		void SetListViewHeightBaseOnChildren(ListView listview) 
		{
			// 获取Listview的适配器
			var listAdapter = listview.Adapter;
			if (listAdapter == null) 
			{
				return;
			}

			// Measure(0, 0) passes an unspecified measure spec, so each row reports its natural
			// height. The total adds one divider per row: three 40px rows with a 1px divider give
			// 123px.
			int totalHeight = 0;
			for (int size = 0; size < listAdapter.Count; size++) 
			{
				View listItem = listAdapter.GetView(size, null, listview);
				listItem.Measure(0, 0);
				totalHeight += listItem.MeasuredHeight;
			}

			totalHeight += listview.DividerHeight * listAdapter.Count;
			var layoutParams = listview.LayoutParameters;
			// A fixed height lets the nested list show every row at once instead of scrolling
			// inside the outer list.
			layoutParams.Height = totalHeight;
			listview.LayoutParameters = layoutParams;
		}

		/// <summary>
		/// Handles item clicks. It ignores the batch section and title rows, then applies the
		/// choice the same way OnClick does for tagged rows.
		/// </summary>
		public void RowSelected (ListView parent, AdapterView.ItemClickEventArgs e)
		{
			var section = GetSectionForPosition(e.Position);
			var row = GetItemForPosition (e.Position);

			if (IsBatchSelectSection (section)) 
			{
				return;
			}

			var cellType = GetConflictItemCellType (section, row);

			if (cellType != ConflictItemCellType.Client && cellType != ConflictItemCellType.Server) 
			{
				return;
			}
			ClearBatchSelectIfNeeded (parent, section, row, cellType);
			SelectConflictItem (parent, section, row, cellType);
		}

		public bool IsBatchSelectSection(int section)
		{
			// Any section at or past conflictItems.Count is the batch section; with two groups,
			// section 2 is the batch section.
			return section > conflictItems.Count () - 1;
		}

		public void ClearBatchSelectIfNeeded(ListView tableView, int sectionIndex, int row, ConflictItemCellType cellType)
		{
			var conflictItem = GetConflictItem (sectionIndex, row);
			// True when the tapped side differs from the item's current ProposedValue, meaning the
			// choice is about to flip. Only then are both batch radios cleared and the list
			// rebound.
			if ((conflictItem.ClientValue == conflictItem.ProposedValue && cellType == ConflictItemCellType.Server) || (conflictItem.ServerValue == conflictItem.ProposedValue && cellType == ConflictItemCellType.Client)) 
			{
				_isBatchLeftSelected = false;
				_isBatchRightSelected = false;
				NotifyDataSetChanged ();
			}
		}

		public void SelectConflictItem(ListView tableView, int section, int row, ConflictItemCellType cellType)
		{
			var conflictItem = GetConflictItem (section, row);
			// Adapter position of the cell is the section's position, plus one for its header,
			// plus the row. If the section is at 4, the client cell of its first item (row 1) is
			// at 6, and its server partner is at 7.
			var index = GetPositionForSection (section) + row + 1;
			var shouldClearSelectionIndex = 0;
			var firstVisiblePosition = tableView.FirstVisiblePosition;

			if (cellType == ConflictItemCellType.Client) 
			{
				conflictItem.ProposedValue = conflictItem.ClientValue;
				shouldClearSelectionIndex = index + 1;
			} 
			else 
			{
				conflictItem.ProposedValue = conflictItem.ServerValue;
				shouldClearSelectionIndex = index - 1;
			}

			// GetChildAt takes an index among the visible children, hence the subtraction; the
			// radio is read as the row's first child. Rows scrolled off screen give no view and
			// are skipped, and they take their state from IsCellSelected when next bound.
			var radioButton = (tableView.GetChildAt (index - firstVisiblePosition) as ViewGroup)?.GetChildAt(0) as ImageView; 
			if (radioButton != null) 
			{
				radioButton.SetImageResource (Resource.Drawable.radio_on);
			}

			radioButton = (tableView.GetChildAt (shouldClearSelectionIndex - firstVisiblePosition) as ViewGroup)?.GetChildAt(0) as ImageView;
			if (radioButton != null) 
			{
				radioButton.SetImageResource (Resource.Drawable.radio_off);
			}
		}

		/// <summary>
		/// Sets every item to its client or server value, then rebinds the whole list.
		/// </summary>
		public void BatchSelectConflictItems(ListView tableView, ConflictItemCellType cellType)
		{
			for (int i = 0; i < conflictItems.Count (); i++) 
			{
				var rows = conflictItems [i].Value;
				for (int j = 0; j < rows.Count (); j++) 
				{
					// This is the row of item j's client (1) or server (2) cell, which
					// GetConflictItem divides by 3 back to j: j = 2 with Server gives row 8, and 8
					// / 3 = 2. DisableForceServer is not checked here; when it is set, the left
					// radio has no listener and never triggers this call.
					var row = j * 3 + (int)cellType;
					var conflictItem = GetConflictItem (i, row); 
					conflictItem.ProposedValue = cellType == ConflictItemCellType.Client ? conflictItem.ClientValue : conflictItem.ServerValue;
				}
			}
			NotifyDataSetChanged ();
		}

		bool IsCellSelected(int section, int row)
		{
			if (IsBatchSelectSection (section)) 
			{
				return false;
			}

			// A cell is selected when ProposedValue compares equal with == to this cell's side.
			// Title rows fall through to false.
			var conflictItem = GetConflictItem (section, row);
			var cellType = GetConflictItemCellType (section, row);
			if (cellType == ConflictItemCellType.Client) 
			{
				return conflictItem.ClientValue == conflictItem.ProposedValue;
			} 
			else if (cellType == ConflictItemCellType.Server) 
			{
				return conflictItem.ServerValue == conflictItem.ProposedValue;
			}
			return false;
		}

		public ConflictItemCellType GetConflictItemCellType(int section, int row)
		{
			if (IsBatchSelectSection (section)) 
			{
				return ConflictItemCellType.None;
			}
			// row % 3 cycles title, client, server for each item; row 4 is the client cell of the
			// second item.
			switch (row % 3) 
			{
				case 0:
					return ConflictItemCellType.Title;
				case 1:
					return ConflictItemCellType.Client;
				case 2:
					return ConflictItemCellType.Server;
				default:
					return ConflictItemCellType.None;
			}

		}

		ConflictItem GetConflictItem(int indexPath, int row)
		{
			// Integer division maps an item's three rows to the same index: rows 3, 4 and 5 all
			// give item 1.
			var realRow = row / 3;
			return conflictItems [indexPath].Value [realRow];
		}

		string GetCellIdentifier(int indexPath, int row)
		{
			// This check comes first because conflictItems has no entry for the batch section, and
			// GetConflictItem would index past its end.
			if (IsBatchSelectSection (indexPath)) 
			{
				return BATCH_SELECT_CELL_IDENTIFIER;
			}

			var column = row % 3;
			var conflictItem = GetConflictItem (indexPath, row);

			switch (column) {
				case 0:
					return TITLE_CELL_IDENTIFIER;
				case 1:
					{
						// A value starting with "/" makes that side a cascade cell. Otherwise
						// break leaves the switch, and the item's Type chooses between address and
						// plain cells.
						if (!string.IsNullOrEmpty (conflictItem.ClientValue.Value) && conflictItem.ClientValue.Value.StartsWith ("/")) {
							return CONTENT_CASCADE_CELL_IDENTIFIER;
						}
						break;
					}
				case 2:
					{
						if (!string.IsNullOrEmpty (conflictItem.ServerValue.Value) && conflictItem.ServerValue.Value.StartsWith ("/")) {
							return CONTENT_CASCADE_CELL_IDENTIFIER;
						}
						break;
					}
			}
			return conflictItem.Type == ConflictType.Address ? CONTENT_ADDRESS_CELL_IDENTIFIER : CONTENT_CELL_IDENTIFIER;
		}

		/// <summary>
		/// Handles the two batch radios and the tagged content rows.
		/// </summary>
		public void OnClick (View v)
		{
			if (v.Id == Resource.Id.conflict_left_selection) 
			{
				_isBatchLeftSelected = true;
				((ImageView)v).SetImageResource (Resource.Drawable.radio_on);

				_isBatchRightSelected = false;
				((ImageView)((LinearLayout)((LinearLayout)v.Parent.Parent).GetChildAt (1)).GetChildAt (0)).SetImageResource (Resource.Drawable.radio_off);

				// Three parents up is taken as the list.
				BatchSelectConflictItems (v.Parent.Parent.Parent as ListView, ConflictItemCellType.Client);
			} 
			else if (v.Id == Resource.Id.conflict_right_selection) 
			{
				_isBatchLeftSelected = false;
				((ImageView)v).SetImageResource (Resource.Drawable.radio_on);

				_isBatchRightSelected = true;
				((ImageView)((LinearLayout)((LinearLayout)v.Parent.Parent).GetChildAt (0)).GetChildAt (0)).SetImageResource (Resource.Drawable.radio_off);

				BatchSelectConflictItems (v.Parent.Parent.Parent as ListView, ConflictItemCellType.Server);
			}
			else if (v.GetTag(Resource.Id.tag_index) != null) 
			{
				// The IndexTag is the one set in GetView. The tapped row's parent is taken as the
				// list for the radio updates.
				var indexPath = v.GetTag (Resource.Id.tag_index) as IndexTag;

				if (IsBatchSelectSection (indexPath.Section)) 
				{
					return;
				}

				var cellType = GetConflictItemCellType (indexPath.Section, indexPath.Row);

				if (cellType != ConflictItemCellType.Client && cellType != ConflictItemCellType.Server) 
				{
					return;
				}

				var listview = v.Parent as ListView;

				ClearBatchSelectIfNeeded (listview, indexPath.Section, indexPath.Row, cellType);
				SelectConflictItem (listview, indexPath.Section, indexPath.Row, cellType);
			}
		}
	}
}
