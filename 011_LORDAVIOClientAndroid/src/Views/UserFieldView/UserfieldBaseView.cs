/*
 * Defines an overlay dialog for editing one user field value, plus a subclass and drag-list
 * adapter for adding, reordering and deleting the rows of a list-control table. The base
 * constructor builds the view tree through Init/InitView, Show plays an in-animation, and Dismiss
 * only plays an out-animation whose end handler performs the real dismissal and raises
 * DismissEvent. Subclasses supply the title and the save behaviour. The list-control view and its
 * adapter share EditUFRowIdList (row order for move mode) and SelectedRowList (tapped positions
 * for delete mode). The done button uses these to rewrite RowIndex values in the document's
 * UserFieldValues before calling UpdateUI on the fragment.
 */
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.Fragment.App;
using Java.Util;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using LORDAVIO.Client.Core.Project;
using LORDAVIO.Client.Connector.CXApi;
using Fragment = Android.App.Fragment;
using System;
using System.Collections.Generic;
using System.Linq;
using static System.Net.Mime.MediaTypeNames;
using LORDAVIO.Client.Connector;

namespace LORDAVIO.Client.Android.Views.UserFieldView
{
    /// <summary>
    /// Init is virtual and is called from this constructor, so any override runs before the body of
    /// a derived constructor. The abstract GetValueForTitle is also called during construction, so
    /// it must not depend on state that a derived constructor sets.
    /// </summary>
    abstract class UserfieldBaseView : global::Android.App.Dialog
    {
        public BaseFragment SourceFragment;

        Animation _outAnim;
        Animation _inAnim;

        FrameLayout _rootView;
        FrameLayout _contentContainer;

        public event System.Action DismissEvent;
        public ListView ContentListView;
        public UserfieldValue UserfieldValue;
        public List<UserFieldOption> SelectedValueList = new List<UserFieldOption>();
        public string SelectedValue { get; set; }
        TextView _cancelView;
        public TextView SaveView;
        public View ContentView;
        private bool includeSaveBtn;
        public string ForSearchString = string.Empty;
        public bool IsEditable = true;
        private RadioButton _lockButton;
        public IList<UserFieldOption> FilterOptionList { get; set; }
        /// <summary>
        /// True whenever ForSearchString is neither null nor empty.
        /// </summary>
        public bool IsSearching
        {
            get
            {
                if (string.IsNullOrEmpty(ForSearchString))
                {
                    return false;
                }

                return true;
            }
        }
        public CXSearchBar SearchBar;
        public PopupWindow PopupWindow;
        public TranslateAnimation UpAnimation;
        public TranslateAnimation DownAnimation;
        /// <summary>
        /// includeSaveBtn, UserfieldValue and SourceFragment must be assigned before Init, because
        /// InitView reads all three. SetContentView can only follow Init, since Init is what
        /// creates _rootView.
        /// </summary>
        public UserfieldBaseView(global::Android.Content.Context context, BaseFragment fragment, UserfieldValue ufValue, bool includeSaveBtn = true)
            : base(context, Resource.Style.OverlayDialog)
        {
            // Tapping outside never closes the dialog, so it closes only through the cancel, save
            // or toolbar handlers, or an explicit Dismiss call.
            this.SetCanceledOnTouchOutside(false);
            this.includeSaveBtn = includeSaveBtn;
            this.UserfieldValue = ufValue;
            this.SourceFragment = fragment;
            this.Init();
            this.SetContentView(this._rootView);
            this.Window.SetGravity(GravityFlags.Center);
        }

        /// <summary>
        /// InitView must run first because the animations are later started on _contentContainer.
        /// The out-animation's end handler is the only place base.Dismiss runs, so closing always
        /// waits for that animation to finish.
        /// </summary>
        protected virtual void Init()
        {
            this.InitView();
            this._inAnim = this.GetInAnimation();
            this._outAnim = this.GetOutAnimation();

            this._outAnim.AnimationEnd += (s, e) =>
            {
                // base.Dismiss is the real Dialog dismissal, because the override below only
                // starts the animation. DismissEvent is raised after the window is gone.
                base.Dismiss();
                this.DismissEvent?.Invoke();
            };
        }

