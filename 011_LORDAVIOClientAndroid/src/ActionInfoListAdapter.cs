/*
 * Supplies the rows of an addressee list shown by a DocDetailEditActionFragment, and reads all its
 * data and state from that fragment rather than holding any of its own. Count and GetView both
 * switch on fragment.IsSearching. While searching they read ListFilterAddress, with optional
 * keyword highlighting and no check mark. Otherwise they read ListAddressees, with bold styling,
 * per-row enable rules and a selection check mark in edit mode. Items are identified only by
 * position, so the fragment's lists and SelectedItems must agree with the positions the adapter
 * reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Android.UIHelper;
using Android.Text;
using Android.Text.Style;
using Java.Lang;
using Java.Util;

namespace LORDAVIO.Client.Android
{
    internal class ActionInfoListAdapter : BaseAdapter
    {
        /// <summary>
        /// Owning fragment; every list, flag and permission check below is read from it on each
        /// call, so the adapter keeps no copy of the data.
        /// </summary>
        DocDetailEditActionFragment fragment;
        public ActionInfoListAdapter(DocDetailEditActionFragment fragment)
        {
            this.fragment = fragment;
        }

        /// <summary>
        /// Returns the position itself as the item, so a caller gets the index back and must look
        /// the addressee up in the fragment's current list.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return (Java.Lang.Object)position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            Views.ActionInfoListItem cell;

            // A recycled row may still carry a previous item's disabled state, so interaction is
            // switched back on below before the rules are applied again.
            if (convertView != null)
            {
                cell = (Views.ActionInfoListItem)convertView;
            }
            else
            {
                cell = new Views.ActionInfoListItem(fragment.Activity);
            }
            cell.UserInteractionEnabled = true;

            if (fragment.IsSearching)
            {
                var obj = fragment.ListFilterAddress[position];
                if (!fragment.HightLightKeyWord)
                    cell.ItemView.Text = obj.Description;
                else {
                    // The lower-cased search string is highlighted inside the description by
                    // Utility, and the text is set as spannable so the highlight spans are kept.
                    cell.ItemView.SetText(Utility.HightLightTheKeyword(obj.Description, fragment.ForSearchString.ToLower()), TextView.BufferType.Spannable);
                }
                cell.checkImage.Visibility = ViewStates.Gone;
            }
            else
            {
                var obj = fragment.ListAddressees[position];
                cell.ItemView.Text = obj.Description;
                // The colour is set on every bind so that a recycled row greyed out by
                // SetUItableViewCellDisable gets the normal colour back before the checks below
                // run.
                cell.ItemView.SetTextColor(fragment.Resources.GetColor(Resource.Color.cxtxt_lightblue));
                // Bold when the entry has no positive Id and no Hot value, or when the whole
                // document is a draft; e.g. Id 0 with empty Hot is bold, while Id 5 is normal
                // unless the document is a draft.
                if ((obj.Id <= 0 && string.IsNullOrEmpty(obj.Hot)) || fragment.Document.PrjDocSettingDocStatus.DocumentStatus.IsDraft)
                    cell.ItemView.SetTypeface(global::Android.Graphics.Typeface.Default, global::Android.Graphics.TypefaceStyle.Bold);
                else
                {
                    cell.ItemView.SetTypeface(global::Android.Graphics.Typeface.Default, global::Android.Graphics.TypefaceStyle.Normal);
                }
                if (fragment.isEditing)
                {
                    // In Add mode the rules depend on the addressee type: for Information a row is
                    // greyed out if the user can't be added for action (checked with false) or
                    // can't be removed from info; for Action only the delete check applies.
                    if (fragment.AddressEditType == AddressEditType.Add)
                    {
                        if (fragment.AddressType == Connector.AddresseeType.Information)
                        {
                            if (!fragment.UserForActionCanBeAdded(obj, false) || !fragment.UserForInfoCanBeDeleted(obj.PrjUserCode))
                                SetUItableViewCellDisable(cell);
                        }

                        if (fragment.AddressType == Connector.AddresseeType.Action)
                        {
                            if (!fragment.UserForActionCanBeDeleted(obj.PrjUserCode))
                                SetUItableViewCellDisable(cell);
                        }
                    }
                    else if (fragment.AddressEditType == AddressEditType.Remove)
                    {

                        if (fragment.AddressType == Connector.AddresseeType.Action)
                        {
                            if (!fragment.UserForActionCanBeDeleted(obj.PrjUserCode))
                                SetUItableViewCellDisable(cell);
                        }
                        else if (fragment.AddressType == Connector.AddresseeType.Information)
                        {
                            if (!fragment.UserForInfoCanBeDeleted(obj.PrjUserCode))
                                SetUItableViewCellDisable(cell);
                        }

                        // In Remove mode, entries with a positive Id or a Hot value are also
                        // locked unless the document is a draft, on top of the type-specific
                        // delete check above.
                        if (obj.Id > 0 || !string.IsNullOrEmpty(obj.Hot))
                        {
                            if (!fragment.Document.PrjDocSettingDocStatus.DocumentStatus.IsDraft)
                                SetUItableViewCellDisable(cell);
                        }
                    }

                    // SelectedItems holds positions in ListAddressees, so the check mark follows
                    // the row index, not the addressee.
                    if (fragment.SelectedItems.Contains(position))
                    {
                        cell.checkImage.SetImageResource(Resource.Drawable.Accept);
                    }
                    else
                    {
                        cell.checkImage.SetImageResource(Resource.Drawable.SignConfirmBoxUnSelected);
                    }
                    cell.checkImage.Visibility = ViewStates.Visible;
                }
                else
                {
                    cell.checkImage.Visibility = ViewStates.Gone;
                }
            }
            return cell;
        }

        /// <summary>
        /// Greys out the text and blocks interaction for one row; GetView turns interaction back on
        /// for every row it binds.
        /// </summary>
        void SetUItableViewCellDisable(Views.ActionInfoListItem cell)
        {
            cell.UserInteractionEnabled = false;
            cell.ItemView.SetTextColor(fragment.Resources.GetColor(Resource.Color.cxview_background_border));
        }

        public override int Count
        {
            get
            {
                // Uses the same list that GetView indexes for the current mode, and reports 0 rows
                // when that list is null.
                if (fragment.IsSearching)
                {
                    if (fragment.ListFilterAddress != null)
                        return fragment.ListFilterAddress.Count;
                    else
                        return 0;
                }
                else {
                    if (fragment.ListAddressees != null)
                        return fragment.ListAddressees.Count;
                    else
                        return 0;
                }
            }
        }
    }
}
