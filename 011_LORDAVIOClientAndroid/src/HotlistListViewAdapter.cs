/*
 * Feeds the hotlist's sectioned list, where every group in the fragment's DoucmentsGoups becomes
 * one header row followed by its document rows. Counts, titles and documents are read from the
 * fragment on each call. Whatever DoucmentsGoups returns at that moment, the full groups or the
 * search-filtered copy, is what gets drawn. Document rows are slide layouts whose Approve and
 * Reject buttons pass the bound document back to the fragment's EnqueueApprovalDocumentStatus.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;

using Java.Lang;
using Color = Android.Graphics.Color;
using Object = Java.Lang.Object;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;

namespace LORDAVIO.Client.Android
{
	class HotlistListViewAdapter : IndexAdapter
	{
		const string EDIT_BUTTON_REJECt = "Reject";
		const string EDIT_BUTTON_APPROVE = "Approve";

		HotlistListViewFragment fragment;

		/// <summary>
		/// Document from the most recent Reject tap; the confirmation callback reads this field
		/// rather than a captured value, so it acts on whichever document was stored last.
		/// </summary>
		CxDocument rejectDocument;

		public HotlistListViewAdapter(HotlistListViewFragment fragment)
		{
			this.fragment = fragment;
		}

		/// <summary>
		/// The flat list position is turned into section and item indexes by the inherited
		/// GetSectionForPosition and GetItemForPosition, then rendered as a header or a document
		/// row.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			ViewType viewType = getViewType(position);

			var section = GetSectionForPosition(position);
			var item = GetItemForPosition(position);

			if (viewType == ViewType.HEADER)
			{
				var textView = convertView as TextView;

				// A recycled view is reused only if it is already a TextView; otherwise a new
				// header is inflated.
				if (textView == null)
				{
					textView = LayoutInflater.From(fragment.Activity).Inflate(Resource.Layout.index_grid_item, null) as TextView;
				}

				textView.Text = TitleForHeader(section);
				return textView;
			}
			else
			{
				var docData = fragment.DoucmentsGoups[section].Items[item];

				// Only a recycled SlideItemLayout is reused; anything else, such as a header view,
				// gets a freshly inflated row and a new holder.
				if (!(convertView is SlideItemLayout))
				{
					convertView = LayoutInflater.From(fragment.Activity).Inflate(Resource.Layout.document_listview_item,
							parent, false);

					#region Fill HotListViewDetailItem

					HotListViewDetailItem holder = new HotListViewDetailItem
							{
								Title = convertView.FindViewById<TextView>(Resource.Id.documentTitle),
								REF = convertView.FindViewById<TextView>(Resource.Id.documentReferenceTextView),
								DUE = convertView.FindViewById<TextView>(Resource.Id.documentDueTextView),
								ACTION = convertView.FindViewById<TextView>(Resource.Id.documentActionValue),
								STATUS = convertView.FindViewById<TextView>(Resource.Id.documentStatusValue),
								UnderLine = convertView.FindViewById(Resource.Id.underline_strip),
								ACTIONTiTLE = convertView.FindViewById<TextView>(Resource.Id.documentActionLabel),
								ATTACHTMENTICON = convertView.FindViewById<ImageView>(Resource.Id.attachmentIndicator),
								DocConfilict = convertView.FindViewById<ImageView>(Resource.Id.document_confilict),
								Accessory = convertView.FindViewById<ImageView>(Resource.Id.accessoryType),
								REJECTBTN = convertView.FindViewById<TextView>(Resource.Id.reject_edit_button),
								APPROVEBTN = convertView.FindViewById<TextView>(Resource.Id.approve_edit_button),
							};
					// These click handlers are attached once per inflated row and call through the
					// holder's delegates, which are reassigned on every bind below, so a recycled
					// row acts on the document it currently shows.
					holder.REJECTBTN.Click += (s, e) =>
					{
						holder.RejectAction();
					};
					holder.APPROVEBTN.Click += (s, e) =>
					{
						holder.ApproveAction();
					};
					#endregion

					convertView.Tag = holder;

				}


				HotListViewDetailItem cacheHolder = (HotListViewDetailItem)convertView.Tag;

				cacheHolder.ApproveAction = () =>
				{
					(convertView as SlideItemLayout).SmoothCloseMenu();

					fragment.EnqueueApprovalDocumentStatus(docData, ApprovalStatus.Pass);
				};

				cacheHolder.RejectAction = () =>
				{
					rejectDocument = docData;

					new AlertView("Rejecting Doucment", "Do you want to Reject this doucment and send it back to the Author?", null, new string[] { "No", "Yes" }, null,

							fragment.Activity, AlertViewStyle.Alert, (s, e) =>
							{
								// 1 is the position of "Yes" in the button array passed above; any
								// other answer leaves the document untouched.
								if (e == 1)
								{
									(convertView as SlideItemLayout).SmoothCloseMenu();
									fragment.EnqueueApprovalDocumentStatus(rejectDocument, ApprovalStatus.Reject);
								}
							}).Show();
				};

				// While searching, the text turns gray and the search string is highlighted inside
				// the title and reference.
				if (fragment.IsSearch)
				{
					cacheHolder.Title.SetTextColor(Color.Gray);
					cacheHolder.REF.SetTextColor(Color.Gray);
					cacheHolder.STATUS.SetTextColor(Color.Gray);
					cacheHolder.ACTION.SetTextColor(Color.Gray);

					cacheHolder.Title.SetText(UIHelper.Utility.HightLightTheKeyword(docData.Title, fragment.ForSearchString), TextView.BufferType.Spannable);
					cacheHolder.REF.SetText(UIHelper.Utility.HightLightTheKeyword(docData.Reference, fragment.ForSearchString), TextView.BufferType.Spannable);
				}
				else
				{
					cacheHolder.Title.SetTextColor(Color.Black);
					cacheHolder.REF.SetTextColor(Color.Black);
					cacheHolder.STATUS.SetTextColor(fragment.Activity.Resources.GetColor(Resource.Color.CXTextColor));
					cacheHolder.ACTION.SetTextColor(fragment.Activity.Resources.GetColor(Resource.Color.CXTextColor));

					cacheHolder.Title.Text = docData.Title;
					cacheHolder.REF.Text = docData.Reference;
				}

				cacheHolder.IsForApprove = fragment.IsForApproval;
				cacheHolder.DUE.Text = Utilities.FriendlyDateFormat(docData.DueDate).ToUpper();
				cacheHolder.STATUS.Text = docData.PrjDocSettingDocStatus.DocumentStatus.Name;
				// In approval mode the second label shows the author: the stored author name
				// first, replaced by the project user's display name when the lookup by code finds
				// one.
				if (fragment.IsForApproval)
				{
					cacheHolder.ACTIONTiTLE.Hint = "AUTHOR";
					cacheHolder.ACTION.Text = docData.AuthorPrjUserName;

					int projectID = fragment.CurrentProjectID;
                    string userCode = docData.AuthorPrjUserCode;

                    var prjUser = Ioc.Resolve<IPrjUserService>().GetPrjUserByCode(projectID, userCode);
                    if (prjUser != null)
                    {
						cacheHolder.ACTION.Text = prjUser.GlobalUser.DisplayName;
                    }
                }
				else
				{
					cacheHolder.ACTIONTiTLE.Hint = "ACTION";
					cacheHolder.ACTION.Text = fragment.CurrentUser.GlobalUser.DisplayName;
				}

				// Invisible rather than Gone, so the icon keeps its space in the row layout.
				if (docData.Attachments.Count() > 0)
				{
					cacheHolder.ATTACHTMENTICON.Visibility = ViewStates.Visible;
				}
				else
				{
					cacheHolder.ATTACHTMENTICON.Visibility = ViewStates.Invisible;
				}

				// A conflicting document shows the conflict icon in place of the accessory icon.
				if (docData.IsConflict)
				{
					cacheHolder.DocConfilict.Visibility = ViewStates.Visible;
					cacheHolder.Accessory.Visibility = ViewStates.Gone;
				}
				else
				{
					cacheHolder.DocConfilict.Visibility = ViewStates.Gone;
					cacheHolder.Accessory.Visibility = ViewStates.Visible;
				}

				convertView.Tag = cacheHolder;

				return convertView;
			}
		}

		/// <summary>
		/// One header row plus its items per section; groups of 3 and 2 documents give
		/// (3+1)+(2+1)=7 rows.
		/// </summary>
		public override int Count
		{
			get
			{
				var count = 0;

				for (int i = 0; i < GetSections().Length; i++)
				{
					count += GetRowsInSection(i) + 1;
				}

				return count;
			}
		}

		/// <summary>
		/// Only the array's length is used, and its elements stay null; with no groups loaded the
		/// list has no rows.
		/// </summary>
		public override Object[] GetSections()
		{
			if (fragment.DoucmentsGoups != null)
			{
				return new Object[fragment.DoucmentsGoups.Count];
			}
			else
			{
				return new Object[0];
			}
		}

		public override int GetRowsInSection(int sectionIndex)
		{
			return fragment.DoucmentsGoups[sectionIndex].Items.Count;
		}

		public string TitleForHeader(int section)
		{
			return fragment.DoucmentsGoups[section].Name;
		}
	}
}