        /// <summary>
        /// Builds a full-window root FrameLayout containing an inner container, inflates the
        /// userfieldpopup layout into that container, and then wires the title, list, cancel, save
        /// and lock controls.
        /// </summary>
        void InitView()
        {
            this._rootView = new FrameLayout(this.Context);
            this._rootView.LayoutParameters = new FrameLayout.LayoutParams(FrameLayout.LayoutParams.MatchParent, FrameLayout.LayoutParams.MatchParent);

            // This margin is passed to SetMargins unconverted, so it is 10 raw pixels, not
            // density-independent units.
            var contentMargin = 10;
            this._contentContainer = new FrameLayout(this.Context);
            this._contentContainer.LayoutParameters = new FrameLayout.LayoutParams(FrameLayout.LayoutParams.MatchParent, FrameLayout.LayoutParams.MatchParent, GravityFlags.Center);
            (this._contentContainer.LayoutParameters as FrameLayout.LayoutParams).SetMargins(contentMargin, contentMargin, contentMargin, contentMargin);
            this._rootView.AddView(this._contentContainer);

            // Because a parent is passed, Inflate attaches the layout and returns that parent, so
            // ContentView is _contentContainer itself. Its height is set to 75% of the screen
            // height; for example, 1920 px gives (int)1440.0 = 1440.
            this.ContentView = this.LayoutInflater.Inflate(Resource.Layout.userfieldpopup, this._contentContainer);
            this.ContentView.LayoutParameters.Height = (int)((this.SourceFragment.Activity.Resources.DisplayMetrics.HeightPixels) * 0.75);

            TextView titleView = this.ContentView.FindViewById<TextView>(Resource.Id.dialogTitle);
            titleView.Text = GetValueForTitle();

            this.ContentListView = this.ContentView.FindViewById<ListView>(Resource.Id.listview);
            this._cancelView = this.ContentView.FindViewById<TextView>(Resource.Id.doca_cp_cancel);
            this.SaveView = this.ContentView.FindViewById<TextView>(Resource.Id.doca_cp_save);
            if (includeSaveBtn)
            {
                SaveView.Visibility = ViewStates.Visible;
            }
            else
            {
                SaveView.Visibility = ViewStates.Gone;
            }

            // Editability and the lock button apply only when the source is a DocGridTabFragment
            // and a value exists. Otherwise IsEditable keeps its default of true and the lock
            // button stays untouched.
            if (this.SourceFragment is DocGridTabFragment && this.UserfieldValue != null)
            {
                var activity = (this.SourceFragment as DocGridTabFragment)._Activity;
                this.IsEditable = activity.IsEditableUF(this.UserfieldValue);

                this._lockButton = this.ContentView.FindViewById<RadioButton>(Resource.Id.doca_cp_lock);
                // The lock is offered only for values that belong to no table (empty TableName),
                // and only when the document is in Edit mode or the view model asks to show locks.
                if (string.IsNullOrEmpty(this.UserfieldValue.TableName) &&
                    (activity.DocumentEditType == DocumentEditType.Edit ||
                       activity.ViewModel.ShowLock))
                {
                    this._lockButton.Visibility = ViewStates.Visible;
                    this._lockButton.Selected = this.UserfieldValue.IsLocked;
                    // Removing the handler before adding it keeps a single subscription even if
                    // this code runs more than once.
                    this._lockButton.Click -= this.HandleLockBtnSelect;
                    this._lockButton.Click += this.HandleLockBtnSelect;
                }
            }

            // Each listener is cleared before it is replaced, so only the new wrapper stays
            // attached.
            this._cancelView.SetOnClickListener(null);
            this._cancelView.SetOnClickListener(new ClickListenerWrapper(() => { this.Dismiss(); }));
            this.SaveView.SetOnClickListener(null);
            // SaveUserField runs before Dismiss so the subclass has stored the value before the
            // out-animation starts.
            this.SaveView.SetOnClickListener(new ClickListenerWrapper(() => {
                this.SaveUserField();
                this.Dismiss();
            }));
            // Passing true still leaves save disabled when IsEditable is false, because
            // SetSaveBtnEnable ANDs the two values.
            this.SetSaveBtnEnable(true);
        }

