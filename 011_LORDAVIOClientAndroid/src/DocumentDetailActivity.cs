/*
 * Handles signature, association and split-document dialogs for the document detail screen, as one
 * part of the activity class. The signature picker and the drawing dialog both work on the
 * userfield value held in SelectUserfieldValue: the chosen or newly saved signature id goes
 * through a saver, and then the grid or form page is refreshed, depending on IsModernModel. The
 * association dialog opens from the toolbar's right-hand text and has three tabs. It fills its
 * recent list asynchronously: LoadDocumentsByIDsAsync is started when the dialog opens, and
 * HandleDocumentsByIDsCompleted later binds the results to the doclist field set up there. Fields
 * such as view, signatureDialog, mDialog and the button references are reassigned each time a
 * dialog opens, so handlers always act on the latest dialog.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System;

using Android.Widget;
using Android.Views;
using Android.Graphics;
using Android.Locations;

using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using DocumentView = LORDAVIO.Client.Android.Contract.DocumentContract.IView;
using SearchContractView = LORDAVIO.Client.Android.Contract.SearchContract.IView;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.Views;
using AlertDialog = Android.App.AlertDialog;
using Color = Android.Graphics.Color;
using View = Android.Views.View;

namespace LORDAVIO.Client.Android
{
    public partial class DocumentDetailActivity : BaseActivity,View.IOnClickListener, DocumentView, ILocationListener, AdapterView.IOnItemClickListener, SearchContractView
    {
        /// <summary>
        /// Builds the picker from scratch on every call and leaves SelectSignature null until a row
        /// is tapped. Reset then assigns only if a row was chosen; otherwise it just refreshes the
        /// page and closes.
        /// </summary>
        public void ShowSelectSignatureView()
        {
            view = LayoutInflater.From(this).Inflate(Resource.Layout.selectusersignatures_alert, null);
            AlertDialog.Builder dialog = new AlertDialog.Builder(this);
            signatureDialog = PopupDialog.Create(this, view, dialogHeight: 370);
            signatureDialog.SetCancelable(false);
            signatureDialog.Show();
            ListView userSignaturelist = signatureDialog.FindViewById<ListView>(Resource.Id.signaturelist);

            TextView ufLabel = signatureDialog.FindViewById<TextView>(Resource.Id.label);
            ufLabel.Text = "SELECT SIGNATURE";

            Button cancelBtn = signatureDialog.FindViewById<Button>(Resource.Id.cancelButton);
            Button resetBtn = signatureDialog.FindViewById<Button>(Resource.Id.resetButton);
            // Captured once, so every handler in this dialog works on the field that was selected
            // when the dialog opened, even if SelectUserfieldValue changes later.
            var ufValue = SelectUserfieldValue;
            SelectSignature = null;

            cancelBtn.Click += (s, e) =>
            {
                signatureDialog.Dismiss();
            };

            _lockUFButton = signatureDialog.FindViewById<RadioButton>(Resource.Id.rdoLocked);
            // The lock toggle is offered only for values with no TableName, and only in default
            // edit mode or when the view model asks for the lock.
            if (string.IsNullOrEmpty(ufValue.TableName))
            {
                if (DocumentEditType == DocumentEditType.Default || ViewModel.ShowLock)
                {
                    _lockUFButton.Visibility = ViewStates.Visible;
                    _lockUFButton.Selected = ufValue.IsLocked == true;
                    // Removing the handler before adding it keeps a single subscription, so one
                    // tap cannot toggle the lock twice.
                    _lockUFButton.Click -= HandleLockUserfieldSelect;
                    _lockUFButton.Click += HandleLockUserfieldSelect;
                }
            }
            resetBtn.Click += (s, e) =>
            {
                if (SelectSignature != null)
                {
                    // The saver receives the id as text. Picking the top row (Id 0) therefore
                    // assigns "0".
                    var saver = UserfieldValueSaverFactory.Create(ufValue, SelectSignature.Id.ToString());
                    saver.TryAssignValue();
                    if (IsModernModel)
                        GridPage.SetLockedFieldValue(SelectSignature.Id.ToString());
                    else
                        FormPage.SetLockedFieldValue(SelectSignature.Id.ToString());
                    // Recomputes the field's display text after assignment so the page shows the
                    // new signature.
                    Presenter.SetUFDisplayText(ufValue, ufValue.FieldOptions);
                }
                if (IsModernModel)
                    GridPage.UpdateCell();
                else
                    FormPage.UpdateUI();
                signatureDialog.Dismiss();
            };

            // Clear only matters when no matching signature userfield is found. In that case the
            // list stays the same object and ends up holding just the current selection and the Id
            // 0 row.
            DisplayUserSignatures.Clear();
            var sUF = SignatureUserFieldList.FirstOrDefault(x => x.UserFieldBaseId == ufValue.PrjDocSettingUserField.UserFieldBaseId);
            if (sUF != null)
            {
                // Filters the user's signatures to the type configured for this userfield; for
                // example, with one matching type, only signatures of that type remain.
                DisplayUserSignatures = UserSignatureList.Where(x => x.SignatureType == sUF.SignatureType.ToSignatureType()).ToList();
            }

            // The placeholder carries only an Id, so the adapter can mark it as selected even when
            // the signature is filtered out or unknown locally.
            if (ufValue.UserSignatureId.HasValue && !DisplayUserSignatures.Any(x => x.Id == ufValue.UserSignatureId))
            {
                // we specifically include in the datasource the currently selected signature
                DisplayUserSignatures.Add(new UserSignature { Id = ufValue.UserSignatureId.Value });
            }

            var nullUser = DisplayUserSignatures.FirstOrDefault(x => x.Id == 0);
            if (nullUser != null)
                DisplayUserSignatures.Remove(nullUser); // to ensure its at the top no matter how many times we come here...

            // The Id 0 entry always sits at position 0, so position 0 in the list stands for the
            // "no signature" choice that resets the value.
            DisplayUserSignatures.Insert(0, new UserSignature { Id = 0 });

            RunOnUiThread(() =>
            {
                // The adapter gets copies of the list, but row positions still match
                // DisplayUserSignatures, which HandleItemSelected indexes with e.Position.
                var adapter = new UserSignatureAdapter(this, DisplayUserSignatures.ToList(), ufValue);
                userSignaturelist.Adapter = adapter;
                userSignaturelist.ItemClick += HandleItemSelected;
                adapter.UpdateDataSource(DisplayUserSignatures.ToList());
            });
        }

        /// <summary>
        /// Gives single-choice radio behaviour by hand: it clears every visible row, then marks the
        /// tapped one.
        /// </summary>
        private void HandleItemSelected(object sender, AdapterView.ItemClickEventArgs e)
        {
            // This cast assumes every row view is a RadioListViewItem. Otherwise selectedRow is
            // null and setting it below throws.
            var selectedRow = e.View as RadioListViewItem;

            var visibleFirstPos = e.Parent.FirstVisiblePosition;
            var visibleLastPos = e.Parent.LastVisiblePosition;
            // GetChildAt counts from the first visible row, so the index is shifted; for example,
            // if rows 3 to 6 are visible, children 0 to 3 are cleared. Rows that are off screen
            // are left to the adapter.
            for (int i = visibleFirstPos; i <= visibleLastPos; i++)
            {
                var currentFileListItem = ((ListView)e.Parent).GetChildAt(i - visibleFirstPos) as RadioListViewItem;
                if (currentFileListItem != null)
                    currentFileListItem.IsSelectedRadioView = false;
            }

            selectedRow.IsSelectedRadioView = true;
            // Stores the signature object; nothing is saved until the reset button is pressed.
            SelectSignature = DisplayUserSignatures[e.Position];
        }

        /// <summary>
        /// Opens a drawing pad for a new signature. Save writes the stroke image to a file, records
        /// a UserSignature row in a transaction, and then assigns the new id to the selected
        /// userfield.
        /// </summary>
        public void ShowAddSignatureView()
        {
            view = LayoutInflater.From(this).Inflate(Resource.Layout.saveusersignatures_alert, null);
            AlertDialog.Builder dialog = new AlertDialog.Builder(this);
            signatureDialog = PopupDialog.Create(this, view,dialogHeight:490);
            signatureDialog.SetCancelable(false);
            signatureDialog.Show();
            ListView userSignaturelist = signatureDialog.FindViewById<ListView>(Resource.Id.signaturelist);
            TextView ufLabel = signatureDialog.FindViewById<TextView>(Resource.Id.label);
            ufLabel.Text = "ADD SIGNATURE";

            Button cancelBtn = signatureDialog.FindViewById<Button>(Resource.Id.cancelButton);
            ufSaveBtn = signatureDialog.FindViewById<Button>(Resource.Id.saveButton);
            ImageView ufEditBtn = signatureDialog.FindViewById<ImageView>(Resource.Id.editButton);
            ufUndoBtn = signatureDialog.FindViewById<ImageView>(Resource.Id.undoButton);
            currentDrawingImageView = signatureDialog.FindViewById<PCDrawingImageView>(Resource.Id.pcDrawImageView);

            // Each finished stroke re-evaluates whether save and undo are allowed.
            currentDrawingImageView.DrawingTouchEnd += CurrentDrawingImageView_DrawingEnd;
            currentDrawingImageView.SetDrawObjects(drawingObjects);
            currentDrawingImageView.IsEditMode = true;
            var currentLayoutParam = currentDrawingImageView.LayoutParameters;
            // Forces the drawing view to fill its container, but only when neither dimension
            // already matches the parent.
            if (currentLayoutParam.Height != LinearLayout.LayoutParams.MatchParent && currentLayoutParam.Width != LinearLayout.LayoutParams.MatchParent)
            {
                currentLayoutParam.Height = LinearLayout.LayoutParams.MatchParent;
                currentLayoutParam.Width = LinearLayout.LayoutParams.MatchParent;
                currentDrawingImageView.LayoutParameters = currentLayoutParam;
            }
            currentDrawingImageView.Zoomable = true;
            currentDrawingImageView.SeletedToolType = Lordavio.Client.Core.MarkUp.DrawType.Pen;
            currentDrawingImageView.SelectedColor = Color.Black;
            currentDrawingImageView.Thickness = 2f;
            currentDrawingImageView.CurrentPageNumber = 1;

            Bitmap.Config bitmapConfig = Bitmap.Config.Rgb565;
            // Gives a 750x100 light gray background for the pen strokes; FitXy stretches it over
            // the whole view.
            Bitmap bitmap1 = Bitmap.CreateBitmap(750, 100, bitmapConfig);
            Canvas canvas1 = new Canvas(bitmap1);
            canvas1.DrawBitmap(bitmap1, new Matrix(), null);
            canvas1.DrawColor(this.Resources.GetColor(Resource.Color.light_gray));
            currentDrawingImageView.SetImageBitmap(bitmap1);
            currentDrawingImageView.Draw(canvas1);
            currentDrawingImageView.SetScaleType(ImageView.ScaleType.FitXy);
            // Both buttons start disabled, because an empty pad has nothing to save or undo.
            SetSaveAndUndoEnabled(false, false);

            ufEditBtn.Click += (s, e) =>
            {
                // Toggles between drawing and non-drawing mode on the same view; the strokes are
                // kept.
                currentDrawingImageView.IsEditMode = !currentDrawingImageView.IsEditMode;
            };

            ufUndoBtn.Click += (s, e) =>
            {
                if (ufUndoBtn.Enabled)
                {
                    currentDrawingImageView.Revoke();
                    // After removing the last stroke, reuses the stroke-end handler to recompute
                    // the button states. The handler ignores its arguments, so passing nulls is
                    // enough.
                    CurrentDrawingImageView_DrawingEnd(null, null);
                }
            };

            var ufValue = SelectUserfieldValue;
            cancelBtn.Click += (s, e) =>
            {
                signatureDialog.Dismiss();
            };

            _lockUFButton = signatureDialog.FindViewById<RadioButton>(Resource.Id.rdoLocked);
            if (string.IsNullOrEmpty(ufValue.TableName))
            {
                if (DocumentEditType == DocumentEditType.Default || ViewModel.ShowLock)
                {
                    _lockUFButton.Visibility = ViewStates.Visible;
                    _lockUFButton.Selected = ufValue.IsLocked == true;
                    _lockUFButton.Click -= HandleLockUserfieldSelect;
                    _lockUFButton.Click += HandleLockUserfieldSelect;
                }
            }

            ufSaveBtn.Click += (s, e) =>
            {
                // save image
                Bitmap bitmap = currentDrawingImageView.GetImageBitmap(true);
                // Halves the 750x100 canvas to 375x50 before encoding, so stored signatures keep
                // the same proportions.
                bitmap = Utility.ResizeImage(bitmap, 375, 50);

                MemoryStream ms = new MemoryStream();
                // PNG is lossless, so the quality argument of 0 has no effect on the output.
                bitmap.Compress(Bitmap.CompressFormat.Png, 0, (Stream)ms);
                byte[] data = ms.ToArray();
                ms.Close();

                var ufService = Ioc.Resolve<IUserfieldService>();
                // The id is taken before the file is written, so the file and the database row
                // share the same key.
                var newSignatureId = ufService.GetNextSignatureId();

                // Everything that follows runs only if the file was written. If the write fails,
                // the page is still refreshed and the dialog closes, but no value is assigned.
                if (CXApplication.Current.FileService.SaveSignature(newSignatureId, data))
                {
                    // Standard is used when no signature userfield matches this field's base id.
                    SignatureFormatType type = SignatureFormatType.Standard;
                    var sUF = SignatureUserFieldList.FirstOrDefault(x => x.UserFieldBaseId == ufValue.PrjDocSettingUserField.UserFieldBaseId);
                    if (sUF != null)
                    {
                        type = sUF.SignatureType;
                    }

                    // The signature row is committed in its own transaction before the userfield
                    // value points at it.
                    using (ITransactionWrapper tx = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                    {
                        var newUserSign = new UserSignature
                        {
                            Id = newSignatureId,
                            GlobalUserId = CXApplication.Current.Session.PrjUser.GlobalUserId,
                            SignatureType = type.ToSignatureType(),
                            Status = RowStatusType.Default
                        };
                        ufService.SaveUserSignature(newUserSign);
                        tx.Commit();
                    }

                    // Assigns the id exactly as the select dialog does, so new and picked
                    // signatures follow the same path.
                    var newSaver = UserfieldValueSaverFactory.Create(ufValue, newSignatureId.ToString());
                    newSaver.TryAssignValue();
                    if (IsModernModel)
                        GridPage.SetLockedFieldValue(newSignatureId.ToString());
                    else
                        FormPage.SetLockedFieldValue(newSignatureId.ToString());
                    Presenter.SetUFDisplayText(ufValue, ufValue.FieldOptions);
                }
                if (IsModernModel)
                    GridPage.UpdateCell();
                else
                    FormPage.UpdateUI();
                signatureDialog.Dismiss();
            };
        }

        /// <summary>
        /// Uses Selected rather than the radio's checked state as the toggle flag, and copies it
        /// into IsLocked on the value currently selected, which is not necessarily the one captured
        /// when the dialog opened.
        /// </summary>
        private void HandleLockUserfieldSelect(object sender, EventArgs e)
        {
            _lockUFButton.Selected = !_lockUFButton.Selected;
            var ufValue = SelectUserfieldValue;
            ufValue.IsLocked = _lockUFButton.Selected;
        }

        /// <summary>
        /// Save and undo are both enabled exactly when the pad still holds at least one drawn
        /// element.
        /// </summary>
        private void CurrentDrawingImageView_DrawingEnd(object sender, EventArgs e)
        {
            bool hasDraw = currentDrawingImageView.HasDrawChild();
            bool undoEnable = hasDraw;
            SetSaveAndUndoEnabled(hasDraw, undoEnable);
        }

        /// <summary>
        /// Selected follows Enabled so that state-based drawables match. The save text colour is
        /// set separately: white when enabled, gray when disabled.
        /// </summary>
        public void SetSaveAndUndoEnabled(bool saveEnable, bool undoEnable)
        {
            ufUndoBtn.Enabled = undoEnable;
            ufUndoBtn.Selected = undoEnable;
            ufSaveBtn.Enabled = saveEnable;
            ufSaveBtn.Selected = saveEnable;
            if (saveEnable==true)
            {
                ufSaveBtn.SetTextColor(Color.White);
            }
            else
            {
                ufSaveBtn.SetTextColor(Color.Gray);
            }
        }

        private void SplitDoc(int prjDocSettingId)
        {
            // Passes 0 with the document setting id and the detail page to the activity's own
            // StartActivity overload.
            StartActivity(this, 0, prjDocSettingId, DetailPage);
        }

        /// <summary>
        /// When a split sheet exists, it is shown and the split is left to it; otherwise the
        /// current document is split directly with its own setting id.
        /// </summary>
        private void HandleSplitDoc()
        {
            if (SplitSheet != null)
            {
                SplitSheet.Show();
                return;
            }

            SplitDoc(Document.PrjDocSettingId);
        }

        /// <summary>
        /// The toolbar's right-hand text selects the action: "Associate" opens the association
        /// dialog, and any other text saves, either through the detail page when the detail tab is
        /// selected or through SaveDocument(true).
        /// </summary>
        private void HandleAssociate(object s, EventArgs e)
        {
            if (RightText.Text == "Associate")
            {
                // Guards against stacking dialogs on repeated taps. The cancel button clears the
                // flag again.
                if (associateDialogIsShow)
                    return;
                view = LayoutInflater.From(this).Inflate(Resource.Layout.associatepage, null);
                curDocument = Document;
                AlertDialog.Builder dialog = new AlertDialog.Builder(this);
                
                mDialog = PopupDialog.Create(this, view);
                mDialog.SetCancelable(false);
                associateDialogIsShow = true;
                mDialog.Show();
                // Displaying Document List   
                doclist = mDialog.FindViewById<ListView>(Resource.Id.doclist);
                cancelBtn = mDialog.FindViewById<Button>(Resource.Id.cancelButton);
                associateBtn = mDialog.FindViewById<Button>(Resource.Id.associateButton);
                removeButton = mDialog.FindViewById<Button>(Resource.Id.removeButton);
                tabCriteria = mDialog.FindViewById<Button>(Resource.Id.tab_criteria);
                tabCriteria.Selected = true;
                tabRecent = mDialog.FindViewById<Button>(Resource.Id.tab_recent);
                tabAccociated = mDialog.FindViewById<Button>(Resource.Id.tab_associated);
                criteriaLayout = mDialog.FindViewById<RelativeLayout>(Resource.Id.criteria_layout);
                recentLayout = mDialog.FindViewById<RelativeLayout>(Resource.Id.recent_layout);
                associatedList = mDialog.FindViewById<ListView>(Resource.Id.associatelist);
                assoicateTitle = mDialog.FindViewById<TextView>(Resource.Id.label);
                // A criteria fragment that already exists under this tag is given the dialog's
                // edit text, and the handler is removed before it is added, so the edit button
                // keeps only one click handler.
                var fragment = SupportFragmentManager.FindFragmentByTag("criteria_fragment");
                TextView editBtn = mDialog.FindViewById<TextView>(Resource.Id.editBtn);
                if (fragment is DocumentListFilterViewFragment)
                {
                    (fragment as DocumentListFilterViewFragment).SetEditText(editBtn);
                    editBtn.Click -= (fragment as DocumentListFilterViewFragment).BtnEdit_Clicked;
                    editBtn.Click += (fragment as DocumentListFilterViewFragment).BtnEdit_Clicked;
                }
                // One flag per related document, shared with the adapter, so checkbox state is
                // kept by position.
                AssociatedSelectedItem = (new bool[RelatedPage.RelatedDoucmentList.Count]);
                AssociatedAdapter = new RelatedDocumentAdapter(MyApplication.Current.CurrentUser, Resource.Layout.association_item, RelatedPage.RelatedDoucmentList, AssociatedSelectedItem);
                associatedList.Adapter = AssociatedAdapter;
                // Toggles the flag and checkbox for the tapped row. Remove is disabled only when
                // no flag is left set: with rows 0 and 2 checked, unchecking 2 keeps it enabled,
                // and unchecking 0 then disables it.
                associatedList.ItemClick += (a, args) =>
                {
                    ImageView ItemCheck = args.View.FindViewById<ImageView>(Resource.Id.imgBtn_check);
                    Button removeButton = mDialog.FindViewById<Button>(Resource.Id.removeButton);
                    if (AssociatedSelectedItem[args.Position])
                    {
                        AssociatedSelectedItem[args.Position] = false;
                        if (!AssociatedSelectedItem.Any(x => x))
                        {
                            removeButton.Enabled = false;
                            removeButton.SetTextColor(this.Resources.GetColor(Resource.Color.dark_gray));
                        }
                        ItemCheck.SetImageResource(Resource.Drawable.box_unchecked);
                    }
                    else
                    {
                        removeButton.Enabled = true;
                        removeButton.SetTextColor(this.Resources.GetColor(Resource.Color.colorPrimary));
                        AssociatedSelectedItem[args.Position] = true;
                        ItemCheck.SetImageResource(Resource.Drawable.box_checked);
                    }
                };

                // Taps on the recent list are handled by the activity's own item click listener.
                doclist.OnItemClickListener = this;
                // Passes the view model's lock state so the adapter can reflect whether the
                // document is locked.
                AssociatedAdapter.UpdateDataSource(this.RelatedPage.RelatedDoucmentList, ViewModel.IsLocked);

                // Each tab brings its panel to the front, sets which action buttons are visible,
                // highlights its own title colour and dims the other two. It also sets the
                // Selected flags and the title; only the criteria tab shows the edit button.
                tabCriteria.Click += (s, e) =>
                {
                    criteriaLayout.BringToFront();
                    criteriaLayout.Visibility = ViewStates.Visible;
                    associateBtn.Visibility = ViewStates.Invisible;
                    removeButton.Visibility = ViewStates.Invisible;
                    associatedList.Visibility = ViewStates.Invisible;
                    tabCriteria.SetTextColor(this.Resources.GetColorStateList(Resource.Color.title_text_color));
                    tabRecent.SetTextColor(this.Resources.GetColorStateList(Resource.Color.subtitle_text_color));
                    tabAccociated.SetTextColor(this.Resources.GetColorStateList(Resource.Color.subtitle_text_color));
                    tabCriteria.Selected = true;
                    tabRecent.Selected = false;
                    tabAccociated.Selected = false;
                    editBtn.Visibility = ViewStates.Visible;
                    assoicateTitle.Text = "CRITERIA";
                };

                tabRecent.Click += (s, e) =>
                {
                    recentLayout.BringToFront();
                    associateBtn.Visibility = ViewStates.Visible;
                    removeButton.Visibility = ViewStates.Invisible;
                    associatedList.Visibility = ViewStates.Invisible;
                    criteriaLayout.Visibility = ViewStates.Invisible;
                    tabCriteria.SetTextColor(this.Resources.GetColorStateList(Resource.Color.subtitle_text_color));
                    tabRecent.SetTextColor(this.Resources.GetColorStateList(Resource.Color.title_text_color));
                    tabAccociated.SetTextColor(this.Resources.GetColorStateList(Resource.Color.subtitle_text_color));
                    tabRecent.Selected = true;
                    tabCriteria.Selected = false;
                    tabAccociated.Selected = false;
                    editBtn.Visibility = ViewStates.Invisible;
                    assoicateTitle.Text = "RECENT";
                };

                tabAccociated.Click += (s, e) =>
                {
                    associatedList.BringToFront();
                    associatedList.Visibility = ViewStates.Visible;
                    removeButton.Visibility = ViewStates.Visible;
                    tabCriteria.SetTextColor(this.Resources.GetColorStateList(Resource.Color.subtitle_text_color));
                    tabRecent.SetTextColor(this.Resources.GetColorStateList(Resource.Color.subtitle_text_color));
                    tabAccociated.SetTextColor(this.Resources.GetColorStateList(Resource.Color.title_text_color));
                    tabAccociated.Selected = true;
                    tabCriteria.Selected = false;
                    tabRecent.Selected = false;
                    editBtn.Visibility = ViewStates.Invisible;
                    assoicateTitle.Text = "ASSOCIATED";
                };

                // Associate starts disabled, and the tabs only change its visibility.
                associateBtn.Enabled = false;
                associateBtn.Click += this.AssociateDocument;
                removeButton.Click += this.RemoveDocument;
                // Detaches the named handlers from these buttons before closing, then clears the
                // guard so the dialog can be opened again.
                cancelBtn.Click += (s, e) =>
                {
                    associateBtn.Click -= this.AssociateDocument;
                    removeButton.Click -= this.RemoveDocument;
                    mDialog.Dismiss();
                    associateDialogIsShow = false;
                };
                // Removing the criteria fragment on any dismissal means a fragment found under
                // that tag on the next open was added after this dialog closed.
                mDialog.DismissEvent += (s, e) =>
                {
                    var editFragment = SupportFragmentManager.FindFragmentByTag("criteria_fragment");
                    if (editFragment != null)
                        SupportFragmentManager.BeginTransaction().Remove(editFragment).Commit();
                };
                // Loads the current user's recently created documents in this project. Results
                // arrive later in HandleDocumentsByIDsCompleted, which depends on doclist having
                // been set above.
                var recentDocIds = Ioc.Resolve<IDocumentService>().GetRecentlyCreateDocuments(CXApplication.Current.Session.ProjectId, CXApplication.Current.Session.PrjUserId);
                DocListRepository.LoadDocumentsByIDsAsync(recentDocIds, true);
            }
            else
            {
                if (DetailTab.Selected)
                    DetailPage.SaveDocument(s, e);
                else
                    SaveDocument(true);
            }
        }

        /// <summary>
        /// Marks the current tab with the selected rounded background and resets all the others.
        /// This has to run again after every tab change.
        /// </summary>
        private void UpdateTab(TabHost tabHost)
        {
            for (int i = 0; i < tabHost.TabWidget.ChildCount; i++)
            {
                View v = tabHost.TabWidget.GetChildAt(i);
                if (tabHost.CurrentTab == i)
                {
                    v.SetBackgroundResource(Resource.Drawable.tab_indicator_rounded_selected_holo);
                }
                else
                {
                    v.SetBackgroundResource(Resource.Drawable.tab_indicator_rounded_holo);
                }
            }
        }

        /// <summary>
        /// Copies the results and allocates a matching selection array before switching to the UI
        /// thread, so the adapter and the selection array always have the same length. Each call
        /// replaces the earlier selections.
        /// </summary>
        public void HandleDocumentsByIDsCompleted(object sender, ParameterEventArgs<IList<CxDocument>> doucments)
        {
            recentDocs = doucments.Parameter1.ToList();
            selectedItem = (new bool[recentDocs.Count]);

            RunOnUiThread(() =>
            {
                var adapter = new RelatedDocumentAdapter(MyApplication.Current.CurrentUser, Resource.Layout.association_item, this.recentDocs, selectedItem);
                doclist.Adapter = adapter;
                // The lock state is passed again so the recent rows follow the same locking as the
                // associated list.
                adapter.UpdateDataSource(this.recentDocs,ViewModel.IsLocked);
            });
        }
        /// <summary>
        /// Marshals to the UI thread so callers on other threads can refresh the title for the
        /// current tab, curTab.
        /// </summary>
        public void SetTitleBar()
        {
            RunOnUiThread(() =>
            {
                SetTitleBar(curTab);

            });
        }
    }
}
