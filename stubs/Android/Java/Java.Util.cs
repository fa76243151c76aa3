// The Android stand-in: Java.Util and java.lang.String.format as the app calls them.
using System.Globalization;
using System.Text.RegularExpressions;

namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
        private readonly CultureInfo culture;
        public Locale(string language) : this(language, "") { }
        public Locale(string language, string country) { culture = CultureInfo.GetCultureInfo(string.IsNullOrEmpty(country) ? language : language + "-" + country); }
        private Locale(CultureInfo c) { culture = c; }
        public static Locale Default => new Locale(CultureInfo.CurrentCulture);
        public static Locale English => new Locale("en");
        public string Language => culture.TwoLetterISOLanguageName;
        public string Country => culture.Name.Contains('-') ? culture.Name.Substring(culture.Name.IndexOf('-') + 1) : "";
        public override string ToString() => culture.Name.Replace('-', '_');
    }
}

namespace Java.Lang
{
    /// <summary>java.lang.String.format: %s %d %f (with positions like %1$s) turned into .NET formatting.</summary>
    internal static class JavaFormat
    {
        public static string Format(string format, object[] args)
        {
            int next = 0;
            return Regex.Replace(format, @"%(?:(\d+)\$)?[-#+ 0,(]*\d*(?:\.(\d+))?([sdfx%n])", m =>
            {
                var conv = m.Groups[3].Value;
                if (conv == "%") return "%";
                if (conv == "n") return "\n";
                int index = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++;
                var arg = index < args.Length ? args[index] : null;
                object v = arg is ValueHolder<object> h ? h.Value : arg;
                return conv switch
                {
                    "f" => Convert.ToDouble(v?.ToString(), CultureInfo.InvariantCulture).ToString("F" + (m.Groups[2].Success ? m.Groups[2].Value : "6"), CultureInfo.InvariantCulture),
                    "x" => Convert.ToInt64(v?.ToString()).ToString("x"),
                    _ => v?.ToString() ?? "null",
                };
            });
        }
    }
}