        /// <summary>
        /// Toggles the button's Selected state and copies it into UserfieldValue.IsLocked at once,
        /// without waiting for the save button.
        /// </summary>
        private void HandleLockBtnSelect(object sender, System.EventArgs e)
        {
            this._lockButton.Selected = !this._lockButton.Selected;

            this.UserfieldValue.IsLocked = this._lockButton.Selected;
        }

        public void SetCancelVisible(bool enable)
        {
            this._cancelView.Visibility = enable ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// The effective state is enable AND IsEditable, shown as white text when enabled and gray
        /// when disabled. A null SaveView is skipped.
        /// </summary>
        public void SetSaveBtnEnable(bool enable)
        {
            enable = enable && this.IsEditable;

            if (this.SaveView != null)
            {
                this.SaveView.Enabled = enable;

                if (enable)
                {
                    this.SaveView.SetTextColor(global::Android.Graphics.Color.White);
                }
                else
                {
                    this.SaveView.SetTextColor(Color.Gray);
                }
            }
        }

        /// <summary>
        /// Both animation getters ask for Bottom gravity, so the dialog slides in with
        /// push_bottom_in and out with push_bottom_out.
        /// </summary>
        protected virtual Animation GetInAnimation()
        {
            var inAnimResId = GetAnimationResource(GravityFlags.Bottom, true);
            return AnimationUtils.LoadAnimation(this.Context, inAnimResId);
        }

        protected virtual Animation GetOutAnimation()
        {
            var inAnimResId = GetAnimationResource(GravityFlags.Bottom, false);
            return AnimationUtils.LoadAnimation(this.Context, inAnimResId);
        }

        /// <summary>
        /// Center maps to the dialog_in/out pair and Bottom to the push_bottom_in/out pair. Any
        /// other gravity returns -1.
        /// </summary>
        protected virtual int GetAnimationResource(GravityFlags gravity, bool isInAnimation)
        {
            switch (gravity)
            {
                case GravityFlags.Center:
                    return isInAnimation ? Resource.Animation.dialog_in : Resource.Animation.dialog_out;

                case GravityFlags.Bottom:
                    return isInAnimation ? Resource.Animation.push_bottom_in : Resource.Animation.push_bottom_out;
            }

            return -1;
        }

        /// <summary>
        /// The IsShowing guard stops a second Show from replaying the in-animation on a dialog that
        /// is already visible.
        /// </summary>
        public override void Show()
        {
            if (this.IsShowing)
            {
                return;
            }
            base.Show();
            this._contentContainer.StartAnimation(this._inAnim);
        }

        /// <summary>
        /// Only starts the out-animation. The window closes, and DismissEvent fires, from the
        /// AnimationEnd handler registered in Init.
        /// </summary>
        public override void Dismiss()
        {
            this._contentContainer.StartAnimation(this._outAnim);
        }

        public abstract void SaveUserField();

        public abstract string GetValueForTitle();

        /// <summary>
        /// Reapplies the same 75%-of-screen-height rule used in InitView, using the current display
        /// metrics.
        /// </summary>
        public void SetLayout()
        {
            this.ContentView.LayoutParameters.Height = (int)((this.SourceFragment.Activity.Resources.DisplayMetrics.HeightPixels) * 0.75);
        }
    }

    /// <summary>
    /// Dialog for a list-control table. It hides the base ListView and shows a toolbar with add,
    /// move and delete. Move and delete switch to a drag list with a back/done menu, and done
    /// writes the resulting row changes into the document.
    /// </summary>
    class UserfieldListControlView : UserfieldBaseView
    {
        private LinearLayout _listControlTool;
        private Button _addRow;
        private Button _moveRow;
        private Button _deleteRow;
        private RelativeLayout _pcBottomMenu;
        private DragListView _dragControlList;
        private ImageView _back;
        private ImageView _done;
        public string TableName;
        /// <summary>
        /// Selects the drag-list mode: true reorders rows, false marks rows for deletion. Back
        /// resets it to true.
        /// </summary>
        public bool IsMoveRow = true;
        public DocGridTabFragment DocGridTabFragment;

