// The Android stand-in: Android.Content.Res, Android.Content.PM and the framework's Android.Resource ids.
using Android.Device;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Content.Res
{
    /// <summary>The app's resources, read from the values the resource step embedded (see ResourceTable).</summary>
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources System = new Resources();
        public static Resources Instance => System;

        public Android.Util.DisplayMetrics DisplayMetrics { get { var m = new Android.Util.DisplayMetrics(); AndroidDevice.Current.Metrics.CopyTo(m); return m; } }
        public Configuration Configuration { get; } = new Configuration();

        public string GetString(int id) => ResourceTable.Value(id, "string") ?? throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
        public string GetString(int id, params Java.Lang.Object[] formatArgs) => Java.Lang.JavaFormat.Format(GetString(id), formatArgs);
        public string[] GetStringArray(int id) => ResourceTable.Array(id) ?? throw new NotFoundException("Array resource ID #0x" + id.ToString("x"));
        public Color GetColor(int id) => ResourceTable.Color(id);
        /// <summary>
        /// The theme argument is ignored here, so theme-dependent colours come back the same as
        /// without a theme, unlike Android, which resolves them against the theme.
        /// </summary>
        public Color GetColor(int id, Theme theme) => ResourceTable.Color(id);
        public ColorStateList GetColorStateList(int id) => ColorStateList.ValueOf(GetColor(id));
        public float GetDimension(int id) => ResourceTable.Dimension(id);
        /// <summary>
        /// Math.Round rounds halves to even and lets small values become 0. Android adds 0.5 before
        /// truncating and turns any nonzero value into at least one pixel. For example, 2.5 gives 2
        /// here and 3 on Android, and 0.3 gives 0 here and 1 on Android.
        /// </summary>
        public int GetDimensionPixelSize(int id) => (int)Math.Round(ResourceTable.Dimension(id));
        public bool GetBoolean(int id) => bool.Parse(ResourceTable.Value(id, "bool") ?? throw new NotFoundException("Boolean resource ID #0x" + id.ToString("x")));
        /// <summary>
        /// Every drawable here is a plain ColorDrawable, unlike Android, which inflates the
        /// resource as a bitmap, vector or other drawable.
        /// </summary>
        public Drawable GetDrawable(int id) => new ColorDrawable(ResourceTable.DrawableColor(id)) { ResourceId = id };
        public Drawable GetDrawable(int id, Theme theme) => GetDrawable(id);
        /// <summary>
        /// The package argument is ignored.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage) => ResourceTable.Identifier(name, defType);

        public class NotFoundException : Java.Lang.RuntimeException { public NotFoundException(string message) : base(message) { } }
        public class Theme : Java.Lang.Object { }
    }

    /// <summary>Styled attributes: themes are not applied on this device.</summary>
    public class TypedArray : Java.Lang.Object { }

    public class ColorStateList : Java.Lang.Object
    {
        private ColorStateList(Color color) { DefaultColor = color; }
        public Color DefaultColor { get; }
        public static ColorStateList ValueOf(Color color) => new ColorStateList(color);
        /// <summary>The colour of the first empty (any-state) entry is the default, else the first colour.</summary>
        public ColorStateList(int[][] states, int[] colors) : this(new Color(colors[System.Math.Max(0, System.Array.FindIndex(states, s => s.Length == 0))])) { }
    }

    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; } = Orientation.Portrait;
        public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;
        public ScreenLayout ScreenLayout { get; set; } = ScreenLayout.SizeNormal;
    }

    [Flags] public enum ScreenLayout { SizeUndefined = 0, SizeSmall = 1, SizeNormal = 2, SizeLarge = 3, SizeXlarge = 4, SizeMask = 15 }

    public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Behind = 3, Sensor = 4, Nosensor = 5, SensorLandscape = 6, SensorPortrait = 7, FullSensor = 10, Locked = 14 }
    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
    [Flags] public enum ConfigChanges { Orientation = 128, KeyboardHidden = 32, Keyboard = 16, ScreenSize = 1024, ScreenLayout = 256, UiMode = 512, Locale = 4, LayoutDirection = 8192 }
    public enum Permission { Denied = -1, Granted = 0 }
    [Flags] public enum PackageInfoFlags { Activities = 1, Receivers = 2, Services = 4, Providers = 8, MetaData = 128, Signatures = 64, MatchDefaultOnly = 65536 }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
        public Signature[] Signatures { get; set; }
    }

    public class ResolveInfo : Java.Lang.Object { public ActivityInfo ActivityInfo { get; set; } }
    public class ActivityInfo : Java.Lang.Object { public string Name { get; set; } public string PackageName { get; set; } public ScreenOrientation ScreenOrientation { get; set; } }

    /// <summary>The app's signing certificate; this device signs with a certificate made from the package name.</summary>
    public class Signature : Java.Lang.Object
    {
        private readonly byte[] bytes;
        public Signature(byte[] signature) { bytes = signature; }
        public byte[] ToByteArray() => (byte[])bytes.Clone();
    }

    /// <summary>The device's packages: only the running app is installed.</summary>
    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => GetPackageInfo(packageName, (int)flags);
        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            var d = AndroidDevice.Current;
            if (packageName != d.PackageName) throw new NameNotFoundException(packageName);
            return new PackageInfo { PackageName = d.PackageName, VersionName = d.VersionName, VersionCode = d.VersionCode, Signatures = new[] { new Signature(global::System.Text.Encoding.UTF8.GetBytes(d.PackageName)) } };
        }
        /// <summary>
        /// Always null here, unlike Android, which returns the launch intent of an installed
        /// package that has a launcher activity.
        /// </summary>
        public Intent GetLaunchIntentForPackage(string packageName) => null;
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags) => AndroidDevice.Current.ResolveActivities(intent);
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, int flags) => AndroidDevice.Current.ResolveActivities(intent);
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, ResolveInfoFlags flags) => AndroidDevice.Current.ResolveActivities(intent);

        public sealed class ResolveInfoFlags : Java.Lang.Object
        {
            private ResolveInfoFlags(long value) { Value = value; }
            public long Value { get; }
            public static ResolveInfoFlags Of(long value) => new ResolveInfoFlags(value);
        }

        public class NameNotFoundException : Java.Lang.Exception { public NameNotFoundException(string name) : base(name) { } }
    }
}

namespace Android
{
    /// <summary>The framework's R (android.R): the ids, attributes, styles and layouts the app names.</summary>
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int CloseButton = 16908327;
            public const int Content = 16908290;
            public const int List = 16908298;
        }
        public sealed class Attribute
        {
            public const int StatePressed = 16842919;
            public const int StateSelected = 16842913;
        }
        public sealed class Style
        {
            public const int ThemeDialog = 16973835;
            public const int ThemeLightNoTitleBar = 16973837;
            public const int ThemeTranslucentNoTitleBar = 16973840;
        }
        public sealed class Animation
        {
            public const int FadeIn = 17432576;
        }
        public sealed class Color
        {
            public const int White = 17170443;
        }
        public sealed class Drawable
        {
            public const int DividerHorizontalDark = 17301522;
            public const int StatSysUpload = 17301640;
        }
    }
}

namespace Android
{
    public sealed class Manifest
    {
        public sealed class Permission
        {
            public const string Camera = "android.permission.CAMERA";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
            public const string Internet = "android.permission.INTERNET";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string ReadMediaAudio = "android.permission.READ_MEDIA_AUDIO";
            public const string ReadMediaImages = "android.permission.READ_MEDIA_IMAGES";
            public const string ReadMediaVideo = "android.permission.READ_MEDIA_VIDEO";
        }
    }
}
