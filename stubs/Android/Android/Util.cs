// The Android stand-in: Android.Util — log to standard error, display metrics of the device, sparse arrays.
namespace Android.Util
{
    public interface IPrinter : Android.Runtime.IJavaObject { void Println(string x); }

    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string ns, string name);
        int GetAttributeResourceValue(string ns, string name, int defaultValue);
        bool GetAttributeBooleanValue(string ns, string name, bool defaultValue);
        int GetAttributeIntValue(string ns, string name, int defaultValue);
    }

    public static class Log
    {
        /// <summary>
        /// Returns 0; Android's Log methods return the number of bytes written.
        /// </summary>
        private static int Write(string level, string tag, string msg) { Console.Error.WriteLine($"{level}/{tag}: {msg}"); return 0; }
        public static int Debug(string tag, string msg) => Write("D", tag, msg);
        public static int Info(string tag, string msg) => Write("I", tag, msg);
        public static int Error(string tag, string msg) => Write("E", tag, msg);
        public static int Error(string tag, string msg, Java.Lang.Throwable tr) => Write("E", tag, msg + " " + tr);
    }

    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// A new DisplayMetrics here starts with these fixed values; on Android a new one holds
        /// zeros until Display.GetMetrics fills it.
        /// </summary>
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 1920;
        public float Density { get; set; } = 2.625f;
        public float ScaledDensity { get; set; } = 2.625f;
        public float Xdpi { get; set; } = 420;
        public float Ydpi { get; set; } = 420;
        internal void CopyTo(DisplayMetrics m)
        {
            m.WidthPixels = WidthPixels; m.HeightPixels = HeightPixels; m.Density = Density;
            m.ScaledDensity = ScaledDensity; m.Xdpi = Xdpi; m.Ydpi = Ydpi;
        }
    }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) => unit switch
        {
            ComplexUnitType.Dip => value * metrics.Density,
            ComplexUnitType.Sp => value * metrics.ScaledDensity,
            ComplexUnitType.Pt => value * metrics.Xdpi / 72,
            ComplexUnitType.In => value * metrics.Xdpi,
            ComplexUnitType.Mm => value * metrics.Xdpi / 25.4f,
            _ => value,
        };
    }

    public class SparseArray : Java.Lang.Object
    {
        private readonly SortedDictionary<int, Java.Lang.Object> items = new SortedDictionary<int, Java.Lang.Object>();
        public Java.Lang.Object Get(int key) => items.TryGetValue(key, out var v) ? v : null;
        public void Put(int key, Java.Lang.Object value) => items[key] = value;
        public void Remove(int key) => items.Remove(key);
        public int Size() => items.Count;
        public void Clear() => items.Clear();
    }

    public class SparseArray<E> : SparseArray where E : Java.Lang.Object
    {
        public new E Get(int key) => (E)base.Get(key);
        public void Put(int key, E value) => base.Put(key, value);
    }
}