        /// <summary>
        /// SelectedRowList holds zero-based item positions tapped in delete mode. EditUFRowIdList
        /// holds one-based row indices in their displayed order for move mode.
        /// </summary>
        public IList<int> SelectedRowList = new List<int>();
        public IList<int> EditUFRowIdList = new List<int>();
        /// <summary>
        /// Runs after the base constructor has already inflated ContentView, so the toolbar and
        /// drag list can be looked up here.
        /// </summary>
        public UserfieldListControlView(global::Android.Content.Context context, BaseFragment fragment, UserfieldValue ufValue, bool includeSaveBtn = true, string tableName = "")
           : base(context, fragment, ufValue, includeSaveBtn)
        {
            this.TableName = tableName;
            this.ContentListView.Visibility = ViewStates.Gone;
            if (this.SourceFragment is DocGridTabFragment)
            {
                this.DocGridTabFragment = this.SourceFragment as DocGridTabFragment;
            }

            this._listControlTool = this.ContentView.FindViewById<LinearLayout>(Resource.Id.listControlTool);
            this._listControlTool.Visibility = ViewStates.Visible;
            this._dragControlList = this.ContentView.FindViewById<DragListView>(Resource.Id.dragControlList);
            this._dragControlList.Visibility = ViewStates.Gone;

            this._dragControlList.SetPullRefreshEnable(false);
            this._dragControlList.SetPullLoadEnable(false);
            // Item taps only matter in delete mode; HandleItemSelected ignores them while
            // IsMoveRow is true.
            this._dragControlList.ItemClick += this.HandleItemSelected;

            this._addRow = this._listControlTool.FindViewById<Button>(Resource.Id.rowset_add_row);
            this._moveRow = this._listControlTool.FindViewById<Button>(Resource.Id.rowset_move_row);
            this._deleteRow = this._listControlTool.FindViewById<Button>(Resource.Id.rowset_delete_row);
            this._pcBottomMenu = this.ContentView.FindViewById<RelativeLayout>(Resource.Id.pcBottomMenu);
            this._back = this._pcBottomMenu.FindViewById<ImageView>(Resource.Id.pc_menu_back);
            this._done = this._pcBottomMenu.FindViewById<ImageView>(Resource.Id.pc_menu_done);

            this._addRow.SetOnClickListener(null);
            // Appends a row by copying the current last row of the table. For example, with rows 1
            // to 3, every value in row 3 becomes the template for a new value in row 4, with Id 0,
            // the field's default text, and Insert status.
            this._addRow.SetOnClickListener(new ClickListenerWrapper(() =>
            {
                if (this.DocGridTabFragment != null)
                {
                    var maxRowValue = this.DocGridTabFragment._Activity.Document.UserFieldValues.Where(x => x.TableName == this.TableName && x.PrjDocSettingUserField != null)
                                      .ToList().OrderByDescending(x => x.RowIndex).FirstOrDefault();
                    // When no value of this table has a setting, rowIndex stays 0, and only values
                    // already at row 0 are used as templates.
                    int rowIndex = maxRowValue != null ? maxRowValue.RowIndex : 0;
                    var selectRowValueList = this.DocGridTabFragment._Activity.Document.UserFieldValues.Where(x => x.TableName == this.TableName && x.RowIndex == rowIndex && x.PrjDocSettingUserField != null).ToList();

                    rowIndex = rowIndex + 1;
                    foreach (var selectRowValue in selectRowValueList)
                    {
                        var addUserFieldValue = new UserfieldValue()
                        {
                            DocumentId = this.DocGridTabFragment._Activity.Document.Id,
                            Id = 0,
                            DisplayText = selectRowValue.PrjDocSettingUserField.UserField.DefaultValue,
                            PrjDocSettingUserFieldId = selectRowValue.PrjDocSettingUserFieldId,
                            PrjDocSettingUserField = selectRowValue.PrjDocSettingUserField,
                            FieldOptions = selectRowValue.FieldOptions,
                            TableName = this.TableName,
                            RowIndex = rowIndex,
                            RowStatus = RowStatusType.Insert,
                            IsNewListControlUF = true
                        };

                        // The saver picked by the factory assigns the default text to the new
                        // value, and then the presenter recomputes the display text from the field
                        // options before the value is added to the document.
                        var saver = UserfieldValueSaverFactory.Create(addUserFieldValue, addUserFieldValue.DisplayText);
                        saver.TryAssignValue();
                        this.DocGridTabFragment._Activity.Presenter.SetUFDisplayText(addUserFieldValue, addUserFieldValue.FieldOptions);

                        this.DocGridTabFragment._Activity.Document.UserFieldValues.Add(addUserFieldValue);
                    }
                    
                    this.DocGridTabFragment.UpdateUI();
                }

                // The dialog closes after the click even when the source fragment is not a
                // DocGridTabFragment and nothing was added.
                this.Dismiss();
            }));

            this._moveRow.SetOnClickListener(null);
            // Enters reorder mode. IsMoveRow is set before the adapter is built because the
            // adapter constructor reads it to seed EditUFRowIdList.
            this._moveRow.SetOnClickListener(new ClickListenerWrapper(() =>
            {
                this.IsMoveRow = true;
                this._dragControlList.Visibility = ViewStates.Visible;
                this._listControlTool.Visibility = ViewStates.Gone;
                this._pcBottomMenu.Visibility = ViewStates.Visible;
                this.SetCancelVisible(false);
                var listControlAdatper = new ListControlAdatper(this);
                this._dragControlList.Adapter = listControlAdatper;

                this._dragControlList.EnableDrag = true;
                this._dragControlList.EnableSlideMenu = false;

                this._done.SetImageResource(Resource.Drawable.arrowdown);
            }));

            this._deleteRow.SetOnClickListener(null);
            // Enters delete mode. Dragging is off, and rows are toggled by tapping them through
            // HandleItemSelected.
            this._deleteRow.SetOnClickListener(new ClickListenerWrapper(() =>
            {
                this.IsMoveRow = false;
                this._dragControlList.Visibility = ViewStates.Visible;
                this._listControlTool.Visibility = ViewStates.Gone;
                this._pcBottomMenu.Visibility = ViewStates.Visible;
                this.SetCancelVisible(false);
                var listControlAdatper = new ListControlAdatper(this);
                this._dragControlList.Adapter = listControlAdatper;

                this._dragControlList.EnableDrag = false;
                this._dragControlList.EnableSlideMenu = false;

                this._done.SetImageResource(Resource.Drawable.deleteListcontrol);
            }));

            this._back.SetOnClickListener(null);
            // Returns to the toolbar without applying anything. SelectedRowList and
            // EditUFRowIdList are kept, so reopening a mode continues from the earlier selection
            // or order.
            this._back.SetOnClickListener(new ClickListenerWrapper(() =>
            {
                this.IsMoveRow = true;
                this._dragControlList.Visibility = ViewStates.Gone;
                this._listControlTool.Visibility = ViewStates.Visible;
                this._pcBottomMenu.Visibility = ViewStates.Gone;
                this.SetCancelVisible(true);
            }));

            this._done.SetOnClickListener(null);
            this._done.SetOnClickListener(new ClickListenerWrapper(() =>
            {
                // Reorder: each value's new RowIndex is the position of its old index in
                // EditUFRowIdList plus one. For example, the order [3,1,2] turns row 3 into 1, row
                // 1 into 2 and row 2 into 3. An old index missing from the list gets IndexOf -1 +
                // 1 = 0.
                if(this.IsMoveRow)
                {
                    var rowIndex = 0;
                    var userFieldValues = this.DocGridTabFragment._Activity.Document.UserFieldValues.Where(x => x.TableName == this.TableName);
                    foreach (var userFieldValue in userFieldValues)
                    {
                        // The old index is read before it is overwritten. The query filters only
                        // on TableName, so changing RowIndex during the loop does not change which
                        // values are visited.
                        rowIndex = userFieldValue.RowIndex;
                        userFieldValue.RowIndex = this.EditUFRowIdList.IndexOf(rowIndex) + 1;
                    }
                }
                else
                {
                    var selectRowValueList = new List<UserfieldValue>();
                    // Replaces the document's list with one that keeps all values of other tables
                    // and those values of this table whose RowIndex matches no entry in
                    // SelectedRowList.
                    this.DocGridTabFragment._Activity.Document.UserFieldValues = this.DocGridTabFragment._Activity.Document.UserFieldValues.Where(y => y.TableName != this.TableName
                         || (y.TableName == this.TableName && !this.SelectedRowList.Any(x => x == y.RowIndex))).ToList();

                    // Renumbers the remaining rows so they stay contiguous. For example, surviving
                    // rows 1, 3 and 4 become 1, 2 and 3, because the loop walks 1 to max and gives
                    // the next ascending index to each row that still has values.
                    if(this.DocGridTabFragment._Activity.Document.UserFieldValues.Any(x=> x.TableName == this.TableName))
                    {
                        int maxRowIndex = this.DocGridTabFragment._Activity.Document.UserFieldValues.Where(x => x.TableName == this.TableName)
                                          .ToList().OrderByDescending(x => x.RowIndex).FirstOrDefault().RowIndex;
                        var ascendingIndex = 1;
                        for (var rowIndex = 1; rowIndex <= maxRowIndex; rowIndex++)
                        {
                            selectRowValueList = this.DocGridTabFragment._Activity.Document.UserFieldValues.Where(x => x.TableName == this.TableName && x.RowIndex == rowIndex).ToList();;
                            if (selectRowValueList.Count() > 0)
                            {
                                foreach (var item in selectRowValueList)
                                {
                                    item.RowIndex = ascendingIndex;
                                }
                                ascendingIndex++;
                            }
                        }
                    }
                }
                this.DocGridTabFragment.UpdateUI();
                this.Dismiss();
            }));
        }

