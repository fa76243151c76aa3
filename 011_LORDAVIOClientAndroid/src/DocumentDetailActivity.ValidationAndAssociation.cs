/*
 * Implements the document screen's view callbacks for saving, GPS checks and related-document
 * association, with all dialogs and view changes run on the UI thread. Saving reaches
 * InnerSaveDocument through ShowWarnMessageForValidateDocument and ValidateGpsUF. Those checks
 * compare the latest device fix in _currentLatLng with the location already accepted for the user
 * field in _userfieldLatLng, and may first go through ShowGpsAccuracyAlert. CheckIsModernForm
 * decides whether the grid tab or the form and list-control tabs are shown. OnItemClick toggles
 * entries in selectedItem, which AssociateDocument then reads by index against recentDocs;
 * RemoveDocument reads AssociatedSelectedItem by index against RelatedPage.RelatedDoucmentList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.Contract;
using LORDAVIO.Client.Android.Manager;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync;
using LORDAVIO.IOS.Common;
using FilterType = LORDAVIO.Client.Connector.FilterType;
using SearchContract = LORDAVIO.Client.Android.Contract.SearchContract;

namespace LORDAVIO.Client.Android
{
    public partial class DocumentDetailActivity : BaseActivity, View.IOnClickListener, LORDAVIO.Client.Android.Contract.DocumentContract.IView,
        global::Android.Locations.ILocationListener, global::Android.Widget.AdapterView.IOnItemClickListener, LORDAVIO.Client.Android.Contract.SearchContract.IView
    {
        private PermissionHelper _permissionHelper = new PermissionHelper();
        /// <summary>
        /// Latest device fix; the GPS checks treat a latitude and longitude of both 0 as no fix.
        /// </summary>
        private ConverterLatLng _currentLatLng = new ConverterLatLng();
        /// <summary>
        /// Location accepted for the location user field; stays at 0,0 until the user accepts a fix
        /// in ShowGpsAccuracyAlert.
        /// </summary>
        private ConverterLatLng _userfieldLatLng = new ConverterLatLng();
        private string defAttachmentPath = string.Empty;
        private int lastFirstVisibleItem = -1;
        private bool isSelectList = true;
        private List<PCDrawingImageView.DrawObject> drawingObjects = new List<PCDrawingImageView.DrawObject>();

        /// <summary>
        /// Hides the loading view through RunOnUiThread, so callers need not already be on the UI
        /// thread.
        /// </summary>
        public void StopLoading()
        {
            RunOnUiThread(() =>
            {
                loadingView.Visibility = ViewStates.Gone;
            });
        }

        public void UpdateUI()
        {
            UpdateUI(null);
        }

        public void SetPresenter(LORDAVIO.Client.Android.Contract.DocumentContract.Presenter presenter)
        {
            Presenter = presenter;
        }


        /// <summary>
        /// With onlyShowGpsMissing, only the GPS check runs, and it ends in a save or a prompt that
        /// can lead to one. Otherwise IsValidatUserfield is set before the message is shown, and
        /// the list-control page is refreshed, if it exists.
        /// </summary>
        public void ShowWarnMessageForValidateDocument(string message, bool onlyShowGpsMissing = false, bool forSaveBtn = true)
        {
            if (onlyShowGpsMissing)
            {
                RunOnUiThread(() =>
                {
                    ValidateGpsUF(forSaveBtn);
                });
            }
            else
            {
                this.IsValidatUserfield = true;
                RunOnUiThread(() =>
                {
                    Common.ShowMessage(this, "Required Information Missing", message);
                    ListControlPage?.UpdateUI();
                });
            }
        }

        /// <summary>
        /// Has three outcomes. If a GPS location is needed, none has been accepted, and a required
        /// location field is empty, it shows a prompt and returns false. If a current fix differs
        /// from the pinned field value, it saves, first asking about accuracy when the signal is
        /// poor, and returns true. In every other case it saves and returns false.
        /// </summary>
        private bool ValidateGpsUF(bool forSaveBtn)
        {
            if (ViewModel.NeedGpsLocation && _userfieldLatLng.Latitude == 0 && _userfieldLatLng.Longitude == 0)
            {
                // Only the first required field of location type is checked.
                var ufValue = Document.UserFieldValues.FirstOrDefault(x => x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.CheckIsRequired() && x.PrjDocSettingUserField.UserField.Type == UserFieldType.LatLng);
                if (ufValue != null && string.IsNullOrEmpty(ufValue.UFValue))
                {
                    var ufDesc = ufValue.PrjDocSettingUserField.UserField.Description.Substring(1);
                    new AlertView("Required Information Missing", $"'{ufDesc}' is a required field in Form", null, new string[] { "Ignore And Submit", "Close and Check Connection" },
                         null, this, AlertViewStyle.Alert, (s, e) =>
                         {
                             // Button 0 ("Ignore And Submit") saves without a location.
                             if (e == 0)
                             {
                                 //Save directly.
                                 InnerSaveDocument(forSaveBtn);
                             }
                             // Button 1 saves only through the accuracy prompt when the signal is
                             // flagged as poor. Without that flag the dialog closes and nothing is
                             // saved.
                             if (e == 1 && poorGpsAccuracyFlag)
                             {
                                 ShowGpsAccuracyAlert(() =>
                                 {
                                     InnerSaveDocument(forSaveBtn);
                                 });
                             }
                         }).Show();
                    // The save, if any, happens later in the alert callback, so the caller gets
                    // false.
                    return false;
                }
            }
            // Skipped when no fix has arrived, that is when both coordinates are 0.
            if (_currentLatLng.Latitude != 0 || _currentLatLng.Longitude != 0)
            {
                var ufValue = Document.UserFieldValues.FirstOrDefault(x => x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserField.Type == UserFieldType.LatLng && x.UserfieldPinValue != null);
                if (ufValue != null)
                {
                    // Example: a current fix of (10.1, 20.2) against a pin at (10.1, 20.3) differs
                    // in longitude, so the pinned value counts as stale.
                    if (_currentLatLng.Longitude != ufValue.UserfieldPinValue.Longitude ||
                        _currentLatLng.Latitude != ufValue.UserfieldPinValue.Latitude)
                    {
                        if (poorGpsAccuracyFlag)
                        {
                            ShowGpsAccuracyAlert(() =>
                            {
                                InnerSaveDocument(forSaveBtn);
                            });
                        }
                        else
                        {
                            InnerSaveDocument(forSaveBtn);
                        }
                        return true;
                    }
                }
            }
            InnerSaveDocument(forSaveBtn);
            return false;
        }


        /// <summary>
        /// Asks the user to wait for a better fix or accept the current one. cancelAndSave runs
        /// after either button of the detecting dialog, and after "Accept" in the first dialog.
        /// Closing the first dialog in any other way runs no callback.
        /// </summary>
        public void ShowGpsAccuracyAlert(Action cancelAndSave = null)
        {
            new AlertView("", $"Due to poor GPS signal, the accuracy of the GPS data will be over 25 meters", null, new string[] { "Waiting", "Accept" },
                                     null, this, AlertViewStyle.Alert, (s, e) =>
                                     {
                                         if (e == 0)
                                         {
                                             // The detecting dialog is kept in gpsDetectView so
                                             // other code can reach it while it is open. Both its
                                             // callback and its dismiss listener clear the field.
                                             gpsDetectView = new AlertView("Detecting...", GPS_ACCURACY_TXT, null, new string[] { "Cancel", "Accept" }, null, this, AlertViewStyle.Alert, (s1, i1) =>
                                             {
                                                 // Button 1 accepts the current fix: it copies it
                                                 // into the user field location, clears the
                                                 // poor-signal state on the pages, and writes it to
                                                 // the location field.
                                                 if (i1 == 1)
                                                 {
                                                     _userfieldLatLng.Longitude = _currentLatLng.Longitude;
                                                     _userfieldLatLng.Latitude = _currentLatLng.Latitude;
                                                     DetailPage.ResetPoorGpsSignal(true);
                                                     FormPage.ResetPoorGpsSignal(true);
                                                     GridPage.ResetPoorGpsSignal(true);
                                                     SetLocationUserfield(_currentLatLng, true, false);
                                                 }
                                                 gpsDetectView = null;
                                                 if (cancelAndSave != null)
                                                     cancelAndSave();
                                             });
                                             // Set so the dialog can only close through its
                                             // buttons, which run the save callback.
                                             gpsDetectView.SetCancelable(false);
                                             gpsDetectView.onDismissListener += (a, b) => { gpsDetectView = null; };
                                             gpsDetectView.Show();

                                         }
                                         else if (e == 1)
                                         {
                                             _userfieldLatLng.Longitude = _currentLatLng.Longitude;
                                             _userfieldLatLng.Latitude = _currentLatLng.Latitude;
                                             DetailPage.ResetPoorGpsSignal(true);
                                             FormPage.ResetPoorGpsSignal(true);
                                             SetLocationUserfield(_currentLatLng, true, false);
                                             if (cancelAndSave != null)
                                                 cancelAndSave();
                                         }
                                     }).Show();
        }


        /// <summary>
        /// The single Close button calls base.OnBackPressed, so any OnBackPressed override in this
        /// class is skipped when leaving the screen.
        /// </summary>
        public void ShowWarnMessageForDownloadDocument()
        {
            RunOnUiThread(() =>
            {
                var alert = new AlertView(DOWLOADING_DOCUMENT_TITLE, DOWLOADING_DOCUMENT_MESSAGE, null, new string[] { "Close" },
                                     null, this, AlertViewStyle.Alert, (s, ev) => base.OnBackPressed());
                alert.Show();
            });
        }

        /// <summary>
        /// Updates the in-memory layout version and also stores it, as its integer value, under the
        /// key "FormLayoutVersion" in the private "appconfig" preferences.
        /// </summary>
        private void SaveLayoutSetting(FormLayoutVersion formLayoutVersion)
        {
            CXApplication.Current.FormLayoutVersion = formLayoutVersion;
            var sSaveValue = this.GetSharedPreferences("appconfig", FileCreationMode.Private);
            KeyChainManager.SetChainValueForKey(sSaveValue, ((int)formLayoutVersion).ToString(), "FormLayoutVersion");
        }

        /// <summary>
        /// The grid tab is used only when both the app setting and this document's setting are V1
        /// and a grid layout exists for this project user. In that case the form and list-control
        /// tabs are hidden. Otherwise the form tab is shown.
        /// </summary>
        public void CheckIsModernForm()
        {
            if (CXApplication.Current.FormLayoutVersion == FormLayoutVersion.V1 && ProjectDocSetting.DocumentSetting.Version == FormLayoutVersion.V1)
            {
                var gridForm = Ioc.Resolve<IDocumentSettingService>().GetFormLayoutGrid(Document.PrjDocSettingId, CXApplication.Current.Session.PrjUserId);
                if (gridForm != null)
                {
                    // The grid page gets its layout format before UpdateUI redraws the pages.
                    GridPage.GridViewModeStr = gridForm.LayoutFormat;
                    RunOnUiThread(() =>
                    {
                        GridTab.Visibility = ViewStates.Visible;
                        FormTab.Visibility = ViewStates.Gone;
                        ListControlTab.Visibility = ViewStates.Gone;
                        IsModernModel = true;
                        UpdateUI();
                        // If the selected tab has just been hidden, selection moves to the tab
                        // that is now visible.
                        if (FormTab.Selected || ListControlTab.Selected)
                            OnClick(GridTab);
                    });
                }
                else
                {
                    IsModernModel = false;
                }
            }
            else
            {
                RunOnUiThread(() =>
                {
                    GridTab.Visibility = ViewStates.Gone;
                    FormTab.Visibility = ViewStates.Visible;
                    // The list-control tab is shown only when at least one user field has a table
                    // name.
                    if (Document.PrjDocSetting.PrjDocSettingUserFieldList.Any(x => !string.IsNullOrEmpty(x.TableName)))
                    {
                        ShowListControlPage = true;
                        ListControlTab.Visibility = ViewStates.Visible;
                    }
                    // This branch sets IsModernModel inside the UI-thread action, so it changes
                    // after the method returns. The branch above sets it at once.
                    IsModernModel = false;
                    UpdateUI();
                    if (GridTab.Selected)
                        OnClick(FormTab);
                });
            }
        }

        public IList<UserSignature> DisplayUserSignatures = new List<UserSignature>();

        #region Filter

        /// <summary>
        /// Toggles one row of the association dialog. selectedItem is indexed by list position, in
        /// the same order as recentDocs. The associate button is disabled and greyed out once no
        /// row is selected, and enabled again when any row is checked.
        /// </summary>
        public void OnItemClick(AdapterView parent, View view, int position, long id)
        {
            var selectIcon = view.FindViewById<ImageView>(Resource.Id.ischeck);
            var doneBtn = mDialog.FindViewById<Button>(Resource.Id.associateButton);
            if (selectedItem[position])
            {
                selectedItem[position] = false;
                if (!selectedItem.Any(x => x))
                {
                    doneBtn.Enabled = false;
                    doneBtn.SetTextColor(this.Resources.GetColor(Resource.Color.deepgray));
                }
                selectIcon.SetImageResource(Resource.Drawable.org_checkbox_unselected);
            }
            else
            {
                doneBtn.Enabled = true;
                doneBtn.SetTextColor(this.Resources.GetColor(Resource.Color.primary_color));
                selectedItem[position] = true;
                selectIcon.SetImageResource(Resource.Drawable.org_checkbox_selected);
            }
        }
        /// <summary>
        /// Does nothing without recent documents or a selection. Once confirmed, it sends all
        /// selected ids to sync, records locally only those not already related, and unsubscribes
        /// itself before dismissing the dialog so a later dialog does not fire it twice.
        /// </summary>
        private void AssociateDocument(object sender, EventArgs e)
        {
            if (recentDocs == null || recentDocs.Count == 0)
                return;

            var linkDocumentIds = string.Empty;

            var selectedDocs = new List<CxDocument>();
            // Example: selectedItem [true, false, true] with recentDocs ids 5, 7 and 9 gives
            // linkDocumentIds "5,9".
            for (int i = 0; i < selectedItem.Length; i++)
            {
                if (selectedItem[i])
                    selectedDocs.Add(recentDocs[i]);
            }
            linkDocumentIds = string.Join(",", selectedDocs.Select(x => x.Id).ToArray());
            if (!string.IsNullOrEmpty(linkDocumentIds))
            {
                new AlertView("Alert", $"Associate {string.Join(",", selectedDocs.Select(x => x.Reference).ToArray())} Forms?", null, new string[] { "Cancel", "Associate" },
                                       null, this, AlertViewStyle.Alert, (s, a) =>
                                       {
                                           if (a == 1)
                                           {
                                               // The last argument is 1 for associating.
                                               // RemoveDocument passes 0 to unlink.
                                               SyncFactory.SaveRelatedDocument(null, Document.Id, linkDocumentIds, 1);
                                               var existRelatedDoc = Document.RelatedDocuments;
                                               var existRelatedDocIds = existRelatedDoc.Select(x => x.RelatedDocumentId).ToList();
                                               // Documents that are already related are skipped, so
                                               // an association is not stored twice.
                                               foreach (var item in selectedDocs.Where(x => !existRelatedDocIds.Any(y => y == x.Id)))
                                               {
                                                   // Each new local link uses the code "R" and takes
                                                   // its id from the document service.
                                                   var relatedDoc = new CxRelatedDocument() { DocumentId = Document.Id, RelatedDocumentId = item.Id, Code = "R", Id = Ioc.Resolve<IDocumentService>().GetRelatedNextId() };
                                                   Document.RelatedDocuments.Add(relatedDoc);
                                                   var documentManager = new LORDAVIO.Client.Android.UIHelper.UIManagers.DocumentManager();
                                                   documentManager.SaveRelatedDocument(relatedDoc);
                                                   RelatedPage.RelatedDoucmentList.Add(item);
                                               }
                                               associateBtn.Click -= AssociateDocument;
                                               mDialog.Dismiss();
                                               associateDialogIsShow = false;
                                               RelatedPage?.LoadRelatedDocuments(false);
                                           }
                                       }).Show();
            }
        }

        /// <summary>
        /// Mirrors AssociateDocument for unlinking. AssociatedSelectedItem is indexed in the order
        /// of RelatedPage.RelatedDoucmentList, and nothing happens when no row is selected.
        /// </summary>
        private void RemoveDocument(object sender, EventArgs e)
        {
            var linkDocumentIds = string.Empty;

            var selectedDocs = new List<CxDocument>();
            // Selected documents are collected before any removal, so removing items from the list
            // cannot shift the indexes being read.
            for (int i = 0; i < AssociatedSelectedItem.Length; i++)
            {
                if (AssociatedSelectedItem[i])
                    selectedDocs.Add(RelatedPage.RelatedDoucmentList[i] as CxDocument);
            }
            linkDocumentIds = string.Join(",", selectedDocs.Select(x => x.Id).ToArray());
            if (!string.IsNullOrEmpty(linkDocumentIds))
            {
                new AlertView("Alert", $"Remove {string.Join(",", selectedDocs.Select(x => x.Reference).ToArray())} Forms?", null, new string[] { "Cancel", "Remove" },
                                       null, this, AlertViewStyle.Alert, (s, a) =>
                                       {
                                           if (a == 1)
                                           {
                                               SyncFactory.SaveRelatedDocument(null, Document.Id, linkDocumentIds, 0);
                                               var existRelatedDoc = Document.RelatedDocuments;
                                               var existRelatedDocIds = existRelatedDoc.Select(x => x.RelatedDocumentId).ToList();
                                               foreach (var doc in selectedDocs)
                                               {

                                                   // Finds the local link record by the related
                                                   // document's id, then removes it both from the
                                                   // document and through the document manager.
                                                   var relatedDoc = Document.RelatedDocuments.FirstOrDefault(x => x.RelatedDocumentId == doc.Id);
                                                   Document.RelatedDocuments.Remove(relatedDoc);
                                                   var documentManager = new LORDAVIO.Client.Android.UIHelper.UIManagers.DocumentManager();
                                                   documentManager.DeleteAssociate(relatedDoc);
                                                   RelatedPage.RelatedDoucmentList.Remove(doc);
                                               }
                                               // Unsubscribes this handler before dismissing, so
                                               // the button can be reused for a different action.
                                               associateBtn.Click -= RemoveDocument;
                                               mDialog.Dismiss();
                                               associateDialogIsShow = false;
                                               RelatedPage?.LoadRelatedDocuments(false);
                                           }
                                       }).Show();
            }


        }

        /// <summary>
        /// Stores the grouped filter values the search presenter supplies.
        /// </summary>
        public void SetData(List<IGrouping<LORDAVIO.Client.Connector.FilterType, FilterValue>> filterValues)
        {
            ListGroupFilterValue = filterValues;
        }

        /// <summary>
        /// The presenter is cast with as, so a presenter of any other type is stored as null.
        /// </summary>
        public void SetPresenter(LORDAVIO.Client.Android.Contract.SearchContract.Presenter presenter)
        {
            this.presenter = presenter as SearchContract.DocumentListFilterPresenter;
        }
        #endregion
    }
}
