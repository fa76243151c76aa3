/*
 * Feeds a sectioned ListView with a document's form fields: each UserfieldValue passed to
 * UpdateDataSource becomes one section, made of a LockHeaderView header followed by one or more
 * DocDetailItemCell rows. UpdateDataSource builds the section map off the UI thread, grouping
 * multiselect choices by level and giving two-part coordinates a second address row, then stores
 * the position count that Count reports. GetView asks the IndexAdapter base to turn a position
 * into header or item, section and row, then binds a recycled or new view through GetHeaderView or
 * GetUserfieldText. Section indexes must line up with the entries that have an empty TableName in
 * the view model's DocumentFieldList and in the original field list, because headers, lock toggles
 * and read-only checks index those lists by section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Annotations;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using LORDAVIO.Client.Android.Contract.DocumentContract;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.IOS.Common;
using LORDAVIO.Mobile.Common.Helper;
using LORDAVIO.Mobile.Common.Manager;

namespace LORDAVIO.Client.Android
{
    internal class DocFormAdapter : IndexAdapter
    {
        readonly int wflabelTextHeight;
        readonly int normalHeadLabelHeight;

        /// <summary>
        /// Number of list positions, one header per section plus its rows; written only by
        /// UpdateDataSource and must agree with what GetRowsInSection reports.
        /// </summary>
        int totalCount;

        /// <summary>
        /// One entry per section, read by position through ElementAt; the value holds the per-level
        /// option rows for multiselect fields and is null for every other type.
        /// </summary>
        IDictionary<UserfieldValue, IList<UserFieldOption>> models = new Dictionary<UserfieldValue, IList<UserFieldOption>>();
        /// <summary>
        /// Keeps only entries with an empty TableName and is indexed by section in the ReadOnly
        /// edit check, so it must hold the same fields in the same order as the sections.
        /// </summary>
        IList<UserfieldValue> originalDocumentFieldList;

        ViewModel viewModel;
        ListView parentView;
        /// <summary>
        /// Set on each UpdateDataSource call; decides whether a coordinate row can show "Can not
        /// Get Location" when there is no network.
        /// </summary>
        bool needGetGpsLocation;

        public DocFormTabFragment curFragment;




        /// <summary>
        /// The two heights are converted from 32 and 35 dp to pixels for the context's screen
        /// density.
        /// </summary>
        public DocFormAdapter(Context context, ViewModel viewModel, DocFormTabFragment curFragment)
        {
            this.curFragment = curFragment;
            this.viewModel = viewModel;
            wflabelTextHeight = Utility.dip2px(context, 32f);
            normalHeadLabelHeight = Utility.dip2px(context, 35f);
        }

        /// <summary>
        /// Multiselect, picker-style, owner, status action and combo fields get an arrow; every
        /// other type, listed or not, gets no accessory.
        /// </summary>
        void SetCellAccessory(DocDetailItemCell cell, UserfieldValue data)
        {
            switch (data.PrjDocSettingUserField.UserField.Type)
            {
                case UserFieldType.Checkboxes:
                case UserFieldType.CreatedDate:
                case UserFieldType.TextBox:
                case UserFieldType.WYSIWYG:
                    cell.Accessory = ListViewItemAccessory.None;
                    break;
                case UserFieldType.Multiselect:
                case UserFieldType.CreatedBy:
                case UserFieldType.StatusAction:
                case UserFieldType.DropdownSingleSelect:
                case UserFieldType.Owner:
                case UserFieldType.RadioButtons:
                case UserFieldType.Combo:
                    cell.Accessory = ListViewItemAccessory.Arrow;
                    break;
                default:
                    cell.Accessory = ListViewItemAccessory.None;
                    break;
            }
        }

        /// <summary>
        /// Binds one row of a section into a cell, deciding its text, whether the user may edit it
        /// and its colours, in that order, because later steps read the editability and title text
        /// chosen by earlier ones.
        /// </summary>
        void GetUserfieldText(DocDetailItemCell cell, int section, int row)
        {
            // Recycled cells keep the previous row's text, visibility, lock state and chips, so
            // each of these is reset before binding.
            cell.ModuleItem_Title.Text = string.Empty;
            cell.ModuleItem_Title.Typeface = Typeface.Default;
            cell.ModuleItem_Value.Visibility = ViewStates.Gone;
            cell.SetLockedState(false);
            cell.CheckIcon.Visibility = ViewStates.Gone;
            cell.ModuleItem_Title.SetSingleLine(true);
            var data = models.ElementAt(section).Key;
            cell.UnderLine.Visibility = ViewStates.Invisible;
            cell.AutoLayout.RemoveAllViews();
            cell.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            // Multiselect rows each show one option level as a set of chips; the title itself is
            // hidden at the end of this method.
            if (data.PrjDocSettingUserField.UserField.Type == UserFieldType.Multiselect)
            {
                var userfieldOptions = models.ElementAt(section).Value;

                if (userfieldOptions.Count > 0)
                {

                    // The row index is matched against an option's Level, so row 1 shows the group
                    // built from level-1 options.
                    var option = userfieldOptions.FirstOrDefault(x =>
                    {
                        return x.Level == row;
                    });
                    // A level with no chosen option collapses the cell to a height of one pixel so
                    // it takes no visible space.
                    if (option == null || string.IsNullOrEmpty(option.DisplayText))
                    {
                        cell.LayoutParameters.Height = 1;
                        return;
                    }

                    // Each comma-separated text becomes its own chip; for example "Red,Blue" adds
                    // two TextViews to AutoLayout.
                    var texts = option.DisplayText.Split(",");
                    foreach (var t in texts)
                    {
                        var txt = new TextView(curFragment.Activity)
                        {
                            Text = t,
                            TextSize = 11f
                        };
                        txt.SetTextColor(Color.ParseColor("#FFFFFF"));
                        txt.Gravity = GravityFlags.Left;
                        txt.LayoutParameters = new ViewGroup.LayoutParams(314, ViewGroup.LayoutParams.WrapContent);
                        int dip = Utility.dip2px(curFragment.Activity, 5f);
                        txt.SetPadding(dip, 0, dip, 0);
                        txt.SetBackgroundResource(Resource.Drawable.itembg);
                        txt.SetMaxWidth(Utility.dip2px(curFragment.Activity, 314f));
                        cell.AutoLayout.AddView(txt);
                        
                    }

                    // Every level row except the last gets the separator line.
                    if (row != userfieldOptions.Count - 1)
                    {
                        cell.UnderLine.Visibility = ViewStates.Visible;
                    }

                }
            }
            else if (data.PrjDocSettingUserField.UserField.Type == UserFieldType.Coordinates)
            {
                // Only a value that splits into exactly two parts, such as "47.1,8.5", has the two
                // rows counted in UpdateDataSource; any other shape leaves the title empty here.
                if (data.DisplayText.TrimedSplit(",").Count() == 2)
                {
                    if (row == 0)
                    {
                        if (data.DisplayText == null && needGetGpsLocation && !SyncConnectionManager.NetworkConnected)
                            cell.ModuleItem_Title.Text = "Can not Get Location";
                        else
                        {
                            cell.ModuleItem_Title.Text = data.DisplayText;
                            curFragment.curCoordinate = data.DisplayText;
                        }

                        cell.UnderLine.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        // The second coordinate row shows the resolved address and records this
                        // section on the fragment so its check icon handler knows which field it
                        // belongs to.
                        cell.ModuleItem_Title.Text = viewModel.CurrentAddress;
                        cell.CheckIcon.SetImageResource(Resource.Drawable.rightCheck);

                        curFragment.coordinateSection = section;
                        // Removing before adding keeps exactly one handler on a recycled cell
                        // instead of one per bind.
                        cell.CheckIcon.Click -= curFragment.HandleCheckIconSelect;
                        cell.CheckIcon.Click += curFragment.HandleCheckIconSelect;
                        cell.CheckIcon.Visibility = ViewStates.Visible;
                        cell.ModuleItem_Title.SetSingleLine(false);
                    }
                }
            }
            else
            {
                cell.ModuleItem_Title.Text = data.DisplayText.GetNoHTMLString();
            }

            // Selectable and combo fields with nothing chosen show a prompt in place of an empty
            // title.
            if (string.IsNullOrEmpty(cell.ModuleItem_Title.Text))
            {

                if (data.PrjDocSettingUserField.IsSelectableUserfield() || data.PrjDocSettingUserField.UserField.Type == UserFieldType.Combo)
                {
                    cell.ModuleItem_Title.Text = "Please select";
                }
            }

            // Editability starts from the field's security setting, and the edit type below can
            // only turn it off.
            cell.UserInteractionEnabled = data.PrjDocSettingUserField.PrjDocSettingUfSecurity.IsEditable;
            if (cell.UserInteractionEnabled)
            {
                switch (data.PrjDocSettingUserField.UserField.EditType)
                {
                    case EditType.AddOnly:
                        cell.UserInteractionEnabled = true;
                        break;
                    case EditType.ReadOnly:
                        {
                            // For a saved document a read-only field stays editable only while its
                            // original value is empty, so it can be filled once.
                            if (data.DocumentId > 0)
                            {
                                var origindata = originalDocumentFieldList[section];
                                if (!string.IsNullOrEmpty(origindata.Value)) cell.UserInteractionEnabled = false;
                            }
                            else
                            {
                                // For a new document with a Reference, the field is locked when
                                // the matching setting field of PositiveDocument already has a
                                // value.
                                if (!string.IsNullOrEmpty(viewModel.Document.Reference) && viewModel.PositiveDocument != null && viewModel.PositiveDocument.UserFieldValues != null)
                                {

                                    var value = viewModel.PositiveDocument.UserFieldValues.FirstOrDefault(x => x.PrjDocSettingUserFieldId == data.PrjDocSettingUserFieldId);
                                    if (value != null && !string.IsNullOrEmpty(value.Value))
                                        cell.UserInteractionEnabled = false;
                                }
                            }
                            break;
                        }
                    case EditType.ReadWrite:
                        // Read-write fields become read-only once a referenced document has left
                        // draft status.
                        if (!string.IsNullOrEmpty(viewModel.Document.Reference) && !viewModel.Document.PrjDocSettingDocStatus.DocumentStatus.IsDraft)
                        {
                            cell.UserInteractionEnabled = false;
                        }
                        break;
                }
            }


            // These types are never editable, nor is any field of a document that cannot be
            // replied to; external links and HTML blocks are locked only when they have no
            // TableName.
            if (viewModel.Document.IsCanNotReply || data.PrjDocSettingUserField.UserField.Type == UserFieldType.Status || data.PrjDocSettingUserField.UserField.Type == UserFieldType.SummaryTable
                || data.PrjDocSettingUserField.UserField.Type == UserFieldType.DocumentToken || data.PrjDocSettingUserField.UserField.Type == UserFieldType.Label || (string.IsNullOrEmpty(data.TableName) && (data.PrjDocSettingUserField.UserField.Type == UserFieldType.ExternalLink || data.PrjDocSettingUserField.UserField.Type == UserFieldType.HtmlBlock)))
            {
                cell.UserInteractionEnabled = false;
            }

            // Colour priority: a failed validation shows pink first, then a status action's option
            // colour, then a status colour, then the normal enabled or greyed disabled look.
            if (curFragment._Activity.IsValidatUserfield && curFragment._Activity.IsEditableUF(data) && ComUserFieldManager.ValidateUserField(data))
                cell.SetBackgroundColor(Color.Rgb(247, 206, 204));
            else if (data.PrjDocSettingUserField.UserField.Type == UserFieldType.StatusAction && data.UserfieldOptionValues.Any())
            {
                cell.SetBackgroundColor(Color.ParseColor(data.UserfieldOptionValues.FirstOrDefault().UserfieldOption.Color));
                cell.ModuleItem_Title.SetTextColor(Color.ParseColor(StatusActionHelper.GetTextColor(data.UserfieldOptionValues.FirstOrDefault().UserfieldOption.Color)));
            }
            else if (data.PrjDocSettingUserField.UserField.Type == UserFieldType.Status && !string.IsNullOrEmpty(data.Color))
            {
                cell.SetBackgroundColor(Color.ParseColor(data.Color));
                cell.ModuleItem_Title.SetTextColor(Color.ParseColor(StatusActionHelper.GetTextColor(data.Color)));
            }

            else if (cell.UserInteractionEnabled)
            {
                cell.ModuleItem_Title.SetTextColor(cell.Context.Resources.GetColor(Resource.Color.textPrimary, null));
                cell.Background = null;
            }
            else
            {
                cell.ModuleItem_Title.SetTextColor(cell.Context.Resources.GetColor(Resource.Color.split_f2, null));
                cell.SetBackgroundColor(Color.Argb(10, 0, 0, 0));
            }

            // A read-only text box keeps its links tappable by rendering the text as HTML with
            // link movement.
            if (!cell.UserInteractionEnabled && data.PrjDocSettingUserField?.UserField.Type == UserFieldType.TextBox)
            {
                cell.ModuleItem_Title.Clickable = true;
                cell.ModuleItem_Title.TextFormatted = global::Android.Text.Html.FromHtml(cell.ModuleItem_Title.Text.GetHyperLinkString());
                cell.ModuleItem_Title.MovementMethod = global::Android.Text.Method.LinkMovementMethod.Instance;
            }
            SetCellAccessory(cell, data);

            // In a workflow on an existing document, the locked field's text moves into
            // ModuleItem_Value, with "Please select" when empty, and the cell shows its locked
            // state.
            if (IsApplayWorkflow() && viewModel.LockedUFBaseId == data.PrjDocSettingUserField.UserFieldBaseId)
            {
                cell.ModuleItem_Value.Text = string.IsNullOrEmpty(cell.ModuleItem_Title.Text)
                    ? "Please select"
                    : cell.ModuleItem_Title.Text;
                cell.ModuleItem_Value.Visibility = ViewStates.Visible;
                cell.ModuleItem_Title.Visibility = ViewStates.Gone;
                cell.SetLockedState(true);
            }
            if (data.PrjDocSettingUserField.UserField.Type == UserFieldType.Multiselect)
                cell.ModuleItem_Title.Visibility = ViewStates.Gone;
            else
                cell.ModuleItem_Title.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Binds a section header: the field description in upper case, the lock switch state from
        /// IsLocked, and whether the switch may be used and shown.
        /// </summary>
        void GetHeaderView(ListView tableView, int index, LockHeaderView headerView)
        {
            // Unsubscribing first keeps one Locked handler on a reused header.
            headerView.Locked -= HeaderView_Locked;
            headerView.Locked += HeaderView_Locked;
            headerView.TableView = tableView;
            headerView.Section = index;

            // The header reads the field at the same index among entries with an empty TableName,
            // relying on the section order matching that list.
            var dataSource = viewModel.DocumentFieldList.Where(x => string.IsNullOrEmpty(x.TableName))
                .ToList();

            headerView.ItemValue.Text = dataSource[index].PrjDocSettingUserField.UserField.Description.ToUpper();

            if (dataSource[index].IsLocked)
            {
                headerView.SwitchButtonState = true;
            }
            else
            {
                headerView.SwitchButtonState = false;
            }
            // The switch is usable only for editable fields that are not Status fields.
            headerView.SwitchButton.Enabled = dataSource[index].PrjDocSettingUserField.PrjDocSettingUfSecurity.IsEditable && dataSource[index].PrjDocSettingUserField.UserField.Type != UserFieldType.Status;

            // Editors follow ShowLock, new documents always show the switch, and other edit types
            // keep whatever visibility the view already had.
            if (viewModel.DocumentEditType == DocumentEditType.Editor)
            {
                headerView.SwitchButton.Visibility = viewModel.ShowLock ? ViewStates.Visible : ViewStates.Gone;
            }
            else if (viewModel.DocumentEditType == DocumentEditType.NewDocument)
            {
                headerView.SwitchButton.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Copies the toggled switch value into IsLocked of the field whose index among entries
        /// with an empty TableName equals the header's section.
        /// </summary>
        void HeaderView_Locked(object sender, bool e)
        {
            LockHeaderView v = sender as LockHeaderView;
            var section = v.Section;
            var dataSource = viewModel.DocumentFieldList.Where(x => string.IsNullOrEmpty(x.TableName))
                .ToList()[section];
            dataSource.IsLocked = e;
        }

        /// <summary>
        /// Stores the parent ListView so IsEnabled can find on-screen cells, then binds either a
        /// header or an item cell for the position.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            parentView = parent as ListView;
            ViewType Itemtype = getViewType(position);
            int section = GetSectionForPosition(position);
            if (Itemtype == ViewType.HEADER)
            {
                LockHeaderView cell;
                // A view is reused only when its exact type matches; otherwise a new one is
                // created.
                if (convertView != null && convertView.GetType() == typeof(LockHeaderView))
                    cell = (LockHeaderView)convertView;
                else
                    cell = new LockHeaderView(parent.Context);
                GetHeaderView(null, section, cell);
                return cell;
            }
            else
            {
                DocDetailItemCell cell;
                if (convertView != null && convertView.GetType() == typeof(DocDetailItemCell))
                    cell = (DocDetailItemCell)convertView;
                else
                    cell = new DocDetailItemCell(parent.Context);
                // Hidden before binding; GetUserfieldText shows it again only for the
                // workflow-locked field.
                cell.ModuleItem_Value.Visibility = ViewStates.Invisible;
                int row = GetItemForPosition(position);
                GetUserfieldText(cell, section, row);
                return cell;
            }
        }

        /// <summary>
        /// Reports the cached count so the ListView never walks the sections itself.
        /// </summary>
        public override int Count
        {
            get
            {
                return totalCount;
            }
        }

        /// <summary>
        /// Two kinds of views, headers and item cells, let the ListView recycle each kind
        /// separately.
        /// </summary>
        public override int ViewTypeCount => 2;

        /// <summary>
        /// Disabled for every position while the view model is locked or the document cannot be
        /// replied to; otherwise the answer comes from the bound cell.
        /// </summary>
        public override bool IsEnabled(int position)
        {
            if (viewModel.IsLocked || viewModel.Document.IsCanNotReply) return false;
            if (base.IsEnabled(position))
            {
                // Only cells currently on screen can be found this way, so a position that is
                // scrolled off returns false.
                var view = parentView.GetChildAt(position - parentView.FirstVisiblePosition) as DocDetailItemCell;
                if (view != null)
                    return view.UserInteractionEnabled;
            }
            return false;
        }

        /// <summary>
        /// Rebuilds sections and counts from new field values and must be called on the UI thread;
        /// being async void, its exceptions do not reach the caller.
        /// </summary>
        [UiThread]
        public async void UpdateDataSource(IList<UserfieldValue> userfieldValues, IList<UserfieldValue> originalDocumentFieldList, bool needGetGpsLocation)
        {
            this.needGetGpsLocation = needGetGpsLocation;
            // A null or empty list clears everything at once without starting background work.
            if (userfieldValues == null || !userfieldValues.Any())
            {
                models.Clear();
                totalCount = 0;
                NotifyDataSetChanged();
                return;
            }
            int tempCount = 0;
            // The section map and count are built in a background task and swapped in only after
            // it finishes, so GetView keeps using the previous consistent map meanwhile.
            var temp = await Task.Run(() =>
            {
                var newModels = new Dictionary<UserfieldValue, IList<UserFieldOption>>();
                foreach (var data in userfieldValues)
                {
                    // One position for the section header, before the field's rows are added.
                    tempCount++;

                    if (data.PrjDocSettingUserField.UserField.Type == UserFieldType.Multiselect)
                    {
                        var userfieldValue = data.Value ?? string.Empty;
                        var selectedPaths = userfieldValue.Split(",");
                        var userfieldOptions = DocumentManager.GetSelectedUFOptions(data.FieldOptions, userfieldValue);

                        // Chosen options are grouped by Level, and each group becomes one
                        // synthetic option whose DisplayText joins the texts of options whose Path
                        // is among the stored comma-separated paths.
                        var options = userfieldOptions.GroupBy(x =>
                        {
                            return x.Level;
                        });
                        List<UserFieldOption> userFieldOptions = new List<UserFieldOption>();
                        foreach (var o in options)
                        {
                            userFieldOptions.Add(new UserFieldOption
                            {
                                DisplayText = string.Join(",",
                                    o.Where(x =>
                                    {
                                        return selectedPaths.Any(y => y == x.Path);
                                    }).Select(x => x.GetCasDisplayText().GetDecodeHTMLString()).ToArray()),
                                Level = o.FirstOrDefault().Level,
                                Path = o.FirstOrDefault().Path
                            });
                        }

                        // Dictionary.Add throws on a duplicate key, so the same UserfieldValue
                        // instance may appear only once in the input.
                        newModels.Add(data, userFieldOptions);

                        // Row count is the number of level groups, or one when there are none,
                        // matching what GetRowsInSection returns.
                        var optionCount = userFieldOptions.Count;
                        tempCount += optionCount == 0 ? 1 : optionCount;
                    }
                    else if (data.PrjDocSettingUserField.UserField.Type == UserFieldType.Coordinates)
                    {
                        // Coordinates add two rows when their text splits into two parts and one
                        // otherwise, matching GetRowsInSection; for example "47.1,8.5" counts
                        // header plus two rows, three positions.
                        newModels.Add(data, default(List<UserFieldOption>));
                        if (data.DisplayText.TrimedSplit(",").Count() == 2)
                            tempCount += 2;
                        else
                            tempCount++;
                    }
                    else
                    {
                        newModels.Add(data, default(List<UserFieldOption>));
                        tempCount++;
                    }
                }
                return newModels;
            });

            // The map and count are assigned together after the await so they describe the same
            // data when NotifyDataSetChanged triggers a rebind.
            models = temp;
            totalCount = tempCount;
            // Filtered to entries with an empty TableName so its indexes match the sections used
            // in the read-only check.
            this.originalDocumentFieldList = originalDocumentFieldList.Where(x => string.IsNullOrEmpty(x.TableName)).ToList();

            NotifyDataSetChanged();
        }

        /// <summary>
        /// Returns null entries, one per section; only the length carries information.
        /// </summary>
        public override Java.Lang.Object[] GetSections()
        {
            return new Java.Lang.Object[models.Count];
        }

        /// <summary>
        /// Must mirror the row counting in UpdateDataSource: level groups or one for multiselect,
        /// two or one for coordinates, and one for everything else.
        /// </summary>
        public override int GetRowsInSection(int sectionIndex)
        {
            var data = models.ElementAt(sectionIndex).Key;
            if (data.PrjDocSettingUserField.UserField.Type == UserFieldType.Multiselect)
            {
                var userfieldOptions = models.ElementAt(sectionIndex).Value;
                if (userfieldOptions.Count == 0)
                    return 1;
                else
                    return userfieldOptions.Count;
            }

            else if (data.PrjDocSettingUserField.UserField.Type == UserFieldType.Coordinates)
            {
                return data.DisplayText.TrimedSplit(",").Count() == 2 ? 2 : 1;
            }

            else
                return 1;
        }

        /// <summary>
        /// A workflow lock applies only when a locked field base id is set and the document is not
        /// new.
        /// </summary>
        bool IsApplayWorkflow()
        {
            return viewModel.LockedUFBaseId > 0 && !viewModel.Document.IsNewDocument;
        }
    }
}