        /// <summary>
        /// Works only in delete mode. It toggles the tapped position in SelectedRowList and syncs
        /// that row's checkbox, and the adapter reads the same list when it redraws.
        /// </summary>
        private void HandleItemSelected(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (!this.IsMoveRow)
            {
                if (this.SelectedRowList.Contains(e.Position))
                {
                    this.SelectedRowList.Remove(e.Position);
                }
                else
                {
                    this.SelectedRowList.Add(e.Position);
                }

                var selectedRow = e.View as CheckBoxListViewItem;
                selectedRow.IsSelectedCheckBox = this.SelectedRowList.Contains(e.Position);
            }
        }

        public override string GetValueForTitle()
        {
            return "List Controls";
        }

        /// <summary>
        /// Does not save anything itself. Row changes are written directly by the add and done
        /// handlers, so save only closes the dialog.
        /// </summary>
        public override void SaveUserField()
        {
            this.Dismiss();
        }
    }

    /// <summary>
    /// Supplies one drag-list item per table row. Each item shows the description of the table's
    /// first column as text and that row's display text as the hint.
    /// </summary>
    class ListControlAdatper : DragListAdapter
    {
        UserfieldListControlView _userfieldView;
        private int columnIndex;
        public ListControlAdatper(UserfieldListControlView userfieldView)
        {
            this._userfieldView = userfieldView;
            // Uses the lowest ColumnIndex among this table's fields as the column to display. If
            // the table has no field with a setting, columnIndex keeps its default of 0.
            var userfieldValue = this._userfieldView.DocGridTabFragment._Activity.DocumentFieldList.Where(x => x.PrjDocSettingUserField != null).OrderBy(x => x.PrjDocSettingUserField.ColumnIndex).FirstOrDefault(x => x.TableName == this._userfieldView.TableName);
            if (userfieldValue != null)
            {
                this.columnIndex = userfieldValue.PrjDocSettingUserField.ColumnIndex;
            }

            // Seeds EditUFRowIdList with 1 to the highest RowIndex, but only in move mode and only
            // when it is empty. Because of this, an order built earlier survives when a new
            // adapter is created.
            if (this._userfieldView.IsMoveRow && !this._userfieldView.EditUFRowIdList.Any())
            {
                var rowIndex = this._userfieldView.DocGridTabFragment._Activity.DocumentFieldList.Where(x => x.TableName == this._userfieldView.TableName).ToList().OrderByDescending(x => x.RowIndex).FirstOrDefault()?.RowIndex ?? 0;
                for (var index = 1; index <= rowIndex; index++)
                {
                    this._userfieldView.EditUFRowIdList.Add(index);
                }
            }
        }

