/*
 * Builds the detail screen's title bar for each tab and feeds GPS fixes into the document's
 * location user fields. SetTitleBar creates three icon views beside RightImg the first time it
 * runs, then on every call repositions them and shows or hides them by tab, lock state and reply
 * permission. GetLocation uses a fix it already holds, or coordinates passed in the Intent, or
 * asks for location permission; HandlePermissionRequestResult then calls SetUpLocation.
 * SetUpLocation uses the fused provider when Google Play services is installed and the platform
 * LocationManager otherwise, and both sources end in OnLocationChanged. OnLocationChanged keeps
 * _currentLatLng and _userfieldLatLng and writes fixes through SetLocationUserfield, which
 * IsEditableUF gates field by field before UpdateLocationUI geocodes and refreshes the pages.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using AlertDialog = Android.App.AlertDialog;
using Object = Java.Lang.Object;

using LORDAVIO.Client.Android.Contract;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Android.Manager;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using LORDAVIO.Client.QueueManager.RunTime;
using AndroidX.Fragment.App;
using Microsoft.Maui.Devices;
using ZXing.Mobile;
using DocumentContract = LORDAVIO.Client.Android.Contract.DocumentContract;
using SearchContract = LORDAVIO.Client.Android.Contract.SearchContract;

namespace LORDAVIO.Client.Android
{
    public partial class DocumentDetailActivity : BaseActivity, DocumentContract.IView, View.IOnClickListener, global::Android.Locations.ILocationListener, AdapterView.IOnItemClickListener, SearchContract.IView
    {
        #region Field

        /// <summary>
        /// Maps the tab index to a title: 0 Details, 1 Form, 2 List, 3 Attachments, and any other
        /// value Related, which also forces curTab to 4. The lock button shows only on tabs 0 and
        /// 1, and only when the document is editable and allows creating new documents.
        /// </summary>
        private void SetTitleBar(int tabIndex = 0)
        {
            curTab = tabIndex;
            RightText.Visibility = ViewStates.Gone;
            if (Document != null)
            {
                if (DocumentEditType == DocumentEditType.ReadOnly || !Document.PrjDocSetting.IsAllowCreateNew) lockBtn.Visibility = ViewStates.Gone;
                else if (tabIndex == 0 || tabIndex == 1) lockBtn.Visibility = ViewStates.Visible;
                else lockBtn.Visibility = ViewStates.Gone;
            }

            string titleBarString;
            // All extra icons are 20dp squares, and their margins below are counted in the same
            // dip units.
            int viewWidth = Utility.dip2px(this, 20);
            // Each icon is created and added once per activity and then reused. RightImg's parent
            // must be a RelativeLayout, because the as-cast gives null for any other parent.
            if (_associateView == null)
            {
                _associateView = new ImageView(this);
                var parentView = (RightImg.Parent as RelativeLayout);
                var _relatedParams = new RelativeLayout.LayoutParams(viewWidth, viewWidth);
                _relatedParams.AddRule(LayoutRules.CenterVertical);
                _relatedParams.AddRule(LayoutRules.LeftOf, RightImg.Id);
                // A negative 20dp margin puts the associate icon on RightImg's own slot, which the
                // Related tab hides.
                _relatedParams.RightMargin = Utility.dip2px(this, -20);
                _associateView.SetImageResource(Resource.Mipmap.bt_associate);
                parentView.AddView(_associateView, _relatedParams);
                _associateView.Click += HandleAssociate;

            }
            if (_addAttClipView == null)
            {
                _addAttClipView = new ImageView(this);
                var parentView = (RightImg.Parent as RelativeLayout);
                var _relatedParams = new RelativeLayout.LayoutParams(viewWidth, viewWidth);
                _relatedParams.AddRule(LayoutRules.CenterVertical);
                _relatedParams.AddRule(LayoutRules.LeftOf, RightImg.Id);
                // This starting margin is replaced straight away by the layout params built on
                // every call below.
                _relatedParams.RightMargin = viewWidth;
                _addAttClipView.SetImageResource(Resource.Mipmap.bt_addfile);
                parentView.AddView(_addAttClipView, _relatedParams);
                // 新增附件替换成选择附件
                _addAttClipView.Click += TakeFile;
            }
            if (_addAttachmentView == null)
            {
                _addAttachmentView = new ImageView(this);
                var parentView = (RightImg.Parent as RelativeLayout);
                var _relatedParams = new RelativeLayout.LayoutParams(viewWidth, viewWidth);
                _relatedParams.AddRule(LayoutRules.CenterVertical);
                _relatedParams.AddRule(LayoutRules.LeftOf, RightImg.Id);
                _relatedParams.RightMargin = Utility.dip2px(this, 60);
                _addAttachmentView.SetImageResource(Resource.Mipmap.menu_camera);
                parentView.AddView(_addAttachmentView, _relatedParams);
                _addAttachmentView.Click += TakePhoto;
            }
            // Fresh layout params are built on every call so that the shifted margins from the
            // Related tab do not stay when the user switches back. By default the file icon sits
            // 20dp and the camera 60dp left of RightImg, leaving a 20dp gap between the two 20dp
            // icons.
            var relatedParamsAttClip = new RelativeLayout.LayoutParams(viewWidth, viewWidth);
            relatedParamsAttClip.AddRule(LayoutRules.CenterVertical);
            relatedParamsAttClip.AddRule(LayoutRules.LeftOf, RightImg.Id);
            relatedParamsAttClip.RightMargin = Utility.dip2px(this, 20);
            _addAttClipView.LayoutParameters = relatedParamsAttClip;
            var postParm = new RelativeLayout.LayoutParams(viewWidth, viewWidth);
            postParm.AddRule(LayoutRules.CenterVertical);
            postParm.AddRule(LayoutRules.LeftOf, RightImg.Id);
            postParm.RightMargin = Utility.dip2px(this, 60);
            _addAttachmentView.LayoutParameters = postParm;
            _addAttachmentView.Visibility = ViewStates.Visible;
            _addAttClipView.Visibility = ViewStates.Visible;
            if (tabIndex == 0)
            {
                titleBarString = "Details";
                // A new document hides the camera on Details. Invisible still keeps its space in
                // the layout.
                if (Document != null && Document.IsNewDocument)
                    _addAttachmentView.Visibility = ViewStates.Invisible;
            }
            else if (tabIndex == 1)
            {
                titleBarString = "Form";
            }
            else if (tabIndex == 2)
            {
                titleBarString = "List";
            } 
            else if(tabIndex == 3)
            {
                curTab = 3;
                titleBarString = "Attachments";
            }
            else
            {
                curTab = 4;
                titleBarString = "Related";
                // On Related, RightImg is hidden so the associate icon can use its slot, but only
                // for a saved document.
                RightImg.Visibility = ViewStates.Invisible;
                if (ViewModel.Document != null)
                {
                    if (ViewModel.Document.IsNewDocument)
                    {
                        _associateView.Visibility = ViewStates.Invisible;
                    }
                    else
                    {
                        _associateView.Visibility = ViewStates.Visible;
                    }
                }

                _addAttachmentView.Visibility = ViewStates.Visible;
                _addAttClipView.Visibility = ViewStates.Visible;
                // For a new document the associate icon is invisible, so the file icon moves into
                // its slot (-20dp) and the camera moves to 20dp, which closes the gap. A saved
                // document keeps 20dp and 60dp.
                relatedParamsAttClip.RightMargin = Utility.dip2px(this, Document != null && Document.IsNewDocument ? -20 : 20);
                _addAttClipView.LayoutParameters = relatedParamsAttClip;
                postParm.RightMargin = Utility.dip2px(this, Document != null && Document.IsNewDocument ? 20 : 60);
                _addAttachmentView.LayoutParameters = postParm;
            }

            // A locked view hides all three extra icons and shows RightImg, overriding the tab
            // choices made above.
            if (ViewModel.IsLocked)
            {
                _associateView.Visibility = ViewStates.Invisible;
                RightImg.Visibility = ViewStates.Visible;
                if (_addAttachmentView != null)
                    _addAttachmentView.Visibility = ViewStates.Invisible;
                if (_addAttClipView != null)
                    _addAttClipView.Visibility = ViewStates.Invisible;
            }
            else if (tabIndex != 4)
            {
                _associateView.Visibility = ViewStates.Invisible;
                RightImg.Visibility = ViewStates.Visible;
            }
            // This check runs last, so a document that cannot be replied to loses all three icons
            // on every tab. Gone also removes their space.
            if (ViewModel.Document != null && ViewModel.Document.IsCanNotReply)
            {
                if (_associateView != null)
                    _associateView.Visibility = ViewStates.Gone;
                if (_addAttachmentView != null)
                    _addAttachmentView.Visibility = ViewStates.Gone;
                if (_addAttClipView != null)
                    _addAttClipView.Visibility = ViewStates.Gone;
            }
            CommonTitle.Text = titleBarString;
        }

        /// <summary>
        /// Toggles the lock. ShowLock gets the new state before the pages refresh, so they read it.
        /// Selected is flipped last, so SetSaveAndCreateNewView still receives the old state.
        /// </summary>
        void HandleLockBtnSelect(object sender, EventArgs e)
        {
            ViewModel.ShowLock = !lockBtn.Selected;
            // make sure UF full editlist updated
            if (IsModernModel)
                GridPage.UpdateCell();
            else FormPage.UpdateUI();
            DetailPage.UpdateUI();
            if (_statusActionsheet != null)
                _statusActionsheet.SetSaveAndCreateNewView(lockBtn.Selected);
            lockBtn.Selected = !lockBtn.Selected;
        }

        /// <summary>
        /// Gives callers the raw title-bar views so they can set them up on their own.
        /// </summary>
        public void SetTitleBar(Action<TextView, ImageView, RelativeLayout> action)
        {
            action?.Invoke(RightText, RightImg, BackContentParent);
        }

        /// <summary>
        /// NeedGpsLocation makes the next GetLocation call fetch a fix for the photo. A bool sender
        /// says whether the call came from the menu, and any other sender, such as the clicked
        /// ImageView, counts as true.
        /// </summary>
        public void TakePhoto(object sender, EventArgs e)
        {
            ViewModel.NeedGpsLocation = true;
            DetailPage?.TakePhotos(sender is bool isByMenu ? isByMenu : true);
        }

        /// <summary>
        /// Same rule as TakePhoto for the menu flag, but it does not ask for a GPS fix.
        /// </summary>
        public void TakeFile(object sender, EventArgs e)
        {
            DetailPage?.TakeFiles(sender is bool isByMenu ? isByMenu : true);
        }

        public void ChooseFile(bool isGotoAttachmentTab, int ufvalueRowIndex = 0, string tableName = null, int prjDocSettingUserfieldId = 0)
        {
            DetailPage?.ChooseFiles(isGotoAttachmentTab, ufvalueRowIndex, tableName, prjDocSettingUserfieldId);
        }

        /// <summary>
        /// The base call always gets false for the banner flag, and the real flag goes to
        /// UpdateFooterBanner. A tab bar reserves 50dp of footer height, and no tab bar reserves 0.
        /// </summary>
        public override void ManageFooterView(bool hideMenu, bool hasTab, bool isHideBanner = false)
        {
            var selfAddBtnHeight = 0;
            base.ManageFooterView(hideMenu, hasTab, false);
            MenuGroup.Visibility = hideMenu ? ViewStates.Gone : ViewStates.Visible;
            selfAddBtnHeight = hasTab ? Utility.dip2px(this, 50) : 0;
            UpdateFooterBanner(selfAddBtnHeight, isHideBanner);
        }

        #endregion

        #region Life cycle

        /// <summary>
        /// Disconnects and releases the fused client and stops platform location updates. Filters
        /// are cleared from the shared FilterHelper.Current so they do not carry over to the next
        /// screen.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (_googleApiClient != null)
            {
                _googleApiClient.Disconnect();
                _googleApiClient.Dispose();
                _googleApiClient = null;
            }
            _locationManager.RemoveUpdates(this);
            Presenter?.Dispose();
            FilterHelper.Current.Filters.Clear();
            SetAutoRotate(false);
        }

        public override void Finish()
        {
            // While withAlert is set the activity stays open and no slide-out animation plays.
            if (withAlert)
                return;
            withAlert = false;
            base.Finish();
            // Plays the left-in, right-out slide that this screen uses when it closes.
            this.OverridePendingTransition(Resource.Animation.move_form_left_to_in, Resource.Animation.move_form_in_to_right);
        }

        #endregion

        #region Event Handlers

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // For request code 200 the returned AttachmentID extra, defaulting to 0, is looked up
            // in Document.Attachments, and a match is linked to a user field value.
            if (requestCode == 200)
            {
                CxAttachment newAttach = null;
                if (data != null && data.HasExtra("AttachmentID"))
                {
                    var attachmentId = data.GetIntExtra("AttachmentID", 0);
                    newAttach = Document.Attachments.FirstOrDefault(x => x.Id == attachmentId);
                    if (newAttach != null)
                        AddAttachmentToUfValue(newAttach);
                }

                // An attachment that belongs to a user field is not refreshed on the attachment
                // tab here; the Attachments page refreshes only for other attachments or when
                // nothing matched.
                if (newAttach != null && newAttach.PrjDocSettingUserfieldId > 0) return;
                AttachmentPage?.UpdateUI();
            }
        }
        protected override void OnSaveInstanceState(Bundle outState)
        {
            // isSaveSate stays true from save until restore, and GetLocation does nothing during
            // that time.
            isSaveSate = true;
            base.OnSaveInstanceState(outState);
        }
        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);
            isSaveSate = false;
        }
        /// <summary>
        /// Called with checkOriginalLocationExist to backfill a saved document from an existing
        /// fix; otherwise it fetches a fix only when NeedGpsLocation is set and the document has a
        /// location field.
        /// </summary>
        public void GetLocation(bool checkOriginalLocationExist = false)
        {
            if (isSaveSate)
            {
                // 状态存储 不需要获取定位 不然会相机被调起
                return;
            }
            // A saved document whose stored location is 0,0 (treated as unset everywhere in this
            // class) gets the fix already held in _currentLatLng, and no new GPS request is made.
            if (checkOriginalLocationExist && !Document.IsNewDocument && _userfieldLatLng.Latitude == 0 && _userfieldLatLng.Longitude == 0 &&
                _currentLatLng.Latitude != 0 && _currentLatLng.Longitude != 0)
            {
                SetLocationUserfield(_currentLatLng, true);
            }
            else if (ViewModel.NeedGpsLocation && Document.UserFieldValues.Any(x => x.PrjDocSettingUserField.UserField.Type == UserFieldType.SystemLocation))
            {
                // The Intent can carry "lat,lng", so "48.1,11.5" gives latitude 48.1 and longitude
                // 11.5. The early return skips GPS entirely.
                if (Intent != null && Intent.HasExtra("location_key"))
                {
                    var latlngKey = Intent.GetStringExtra("location_key").Split(',');
                    SetLocationUserfield(new ConverterLatLng(double.Parse(latlngKey[0]), double.Parse(latlngKey[1])));
                    return;
                }

                // From Android 6.0 location needs a runtime grant, and
                // HandlePermissionRequestResult starts SetUpLocation once it is granted. Older
                // versions grant it at install, so updates start directly.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
                {
                    RunOnUiThread(() => _permissionHelper.CheckPermissions(this, global::Android.Manifest.Permission.AccessFineLocation, global::Android.Manifest.Permission.AccessCoarseLocation));
                }
                else
                    SetUpLocation();
            }
        }
        private void SetUpLocation()
        {
            if (IsGooglePlayServicesInstalled())
            {
                // Stops platform updates before the fused source takes over, so the two do not
                // both call OnLocationChanged.
                _locationManager.RemoveUpdates(this);
                if (_googleApiClient == null)
                {
                    // The client is built once and reused. On connect, the request is created once
                    // with a 1000ms interval, a 500ms fastest interval and high accuracy.
                    _googleApiClient = new GoogleApiClient.Builder(this)
                        .AddApi(LocationServices.API)
                        .AddConnectionCallbacks(
                            (global::Android.OS.Bundle obj) =>
                            {
                                if (_locationRequest == null)
                                {
                                    _locationRequest = new LocationRequest();
                                    _locationRequest.SetInterval(1000);
                                    _locationRequest.SetFastestInterval(500);
                                    _locationRequest.SetPriority(LocationRequest.PriorityHighAccuracy);
                                    if (_locationListener == null)
                                    {
                                        _locationListener = new LocationListener();
                                    }

                                    // The handler is attached only while the request is first
                                    // being created, so later reconnects do not add duplicate
                                    // handlers.
                                    _locationListener.LocationChanged += (e) =>
                                    {
                                        this.OnLocationChanged(e);
                                    };
                                }

                                // Updates are delivered on the main looper.
                                LocationServices.FusedLocationApi.RequestLocationUpdates(_googleApiClient, _locationRequest, _locationListener, MainLooper);
                            },
                            (int arg) =>
                            {
                                // Suspension and failure show toasts only while a debugger is
                                // attached; otherwise they pass silently.
                                if (System.Diagnostics.Debugger.IsAttached)
                                {
                                    Toast.MakeText(this, $"Connected to GoogleService Suspended",
                                        ToastLength.Short).Show();
                                }
                            })
                        .AddOnConnectionFailedListener((ConnectionResult result) =>
                        {
                            if (System.Diagnostics.Debugger.IsAttached)
                            {
                                Toast.MakeText(this, $"Connected to GoogleService Failed",
                                    ToastLength.Short).Show();
                            }
                        })
                        .Build();
                }
                // When the device is offline the client is built but not connected, so the fused
                // source gives no fixes.
                if (!SyncConnectionManager.NetworkConnected) return;
                _googleApiClient.Connect();
            }
            else
            {
                // Fallback: coarse accuracy at medium power. GetBestProvider with true only
                // returns providers that are turned on, and updates come every 2000ms or every 1m
                // of movement.
                if (_locationCriteria == null)
                {
                    _locationCriteria = new Criteria
                    {
                        Accuracy = Accuracy.Coarse,
                        PowerRequirement = Power.Medium
                    };
                }
                string locationProvider = _locationManager.GetBestProvider(_locationCriteria, true);
                if (locationProvider != null)
                {
                    _locationManager.RequestLocationUpdates(locationProvider, 2000, 1f, this);
                }
                else
                {
                    // When no provider is turned on the user sees a warning, and no updates are
                    // requested.
                    RunOnUiThread(() =>
                    {
                        new AlertView("Warning", "No location providers available", null, new string[] { "Ok" },
                            null, this, AlertViewStyle.Alert)
                        .Show();
                    });
                }
            }
        }
        /// <summary>
        /// Both location sources end here.
        /// </summary>
        public void OnLocationChanged(Location location)
        {
            if (location != null)
            {
                // Every fix passes through MapLocationConverter.GCj02ToWgs84 before it is stored
                // or written.
                ConverterLatLng latlng = MapLocationConverter.GCj02ToWgs84(new ConverterLatLng(location.Latitude, location.Longitude));
                // Android reports Accuracy in metres, so 30 flags a poor fix and 25 does not.
                poorGpsAccuracyFlag = location.Accuracy > 25;
                // Only the first fix, while _currentLatLng is still 0,0, decides what gets
                // written. Later fixes only update _currentLatLng.
                if (_currentLatLng.Latitude == 0 && _currentLatLng.Longitude == 0)
                {
                    _currentLatLng.Latitude = latlng.Latitude;
                    _currentLatLng.Longitude = latlng.Longitude;
                    // A saved document reads its stored "lat, lng" from the first location field
                    // that has a pin value. For "48.1, 11.5" the second part " 11.5" parses
                    // because NumberStyles.Float allows leading white space, and a part that does
                    // not parse becomes 0.
                    var ufOriginal = Document.UserFieldValues.FirstOrDefault(x => x.UserfieldPinValue != null && x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserField.Type == UserFieldType.SystemLocation);
                    if (ufOriginal != null && !Document.IsNewDocument)
                    {
                        var latlngOriginal = ufOriginal.UFValue.Split(',');
                        if (latlngOriginal.Count() >= 2)
                        {
                            double latOriginal = 0;
                            double lngOriginal = 0;
                            _ = double.TryParse(latlngOriginal[0], NumberStyles.Float, CultureInfo.InvariantCulture, out latOriginal);
                            _ = double.TryParse(latlngOriginal[1], NumberStyles.Float, CultureInfo.InvariantCulture, out lngOriginal);
                            _userfieldLatLng.Longitude = lngOriginal;
                            _userfieldLatLng.Latitude = latOriginal;
                            // A stored non-zero location that this session has not already written
                            // is only shown on the pages; it is not overwritten.
                            if (!Document.IsGetLocation && _userfieldLatLng.Longitude != 0 && _userfieldLatLng.Latitude != 0)
                            {
                                // drop UIH pin
                                UpdateLocationUI(_userfieldLatLng);
                            }
                        }
                    }
                    // A saved document with no stored location gets the first fix, geocoded.
                    if (_userfieldLatLng.Longitude == 0 && _userfieldLatLng.Latitude == 0 && !Document.IsNewDocument)
                        SetLocationUserfield(_currentLatLng, true, false);

                    if (Document.IsNewDocument)
                    {
                        // A new document with a poor first fix writes nothing and resets the
                        // poor-signal state on all three pages. A good fix is written.
                        if (poorGpsAccuracyFlag)
                        {
                            RunOnUiThread(() =>
                            {
                                DetailPage.ResetPoorGpsSignal(false);
                                FormPage.ResetPoorGpsSignal(false);
                                GridPage.ResetPoorGpsSignal(false);
                            });
                        }
                        else
                        {
                            _userfieldLatLng.Longitude = latlng.Longitude;
                            _userfieldLatLng.Latitude = latlng.Latitude;
                            SetLocationUserfield(_currentLatLng);
                        }
                    }
                }
                else
                {
                    _currentLatLng.Latitude = latlng.Latitude;
                    _currentLatLng.Longitude = latlng.Longitude;
                }

                // While the GPS dialog shows, its text pads the rounded accuracy to five
                // characters, so 12 gives "12   m". The start and end of the number, plus whether
                // it is over 25, go to SetMsg.
                if (gpsDetectView != null)
                {
                    RunOnUiThread(() =>
                    {
                        if (gpsDetectView.IsShowing)
                        {
                            double accuracy = Math.Round(location.Accuracy);
                            gpsDetectView.SetMsg($"{GPS_ACCURACY_TXT}{accuracy, -5}m", GPS_ACCURACY_TXT.Length, GPS_ACCURACY_TXT.Length + accuracy.ToString().Length, accuracy > 25);
                        }
                    });
                }

                LogerHelper.LogDebug(this, "", $"update the location Lat" +
                    $"itude :{latlng.Latitude} Longtidude :{latlng.Longitude}");
            }
        }

        /// <summary>
        /// Required by ILocationListener; provider and status changes are ignored.
        /// </summary>
        public void OnProviderDisabled(string provider)
        {
        }

        public void OnProviderEnabled(string provider)
        {
        }

        public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
        {
        }

        /// <summary>
        /// Writes the fix to every editable location field, and a 0,0 fix is ignored. With
        /// isOrginal, the first editable field that has a pin value has its previous value parsed
        /// into _userfieldLatLng before it is overwritten, but only when that value splits into
        /// exactly two parts.
        /// </summary>
        private void SetLocationUserfield(ConverterLatLng latlng, bool gencodeLocation = true, bool isOrginal = false)
        {
            if (latlng.Latitude == 0 && latlng.Longitude == 0)
                return;
            bool locationUFAssign = false;
            // Written as "lat, lng" with the invariant culture's number format. The readers in this
            // class split on ',' and parse the parts.
            string latlngString = string.Format("{0}, {1}", latlng.Latitude.ToString(CultureInfo.InvariantCulture), latlng.Longitude.ToString(CultureInfo.InvariantCulture));
            var userfieldList = Document.UserFieldValues.Where(x => x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserField.Type == UserFieldType.SystemLocation).ToList();
            foreach (var uservalue in userfieldList)
            {
                if (IsEditableUF(uservalue))
                {
                    if (isOrginal && !locationUFAssign && uservalue.UserfieldPinValue != null)
                    {
                        var latlngOriginal = uservalue.UFValue.Split(',');
                        if (latlngOriginal.Count() == 2)
                        {
                            double latOriginal = 0;
                            double lngOriginal = 0;
                            _ = double.TryParse(latlngOriginal[0], NumberStyles.Float, CultureInfo.InvariantCulture, out latOriginal);
                            _ = double.TryParse(latlngOriginal[1], NumberStyles.Float, CultureInfo.InvariantCulture, out lngOriginal);
                            _userfieldLatLng.Longitude = lngOriginal;
                            _userfieldLatLng.Latitude = latOriginal;
                        }
                    }
                    // IsGetLocation tells OnLocationChanged not to redisplay the stored pin over
                    // this value.
                    locationUFAssign = true;
                    Document.IsGetLocation = true;
                    // The factory's saver assigns the string, then the presenter refreshes the
                    // field's display text.
                    UserfieldValueSaverBase saver = UserfieldValueSaverFactory.Create(uservalue, latlngString);
                    saver.TryAssignValue();
                    Presenter.SetUFDisplayText(uservalue);
                    // A locked field keeps a copy of the written value in LockedFieldValue; an
                    // unlocked field has it cleared.
                    if (uservalue.IsLocked)
                        uservalue.LockedFieldValue = latlngString;
                    else uservalue.LockedFieldValue = string.Empty;
                }
            }

            // Pages refresh and the address is geocoded only when at least one field was written.
            if (!locationUFAssign)
                return;
            else
                //updateUI的时候 刷新Latitude , longitude uf
                //dropPin on Map
                UpdateLocationUI(latlng, gencodeLocation);
        }

        /// <summary>
        /// Runs on a background task. The geocode runs only when it is asked for and the device is
        /// online, and its address is stored on both ViewModel and Document before the pages
        /// refresh.
        /// </summary>
        private void UpdateLocationUI(ConverterLatLng latlng, bool gencodeLocation = true)
        {
            Task.Run(() =>
            {
                if (gencodeLocation && SyncConnectionManager.NetworkConnected)
                {
                    ViewModel.CurrentAddress = LocationAddressHelper.GencodeLocationFromWebservice(latlng.Latitude, latlng.Longitude);
                    if (Document != null)
                        Document.LocationAddress = ViewModel.CurrentAddress;
                }

                if (FormPage != null)
                    FormPage.UpdateUI();
                if (GridPage != null)
                    GridPage.UpdateCell();
                if (ListControlPage != null)
                    ListControlPage.UpdateUI();
            });
        }

        /// <summary>
        /// Checks run in order: a document that cannot be replied to blocks every field; null data,
        /// setting or security returns false; list control, signature, route and data grid fields
        /// are excluded; a field that security marks not editable stays false.
        /// </summary>
        public bool IsEditableUF(UserfieldValue data)
        {
            if (Document.IsCanNotReply)
                return false;
            if (data == null || data.PrjDocSettingUserField == null || data.PrjDocSettingUserField.PrjDocSettingUfSecurity == null) return false;
            // skip cause the logic is totaly diffrenecy and it handled at dialog fragment
            if (data.PrjDocSettingUserField.UserField.Type == UserFieldType.ListControl || data.PrjDocSettingUserField.UserField.Type == UserFieldType.SystemSignature
                || data.PrjDocSettingUserField.UserField.Type == UserFieldType.SystemRoute || data.PrjDocSettingUserField.UserField.Type == UserFieldType.DataGrid)
                return false;
            bool isPrjDocUFSecurityEdable = data.PrjDocSettingUserField.PrjDocSettingUfSecurity.IsEditable;
            if (isPrjDocUFSecurityEdable)
            {
                //a new list control create by list control current control
                if (!string.IsNullOrEmpty(data.TableName) && data.IsNewListControlUF)
                        return true;
                
                switch (data.PrjDocSettingUserField.UserField.EditType)
                {
                    case EditType.EditableAndReplicate:
                        isPrjDocUFSecurityEdable = true;
                        break;
                    // EditableOnce on a saved field stays editable only while the original value
                    // is empty, so an original "abc" locks it. A copied document (Reference set)
                    // compares against PositiveDocument instead.
                    case EditType.EditableOnce:
                        // check one original document's uf
                        if (data.DocumentId > 0)
                        {
                            var originalUF = OriginalDocumentFieldList.FirstOrDefault(x => x.Id == data.Id);
                            if (originalUF == null || string.IsNullOrEmpty(originalUF?.Value))
                                break;
                            isPrjDocUFSecurityEdable = false;
                        }
                        else if (!string.IsNullOrEmpty(Document.Reference) && PositiveDocument != null && PositiveDocument.UserFieldValues != null)
                        {
                            //if the document is copyfrom
                            var originalUF = PositiveDocument.UserFieldValues.FirstOrDefault(x => x.Id == data.Id);
                            if (originalUF == null || string.IsNullOrEmpty(originalUF.Value))
                                break;
                            isPrjDocUFSecurityEdable = false;
                        }
                        break;
                    // Becomes read-only once the document has a Reference and its status is no
                    // longer draft.
                    case EditType.EditableByOriginatorOnly:
                        if (!string.IsNullOrEmpty(Document.Reference) && !Document.PrjDocSettingDocStatus.DocumentStatus.IsDraft)
                            isPrjDocUFSecurityEdable = false;
                        break;
                }
            }

            // EditTypes not listed in the switch keep the editable value from security.
            return isPrjDocUFSecurityEdable;
        }

        /// <summary>
        /// NoNeedRequest starts location at once. NoPermissionRationale offers a dialog whose
        /// second button (index 1) opens this app's system settings page. Any other result starts
        /// location only when at least one permission came back and all of them were granted.
        /// </summary>
        private void HandlePermissionRequestResult(int requestCode, string[] permissions, Permission[] grantResults, PermissionRequestResultType resultType)
        {
            switch (resultType)
            {
                case PermissionRequestResultType.NoNeedRequest:
                    SetUpLocation();
                    break;
                case PermissionRequestResultType.NoPermissionRationale:
                    new AlertView("Permissions Required",
                        "Contoso CX needs to access your location and write your device. \r\n Please go to settings to grant access",
                        null,
                        new string[] { "Cancel", "Go to Settings" },
                        null, this, AlertViewStyle.Alert,
                        (sender, e) =>
                        {
                            if (e == 1)
                            {
                                Intent intent = new Intent();
                                intent.SetAction("android.settings.APPLICATION_DETAILS_SETTINGS");
                                global::Android.Net.Uri uri = global::Android.Net.Uri.FromParts("package", this.PackageName, null);
                                intent.SetData(uri);
                                StartActivity(intent);
                            }
                        }).Show();

                    break;
                default:
                    if (grantResults != null && grantResults.Any() && grantResults.All(x => x == Permission.Granted))
                        SetUpLocation();
                    break;
            }
        }

        /// <summary>
        /// After the presenter links the attachment, its id is recorded against the selected grid
        /// cell in the modern model, or against its row index on the list control page;
        /// Dictionary.Add rejects an id already present.
        /// </summary>
        public void AddAttachmentToUfValue(CxAttachment newAttach)
        {
            Presenter.AddAttachmentToUfValue(newAttach, (attach) =>
            {
                // don't update UserDataRowId as the same purpose as qrcode/barcode
                if (IsModernModel)
                {
                    GridPage.DicAttachment.Add(newAttach.Id, new CellDetail { CellItem = GridPage.SelectedCell, UserfieldValue = GridPage.SeletedUserfieldValue });
                }
                else
                {
                    ListControlPage.DicAttachment.Add(newAttach.Id, newAttach.UFRowIndex);
                }
            });
        }
        #endregion
    }
}
