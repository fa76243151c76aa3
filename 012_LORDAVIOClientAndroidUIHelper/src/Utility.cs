/*
 * Collects static helpers for the Android client: display unit conversion, relative and formatted
 * dates, small HTML and text transforms, soft keyboard control, bitmap loading and resizing, and
 * device checks for the status bar, the navigation bar and tablet size. Most helpers stand alone.
 * ResizeBitmap reads the EXIF angle through ReadBitmapDegree. GetNavigationBarHeight builds on
 * IsNavigationShowing, which in turn builds on CheckDeviceHasNavigationBar. HasActivityForInten
 * leaves its API level check to GetIntentActivities. DateTimeExtensions adds string formats for
 * DateTime, APPSettings holds a process-wide app URL, and Constants holds shared UI strings, keys
 * and sizes.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Net;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;
using Android.Provider;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using System.Globalization;

namespace LORDAVIO.Client.Android.UIHelper
{
	public static class Utility
	{
        public static ApiClientType GetClientType()
        {
            return ApiClientType.Mobile_Andriod;
        }

        public static string[] GetSupportedDocTypes()
        {
            return new string[]
            {
                "COR", "DOC", "TSK", "BGT", "BTR", "VARB", "CLM",
                "CTR", "VAR", "PPC", "DBUP", "FOR", "BVR", "HCV"
            };
        }

        public static double GetDatabaseVersion(ISharedPreferences sharePreference)
        {
            // The stored string falls back to "1.0" only when the key is absent;
            // SetDatabaseVersion writes to the same key.
            string preTag = sharePreference.GetString("Database version", "1.0");

            double version;
            // If parsing fails the result is 0, not the default. Parsing uses the invariant culture,
            // so the dot is always read as the decimal separator.
            double.TryParse(preTag, NumberStyles.Float, CultureInfo.InvariantCulture, out version);
            return version;
        }

        public static string GetFavoritesTableViewTitle()
        {
            return Constants.FavoritesTableViewTitle;
        }

        public static void SetDatabaseVersion(ISharedPreferences sharePreference, string dbVersion)
        {
            sharePreference.Edit().PutString("Database version", dbVersion).Commit();
        }

        public static string FriendlyDateFormat(DateTime date)
        {
            // MinValue and MaxValue give an empty string instead of a relative text.
            if (date == DateTime.MinValue || date == DateTime.MaxValue)
            {
                return string.Empty;
            }

            int dayDiff;
            // Both sides are reduced to midnight, so dayDiff counts calendar days: yesterday at
            // 23:59 seen from today at 00:01 still gives -1.
            TimeSpan span = (date.Date - DateTime.Now.Date);
            dayDiff = span.Days;

            // Branches are checked in order, so each threshold only sees values the earlier ones
            // let through: -10 fails < -14 and hits < -7, giving "Last week"; -20 gives 20 / 7 =
            // 2, "2 weeks ago"; -40 gives "40 days ago"; -800 gives 800 / 365 = 2, "2 years ago".
            if (dayDiff < -730) return ((-dayDiff) / 365).ToString() + " years ago";
            if (dayDiff < -365) return "Last year";
            if (dayDiff < -31) return (-dayDiff).ToString() + " days ago";
            if (dayDiff < -14) return ((-dayDiff) / 7).ToString() + " weeks ago";
            if (dayDiff < -7) return "Last week";
            if (dayDiff < -1) return (-dayDiff).ToString() + " days ago";
            if (dayDiff == -1) return "Yesterday";
            if (dayDiff == 0) return "Today";
            if (dayDiff == 1) return "Tomorrow";
            // Future values mirror the past ones without "ago"; anything from 2 to 7 days ahead
            // falls through to the last line, e.g. 5 gives "5 days".
            if (dayDiff > 730) return (dayDiff / 365).ToString() + " years";
            if (dayDiff > 365) return "Next year";
            if (dayDiff > 31) return dayDiff.ToString() + " days";
            if (dayDiff > 14) return (dayDiff / 7).ToString() + " weeks";
            if (dayDiff > 7) return "Next week";
            return dayDiff.ToString() + " days";
        }

        public static string FriendlyDateFormat(DateTime? dt)
        {
            // The cast requires dt to have a value; a null argument throws
            // InvalidOperationException here. The rest matches the DateTime overload.
            DateTime date = (DateTime)dt;
            if (date == DateTime.MinValue || date == DateTime.MaxValue)
            {
                return string.Empty;
            }

            int dayDiff;
            TimeSpan span = (date.Date - DateTime.Now.Date);
            dayDiff = span.Days;

            if (dayDiff < -730) return ((-dayDiff) / 365).ToString() + " years ago";
            if (dayDiff < -365) return "Last year";
            if (dayDiff < -31) return (-dayDiff).ToString() + " days ago";
            if (dayDiff < -14) return ((-dayDiff) / 7).ToString() + " weeks ago";
            if (dayDiff < -7) return "Last week";
            if (dayDiff < -1) return (-dayDiff).ToString() + " days ago";
            if (dayDiff == -1) return "Yesterday";
            if (dayDiff == 0) return "Today";
            if (dayDiff == 1) return "Tomorrow";
            if (dayDiff > 730) return (dayDiff / 365).ToString() + " years";
            if (dayDiff > 365) return "Next year";
            if (dayDiff > 31) return dayDiff.ToString() + " days";
            if (dayDiff > 14) return (dayDiff / 7).ToString() + " weeks";
            if (dayDiff > 7) return "Next week";
            return dayDiff.ToString() + " days";
        }

		public static int dip2px(Context context, float dpValue)
		{
			float scale = context.Resources.DisplayMetrics.Density;
			// Adding 0.5 before the int cast rounds positive results to the nearest pixel: at
			// density 2.0, 10.3 dp gives 20.6 + 0.5 = 21.1, so 21.
			return (int)(dpValue * scale + 0.5f);
		}

		public static int px2dip(Context context, float pxValue)
		{
			float scale = context.Resources.DisplayMetrics.Density;
			// Same rounding in the other direction: at density 2.0, 15 px gives 7.5 + 0.5 = 8.
			return (int)(pxValue / scale + 0.5f);
		}

		public static int sp2px(Context context, float spValue)
		{
			// The sp conversions use ScaledDensity, which includes the user's font size setting,
			// instead of Density.
			float fontScale = context.Resources.DisplayMetrics.ScaledDensity;
			return (int)(spValue * fontScale + 0.5f);
		}

		public static int px2sp(Context context, float pxValue)
		{
			float fontScale = context.Resources.DisplayMetrics.ScaledDensity;
			return (int)(pxValue / fontScale + 0.5f);
		}

        public static string GetNoHTMLString(this string Htmlstring)
        {
            return Htmlstring.GetDecodeHTMLString();
        }

        public static string GetHTMLString(this string input)
        {
            // Encoding runs before the line breaks are added, so the inserted <br/> tags are not
            // escaped: "a<b\nc" becomes "a&lt;b<br/>\nc". A null or empty input yields an empty
            // string.
            string encodedInput = WebUtility.HtmlEncode(input);

            if (string.IsNullOrEmpty(encodedInput))
            {
                return string.Empty;
            }

            return encodedInput.Replace("\n", "<br/>\n");
        }

        public static string GetHyperLinkString(this string input)
        {
            var youtube = new Regex(@"(([hH][tT]{2}[pP]|[hH][tT]{2}[pP][sS])://[^\s]+)");
            return youtube.Replace(input, "<a href='$1' target='_blank'>$1</a>");
        }

        static bool IsRegEx(string regExValue, string itemValue)
        {
            // IsMatch looks for a match anywhere in the value, so callers needing a whole-string
            // check must anchor their pattern, as IsNumber does with ^ and $.
            Regex regex = new Regex(regExValue);
            if (regex.IsMatch(itemValue))
            {
                return true;
            }
            return false;
        } 

        public static bool IsNumber(string str)
        {
            // At most three digits may follow the dots, but any number may precede them and
            // several dots are accepted: "12.345" and "123456" match, "1.2345" does not. The empty
            // string and "-" also match.
            string key = "^(-?[0-9]*[.]*[0-9]{0,3})$";
            return IsRegEx(key, str);
        }

        public static string URLEncoder(string url)
        {
            // Only '=' and '&' are escaped and other characters pass through: "a=b&c" becomes
            // "a%3Db%26c".
            return url.Replace("=", "%3D").Replace("&", "%26");
        }

        public static global::Android.Text.ISpanned HightLightTheKeyword(string text, string keyword)
        {
            SpannableStringBuilder builder = new SpannableStringBuilder(text);
            if (!string.IsNullOrEmpty(keyword))
            {
                // Only the first case-insensitive occurrence is wrapped.
                int keywordStartIndex = text.IndexOf(keyword, StringComparison.CurrentCultureIgnoreCase);
                if (keywordStartIndex >= 0 && keywordStartIndex < builder.Length())
                {
                    string preTag = "<font color=\"#ff0000\">";
                    builder.Insert(keywordStartIndex, preTag);
                    // The opening tag shifts the keyword right by its 22 characters, so the
                    // closing tag goes at the shifted start plus the keyword length: for "Hello
                    // World" and "world", start 6 puts the closing tag at 6 + 22 + 5 = 33.
                    keywordStartIndex += preTag.Length;
                    builder.Insert(keywordStartIndex + keyword.Length, "</font>");
                }
            }

            // The builder text is parsed as HTML, so the inserted font tag becomes red styling in
            // the returned ISpanned.
            return Html.FromHtml(builder.ToString());
        }

        public static void OpenKeybord(EditText mEditText, Context mContext)
        {
            InputMethodManager imm = (InputMethodManager)mContext.GetSystemService(Context.InputMethodService);
            // Focus is requested before ShowSoftInput so the edit text is the view the keyboard is
            // shown for.
            mEditText.RequestFocus();
            imm.ShowSoftInput(mEditText, 0);
        }

        public static void CloseKeybord(View view, Context mContext)
        {
            InputMethodManager imm = (InputMethodManager)mContext.GetSystemService(Context.InputMethodService);
            // Hiding is keyed to the window token of the passed view rather than to a specific
            // edit text.
            imm.HideSoftInputFromWindow(view.WindowToken, 0);
        }

        public static void CloseSoftInput(Context mContext)
        {
            InputMethodManager methodManager = (InputMethodManager)mContext.GetSystemService(Context.InputMethodService);

            // Nothing happens unless the input method manager reports an active input; with one,
            // the keyboard is toggled with the NotAlways hide flag.
            if (methodManager.IsActive)
            {
                methodManager.ToggleSoftInput(0, global::Android.Views.InputMethods.HideSoftInputFlags.NotAlways);
            }
        }

        public static void OpenSoftInput(Context mContext)
        {
            InputMethodManager methodManager = (InputMethodManager)mContext.GetSystemService(Context.InputMethodService);

            if (methodManager.IsActive)
            {
                // When the input method is active the keyboard is toggled twice. The second toggle
                // only hides a keyboard that was shown implicitly, so an explicit show stays open.
                methodManager.ToggleSoftInput(0, global::Android.Views.InputMethods.HideSoftInputFlags.NotAlways);
            }

            methodManager.ToggleSoftInput(0, global::Android.Views.InputMethods.HideSoftInputFlags.ImplicitOnly);
        }

        public static bool IsSoftInputShowing(Activity context)
        {
            // The keyboard counts as showing when the visible frame's bottom is less than two
            // thirds of the decor view height: with a height of 1800 the limit is 1200, so a
            // bottom of 1000 returns true and 1800 returns false.
            int softKeyboardHeight = context.Window.DecorView.Height;
            global::Android.Graphics.Rect rect = new global::Android.Graphics.Rect();
            context.Window.DecorView.GetWindowVisibleDisplayFrame(rect);
            return ((softKeyboardHeight * 2) / 3) > rect.Bottom;
        }

        public static string FixBankString(this string str)
        {
            // Null or empty strings become "_"; any other string is returned unchanged.
            if (string.IsNullOrEmpty(str))
            {
                str = "_";
            }

            return str;
        }


        public static bool HasCamera(Context context)
        {
            return true;
        }

        public static bool HasActivityForInten(Context context, Intent intent)
        {
            PackageManager packageManager = context.PackageManager;
            IList<ResolveInfo> resolveInfos = GetIntentActivities(packageManager, intent);
            // True when at least one activity matches the intent under the default-only flag.
            return resolveInfos.Count > 0;
        }

        private static IList<ResolveInfo> GetIntentActivities(PackageManager packageManager, Intent intent)
        {
            IList<ResolveInfo> resolveInfos;
            // From API level 33 (Tiramisu) the ResolveInfoFlags overload is used; older levels
            // take the int flag overload.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Tiramisu)
                resolveInfos = packageManager.QueryIntentActivities(intent, PackageManager.ResolveInfoFlags.Of((long)PackageInfoFlags.MatchDefaultOnly));
            else
                // PackageInfoFlags.MatchDefaultOnly) is Obsolete
                resolveInfos = packageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly);
            return resolveInfos;
        }

        public static bool IsMSOfficeFile(string filePath)
        {
            // GetExtension keeps the leading dot, which Substring removes, and ToUpper makes the
            // check case-insensitive: "report.Docx" gives "DOCX" and returns true. A path with no
            // extension returns false.
            string flag = System.IO.Path.GetExtension(filePath);
            if (string.IsNullOrEmpty(flag))
            {
                return false;
            }
            string fileType = flag.Substring(1, flag.Length - 1).ToUpper();
            if (fileType == "DOC" || fileType == "DOCX" || fileType == "XLS" || fileType == "XLSX" || fileType == "PPT" || fileType == "PPTX")
            {
                return true;
            }

            return false;
        }

        public static Bitmap ResizeImage(Bitmap orignBitmap, int width, int height)
        {
            int originBitmapWidth = orignBitmap.Width;
            int originBitmapHeight = orignBitmap.Height;

            // Matrix process bitmap
            Matrix matrix = new Matrix();
            // Separate x and y factors give exactly width by height and stretch if the aspect
            // ratio differs: 400x200 to 100x100 uses 0.25 and 0.5.
            float scaleWidth = ((float)width / originBitmapWidth);
            float scaleHeight = ((float)height / originBitmapHeight);
            matrix.PostScale(scaleWidth, scaleHeight);
            Bitmap cropedBitmap = Bitmap.CreateBitmap(orignBitmap, 0, 0, originBitmapWidth, originBitmapHeight, matrix, true);

            // The source bitmap is recycled unless it is returned as is, so callers must not use
            // the bitmap they passed in after this call.
            if (orignBitmap != null && !orignBitmap.IsRecycled && cropedBitmap != orignBitmap)
            {
                orignBitmap.Recycle();
                orignBitmap = null;
            }

            return cropedBitmap;
        }

        public static Bitmap ResizeBitmap(string path, Context context)
        {
            try
            {
                // maxPix is the pixel budget: both the sample size search and the final target
                // size aim at about 2,000,000 pixels.
                int maxPix = 2000000;
                BitmapFactory.Options options = new BitmapFactory.Options();

                // This first decode only fills OutWidth and OutHeight, without loading pixels.
                options.InJustDecodeBounds = true;
                BitmapFactory.DecodeFile(path, options);

                int angle = Utility.ReadBitmapDegree(path);
                // bitmap compress ratio
                int mBitmapInSampleSize = 1;
                // shouldBitMapCut marks a landscape file whose EXIF angle does not swap its sides;
                // 90 and 270 are excluded because those rotations swap width and height.
                bool shouldBitMapCut = options.OutWidth > options.OutHeight && (angle != 90 && angle != 270);

                double sampleSize = (double)options.OutWidth * options.OutHeight * (1 / System.Math.Pow(mBitmapInSampleSize, 2));
                // Finds the smallest whole divisor n with width x height / n^2 at or below maxPix:
                // a 4000x3000 photo has 12,000,000 pixels, 3,000,000 at n = 2 and about 1,333,333
                // at n = 3, so the loop stops at 3.
                while (sampleSize > maxPix)
                {
                    mBitmapInSampleSize++;
                    sampleSize = (double)options.OutWidth * options.OutHeight * (1 / System.Math.Pow(mBitmapInSampleSize, 2));
                }
                // finally get bitmap
                Bitmap sourceBitmap = null;
                if (mBitmapInSampleSize > 1)
                {
                    // One step back keeps the decoded image above the budget before the exact
                    // resize: the 4000x3000 photo is decoded at sample size 2, giving 2000x1500.
                    // BitmapFactory may round the sample size down to a power of two.
                    mBitmapInSampleSize = mBitmapInSampleSize - 1;
                    options = new BitmapFactory.Options();
                    options.InSampleSize = mBitmapInSampleSize;
                    sourceBitmap = BitmapFactory.DecodeFile(path, options);
                    Display display = context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>().DefaultDisplay;
                    global::Android.Graphics.Point point = new global::Android.Graphics.Point();
                    display.GetSize(point);
                    int screenHeight = point.Y;
                    int screenWidth = point.X;
                    // The target keeps maxPix pixels in the screen's proportions, not the photo's:
                    // on a 1080x1920 screen, sqrtInt = sqrt(2,000,000 / 1.778) ≈ 1061 and
                    // sqrtFloat ≈ 1061 x 1.778 ≈ 1886, a product of about 2,000,000. The two
                    // values swap roles when the display is currently landscape.
                    double sqrtInt = System.Math.Sqrt(maxPix / ((double)screenHeight / screenWidth));
                    double sqrtFloat = (sqrtInt / screenWidth) * (double)screenHeight;

                    Bitmap scaledBitmap = null;
                    if (angle != 0)
                    {
                        Matrix matrix = new Matrix();
                        // Rotation comes first and PostScale after it, so the scale factors refer
                        // to the rotated axes: with a 90 degree angle the result gets sqrtInt as
                        // its width and sqrtFloat as its height.
                        matrix.PostRotate(angle);
                        if (shouldBitMapCut)
                        {
                            matrix.PostScale((float)sqrtFloat / sourceBitmap.Width, (float)sqrtInt / sourceBitmap.Height);
                        }
                        else
                        {
                            matrix.PostScale((float)sqrtInt / sourceBitmap.Height, (float)sqrtFloat / sourceBitmap.Width);
                        }
                        scaledBitmap = Bitmap.CreateBitmap(sourceBitmap, 0, 0, sourceBitmap.Width, sourceBitmap.Height, matrix, true);
                    }
                    else if (shouldBitMapCut)
                    {
                        // On a portrait screen, unrotated landscape files get the longer side,
                        // sqrtFloat, as their width; otherwise the shorter sqrtInt becomes the
                        // width.
                        scaledBitmap = Bitmap.CreateScaledBitmap(sourceBitmap, (int)sqrtFloat, (int)sqrtInt, true);
                    }
                    else
                    {
                        scaledBitmap = Bitmap.CreateScaledBitmap(sourceBitmap, (int)sqrtInt, (int)sqrtFloat, true);
                    }

                    // The sampled source is recycled once the scaled copy exists, and then a
                    // garbage collection is forced.
                    sourceBitmap.Recycle();
                    sourceBitmap = scaledBitmap;
                    System.GC.Collect();
                }
                else
                {
                    // Images already within maxPix are decoded at full size, with neither the EXIF
                    // angle nor a resize applied.
                    sourceBitmap = BitmapFactory.DecodeFile(path);
                }

                return sourceBitmap;
            }
            catch (Exception)
            {
                // Any exception raised while decoding or scaling returns null instead of
                // propagating.
                return null;
            }
        }

		public static int ReadBitmapDegree(string path)
		{
			int degree = 0;
			try
			{
				ExifInterface exifInterface = new ExifInterface(path);
				// A missing orientation tag reads as Normal; flipped and all other orientations
				// also keep the default 0, since only the three rotations are matched.
				int orientation = exifInterface.GetAttributeInt(ExifInterface.TagOrientation, (int)global::Android.Media.Orientation.Normal);
				switch (orientation)
				{
					case (int)global::Android.Media.Orientation.Rotate90:
						degree = 90;
						break;
					case (int)global::Android.Media.Orientation.Rotate180:
						degree = 180;
						break;
					case (int)global::Android.Media.Orientation.Rotate270:
						degree = 270;
						break;
				}
			}
			catch (Exception e)
			{
				// Errors opening or reading the file are logged and leave the angle at 0.
				Log.Error("TAG", e.Message);
			}
			return degree;
		}

		public static int GetStatusBarHeight(Context context)
		{
			int result = 0;
			// The height comes from the platform's own dimen resource; if that resource is not
			// found the result stays 0.
			int resourceId = context.Resources.GetIdentifier ("status_bar_height", "dimen", "android");
			if (resourceId > 0) {
				result = context.Resources.GetDimensionPixelSize(resourceId);
			}

			return result;
		}

		public static bool IsTablet(Context context) {
			// Only the size bits of the screen layout are compared, so both the large and the
			// xlarge buckets count as tablets.
			return (context.Resources.Configuration.ScreenLayout & global::Android.Content.Res.ScreenLayout.SizeMask) >= global::Android.Content.Res.ScreenLayout.SizeLarge;
		}

        public static int CalculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            int height = options.OutHeight;
            int width = options.OutWidth;

            int inSampleSize = 1;

            // The smaller of the two rounded ratios is used so neither side drops far below its
            // request: 4000x3000 with a 1000x1000 request gives height 3 and width 4, so 3. Ratios
            // under 1.5, such as 1400 against 1000, round to 1.
            if (height > reqHeight || width > reqWidth)
            {
                int heightRatio = (int)System.Math.Round((float)height / reqHeight);
                int widthRatio = (int)System.Math.Round((float)width / reqWidth);

                inSampleSize = heightRatio < widthRatio ? heightRatio : widthRatio;
            }

            return inSampleSize;
        }

        public static bool CheckDeviceHasNavigationBar(Context context)
        {
            bool hasNavigationBar = false;
            global::Android.Content.Res.Resources rs = context.Resources;
            // The framework bool config_showNavigationBar gives the first answer; when the
            // resource is absent the answer stays false.
            int id = rs.GetIdentifier("config_showNavigationBar", "bool", "android");
            if (id > 0)
            {
                hasNavigationBar = rs.GetBoolean(id);
            }

            try
            {
                // The system property qemu.hw.mainkeys, read by reflection through
                // android.os.SystemProperties, overrides the resource: "1" gives false and "0"
                // gives true. Any other value, or a reflection failure, leaves the resource answer
                // in place.
                Java.Lang.Class systemPropertiesClass = Java.Lang.Class.ForName("android.os.SystemProperties");
                Java.Lang.Reflect.Method m = systemPropertiesClass.GetMethod("get", new Java.Lang.Class[] { Java.Lang.Class.FromType(typeof(Java.Lang.String)) });
                string navBarOverride = (string)m.Invoke(systemPropertiesClass, new Java.Lang.Object[] { "qemu.hw.mainkeys" });
                if ("1".Equals(navBarOverride))
                {
                    hasNavigationBar = false;
                }
                else if ("0".Equals(navBarOverride))
                {
                    hasNavigationBar = true;
                }
            }
            catch (Exception e)
            { }

            return hasNavigationBar;
        }

        public static bool IsNavigationShowing(Context context)
        {            
            bool hasNavigationBar = CheckDeviceHasNavigationBar(context);
            if (hasNavigationBar)
            {
                // Below API level 17 (JellyBeanMr1) the result is false even when the device has a
                // bar.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.JellyBeanMr1)
                {
                    // The brand, compared case-insensitively, chooses which Settings.Global key is
                    // read; unmatched brands use the same key as the first branch.
                    string brand = Build.Brand;
                    string navigationName = string.Empty;
                    if (brand.Equals("HUAWEI", StringComparison.CurrentCultureIgnoreCase))
                    {
                        navigationName = "navigationbar_is_min";
                    }
                    else if (brand.Equals("XIAOMI", StringComparison.CurrentCultureIgnoreCase))
                    {
                        navigationName = "force_fsg_nav_bar";
                    }
                    else if (brand.Equals("VIVO", StringComparison.CurrentCultureIgnoreCase))
                    {
                        navigationName = "navigation_gesture_on";
                    }
                    else if (brand.Equals("OPPO", StringComparison.CurrentCultureIgnoreCase))
                    {
                        navigationName = "navigation_gesture_on";
                    }
                    else
                    {
                        navigationName = "navigationbar_is_min";
                    }

                    // A value of 0, which is also the default when the key is absent, returns
                    // true; any other value ends in false.
                    if (Settings.Global.GetInt(context.ContentResolver, navigationName, 0) == 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public static int GetNavigationBarHeight(Context context)
        {
            // Height is 0 whenever IsNavigationShowing returns false; otherwise it is the platform
            // navigation_bar_height dimen in pixels.
            if (IsNavigationShowing(context))
            {
                global::Android.Content.Res.Resources rs = context.Resources;
                int id = rs.GetIdentifier("navigation_bar_height", "dimen", "android");
                int result = (int)rs.GetDimensionPixelSize(id);
                return result;
            }
            return 0;
        }
	}

    public static class DateTimeExtensions
    {
        public static string ToStringD(this DateTime dt)
        {
            // The time is dropped and the invariant long date pattern is used, so day and month
            // names are in English on every device.
            return dt.Date.ToString("D", DateTimeFormatInfo.InvariantInfo);
        }

        public static string ToStringR(this DateTime dt)
        {
            // For a value reduced to its date, the "R" pattern ends in "00:00:00 GMT"; both parts
            // are removed and the result trimmed, leaving the weekday, day, month and year.
            return dt.Date.ToString("R", DateTimeFormatInfo.InvariantInfo).Replace("00:00:00", "").Replace("GMT", "").Trim();
        }

        public static string ToStringRT(this DateTime dt)
        {
            string ToStringR = dt.Date.ToString("R", DateTimeFormatInfo.InvariantInfo).Replace("00:00:00", "").Replace("GMT", "").Trim();
            // The time part uses the current culture, unlike the invariant date part, so the AM/PM
            // designator follows the device settings.
            string timeString = dt.ToString("hh:mm tt");
            return string.Format("{0}, {1}", ToStringR, timeString);
        }

        public static string ToGeneralShortString(this DateTime dt)
        {
            // Without a provider this uses the current culture, and "/" in a custom format is
            // replaced by the culture's date separator, so the output can differ between devices.
            return dt.ToString("dd/MM/yyyy hh:mm tt");
        }

        public static string ToGeneralShortDateString(this DateTime dt)
        {
            return dt.ToString("dd/MM/yyyy");
        }

        public static string Todd_MMM_yyString(this DateTime dt)
        {
            return dt.ToString("dd-MMM-yy");
        }

        public static string Todd_MMMM_yyString(this DateTime dt)
        {
            // Unlike Todd_MMM_yyString this passes InvariantInfo, so the full month name is always
            // in English.
            return dt.ToString("dd-MMMM-yy", DateTimeFormatInfo.InvariantInfo);
        }
    }

    public class APPSettings
    {
        private const string APPUrlKey = "APPURL";

        /// <summary>
        /// Static, so one value is shared across the process; it stays null until UpdateAPPUrl or a
        /// direct set assigns it.
        /// </summary>
        public static string APPUrl { get; set; }

        private static void LoadDefaultValues()
        {

        }

        public static void UpdateAPPUrl(string appurl)
        {
            APPUrl = appurl;
        }

        public static void SetupByPreferences()
        {

        }
    }

    public class Constants
    {
        public const string PROMPTVIEW_SEARCH_NORESULT_TEXT = "No results found";
        public const string PROMPTVIEW_LOAD_NODOCUMENT_TEXT = "No documents to display";
        public const string INDICATOR_LOADING_TEXT = "Loading...";
        public const string INDICATOR_SEARCHING_TEXT = "Searching...";
        public const string KEY_USERNAME_PWD = "itwocxusernamepassword";
        public const string KEY_API = "apiurl";
        public const string POOR_CONNECTIONVIEW_BTN_TRYLATER = "Try Later";
        public const string POOR_CONNECTIONVIEW_BTN_KEEPTRYING = "Keep Trying";
        public const string NAVIGATION_BAR_BACK_BUTTON_TITLE = "Back";
        public const float LOW_BATTERY = 0.2f;
        public const string REVISION_NOPERMISSION_TEXT = "You do not have the permission to view this document. Please contact the Document Controller on your project if you require access!";
        public const string REVISION_NOPERMISSION_ACCESS_TAB_TEXT = "You do not have the permission to view the details on this tab. Please contact the Document Controller on your project if you require access!";
        public const string REVISION_OFFLINE_TEXT = "This information needs to be downloaded after connecting to the internet";
        /// <summary>
        /// Format strings: the first takes the latlng value as {0} and a language as {1}; the
        /// second takes latitude, longitude and language as {0}, {1} and {2}.
        /// </summary>
        public const string GOOGLE_GEOCODE_URL = "https://maps.googleapis.com/maps/api/geocode/json?latlng={0}&sensor=true&language={1}&key=YOUR_GOOGLE_API_KEY";
        public const string OPEN_STREETMAP_URL = "https://nominatim.openstreetmap.org/reverse?format=json&lat={0}&lon={1}&zoom=18&addressdetails=1&accept-language={2}";
        public const int PIN_WIDTH = 24;
        public const int PIN_HEIGHT = 32;
        /// <summary>
        /// The display sizes are twice the base pin sizes.
        /// </summary>
        public const int PIN_DISPLAY_WIDTH = 48;
        public const int PIN_DISPLAY_HEIGHT = 64;

        public static readonly string LANGUAGE_KEY = "Language Key";
        public static readonly string SET_LASTUPDATE_DATETIME_KEY = "SET_LASTUPDATE_DATETIME_KEY";
        public static readonly string SET_LOGINVIEWCONTROLLER_LOGOUT_KEY = "SET_LOGINVIEWCONTROLLER_LOGOUT_KEY";
        public static readonly string SET_SPINNER_WORKING_KEY = "SET_SPINNER_WORKING_KEY";
        public static readonly string SET_DOCUMENTLIST_STATUS_NOTIFICATION_KEY = "SET_DOCUMENTLIST_STATUS_NOTIFICATION_KEY";
        public static readonly string SET_DOCUMENTFILTER_CONTACT_NOTIFICATION_KEY = "SET_DOCUMENTFILTER_CONTACT_NOTIFICATION_KEY";
        public static readonly string LANGUAGE_SELECTION = "Language Selection";
        public static readonly string SET_LASTUPDATE_DATE_STATUS_VIEW_NAME = "SET_LASTUPDATE_DATE_STATUS_VIEW";
        public static readonly string SET_SPINNER_WORKING_NOTIFICATION_NAME = "SET_SPINNER_WORKING_NOTIFICATION_NAME";
        public static readonly string SET_LOGINVIEWCONTROLLER_LOGOUT_NAME = "SET_LOGINVIEWCONTROLLER_LOGOUT_NAME";
        public static readonly string SET_DOCUMENTLIST_STATUS_NOTIFICATION_NAME = "SET_DOCUMENTLIST_STATUS_NOTIFICATION_NAME";
        public static readonly string SET_DOCUMENTFILTER_CONTACT_NOTIFICATION_NAME = "SET_DOCUMENTFILTER_CONTACT_NOTIFICATION_NAME";

        public static readonly int CornerRadius = 5;
        public static readonly string NotificationTableViewTitle = "Notifications";
        public static readonly string ModuleTableViewTitle = "Modules";
        public static readonly string FavoritesTableViewTitle = "Favorites";
        public static readonly string SettingTableViewTitle = "Settings";
    }
}