        /// <summary>
        /// Reuses convertView when one is given. In delete mode item position p shows row p+1. In
        /// move mode it shows the row stored at EditUFRowIdList[p], so the displayed order follows
        /// drags.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            CheckBoxListViewItem dragView;
            if (convertView != null)
            {
                dragView = (CheckBoxListViewItem)convertView;
            }
            else
            {
                dragView = new CheckBoxListViewItem(this._userfieldView.SourceFragment.Activity);
            }

            var userfieldValue = this._userfieldView.DocGridTabFragment._Activity.DocumentFieldList.FirstOrDefault(x => x.TableName == this._userfieldView.TableName && x.PrjDocSettingUserField != null && x.RowIndex == position + 1 && x.PrjDocSettingUserField.ColumnIndex == columnIndex);
            // Cleared first so a recycled view does not keep the previous row's text when no
            // matching value exists.
            dragView.Text = string.Empty;
            if (this._userfieldView.IsMoveRow)
            {
                userfieldValue = this._userfieldView.DocGridTabFragment._Activity.DocumentFieldList.FirstOrDefault(x => x.TableName == this._userfieldView.TableName && x.PrjDocSettingUserField != null && x.RowIndex == this._userfieldView.EditUFRowIdList[position] && x.PrjDocSettingUserField.ColumnIndex == columnIndex);
                dragView.SetImage(Resource.Drawable.dragView);
            }
            else
            {
                dragView.UserInteractionEnabled = true;
                dragView.IsSelectedCheckBox = this._userfieldView.SelectedRowList.Contains(position);
            }
            dragView.ShowHint = true;
            // When the row has no value in the display column, any value of that column supplies
            // the description, so the item still shows a label.
            if (userfieldValue == null)
            {
                userfieldValue = this._userfieldView.DocGridTabFragment._Activity.DocumentFieldList.FirstOrDefault(x => x.TableName == this._userfieldView.TableName && x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.ColumnIndex == columnIndex);
                if(userfieldValue != null)
                    dragView.Text = userfieldValue.PrjDocSettingUserField.UserField.Description.GetDecodeHTMLString();
            }
            else
            {
                dragView.Text = userfieldValue.PrjDocSettingUserField.UserField.Description.GetDecodeHTMLString();
                dragView.Hint = userfieldValue.DisplayText;
            }

            return dragView;
        }

        /// <summary>
        /// The item count equals the highest RowIndex among this table's values that have a
        /// setting, so gaps in the numbering still count as rows. It is 0 when nothing matches.
        /// </summary>
        public override int Count
        {
            get
            {
                if (this._userfieldView.DocGridTabFragment._Activity.DocumentFieldList.Count() == 0)
                {
                    return 0;
                }

                var dataSource = this._userfieldView.DocGridTabFragment._Activity.DocumentFieldList.Where(x => x.TableName == this._userfieldView.TableName && x.PrjDocSettingUserField != null).ToList().OrderByDescending(x => x.RowIndex);

                if (dataSource.Any())
                {
                    return dataSource.FirstOrDefault().RowIndex;
                }

                return 0;
            }
        }

        public override bool IsEnabled(int position)
        {
            return base.IsEnabled(position);
        }

        /// <summary>
        /// Both positions are reduced by one before indexing EditUFRowIdList. For example, from=2
        /// and to=4 on [1,2,3,4] become 1 and 3, which yields [1,3,4,2]. The list is then redrawn.
        /// </summary>
        public override void SwapData(int from, int to)
        {
            from--;
            to--;
            var item = this._userfieldView.EditUFRowIdList[from];
            this._userfieldView.EditUFRowIdList.RemoveAt(from);
            this._userfieldView.EditUFRowIdList.Insert(to, item);

            this.NotifyDataSetChanged();
        }

        /// <summary>
        /// Only redraws the list. Deletion is applied through SelectedRowList when done is pressed.
        /// </summary>
        public override void DeleteData(int position)
        {
            this.NotifyDataSetChanged();
        }
    }
}
