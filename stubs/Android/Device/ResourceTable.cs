// The Android stand-in: the app's resource table at run time — the names and numbers of the generated
// _Microsoft.Android.Resource.Designer.ResourceConstant, the values and layouts the resource step embedded.
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Device
{
    internal static class ResourceTable
    {
        /// <summary>Nested class of ResourceConstant -> aapt's resource type.</summary>
        internal static readonly Dictionary<string, string> TypeOfClass = new Dictionary<string, string>
        {
            ["Animation"] = "anim", ["Animator"] = "animator", ["Array"] = "array", ["Attribute"] = "attr", ["Boolean"] = "bool",
            ["Color"] = "color", ["Dimension"] = "dimen", ["Drawable"] = "drawable", ["Font"] = "font", ["Id"] = "id",
            ["Integer"] = "integer", ["Layout"] = "layout", ["Menu"] = "menu", ["Mipmap"] = "mipmap", ["Plurals"] = "plurals",
            ["Raw"] = "raw", ["String"] = "string", ["Style"] = "style", ["Xml"] = "xml",
        };

        private static readonly Dictionary<int, (string type, string name)> names = new Dictionary<int, (string, string)>();
        private static readonly Dictionary<(string type, string name), int> ids = new Dictionary<(string, string), int>();
        private static readonly Dictionary<(string type, string name), XElement> values = new Dictionary<(string, string), XElement>();
        private static readonly Dictionary<string, XDocument> layouts = new Dictionary<string, XDocument>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Reads the app assembly: the generated constants and the embedded AndroidResources/ files.</summary>
        internal static void Load(Assembly app)
        {
            Add(typeof(Android.Resource), "android:");
            var designer = app.GetType("_Microsoft.Android.Resource.Designer.ResourceConstant");
            if (designer != null) Add(designer, "");
            foreach (var res in app.GetManifestResourceNames().Where(n => n.StartsWith("AndroidResources/")))
            {
                var parts = res.Substring("AndroidResources/".Length).Replace('\\', '/').Split('/');
                if (parts.Length != 2 || !parts[1].EndsWith(".xml")) continue;
                using var stream = app.GetManifestResourceStream(res);
                var doc = XDocument.Load(stream);
                // Qualifiers are dropped, so values-xx and layout-land files merge with or
                // overwrite the plain ones in load order; Android picks among them by the device's
                // configuration.
                var folder = parts[0].Split('-')[0];
                if (folder == "layout") layouts[Path.GetFileNameWithoutExtension(parts[1])] = doc;
                else if (folder == "values")
                    foreach (var e in doc.Root.Elements())
                    {
                        var type = e.Name.LocalName switch { "item" => (string)e.Attribute("type"), "string-array" or "integer-array" => "array", var t => t };
                        var name = (string)e.Attribute("name");
                        if (type != null && name != null) values[(type, name.Replace('.', '_'))] = e;
                    }
            }
        }

        private static void Add(Type resourceClass, string prefix)
        {
            foreach (var nested in resourceClass.GetNestedTypes())
            {
                if (!TypeOfClass.TryGetValue(nested.Name, out var type)) continue;
                foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral && f.FieldType == typeof(int)))
                {
                    int id = (int)f.GetRawConstantValue();
                    // Framework fields are named as in android.R (content, button1, closeButton).
                    var name = prefix == "" ? f.Name : prefix + char.ToLowerInvariant(f.Name[0]) + f.Name.Substring(1);
                    names.TryAdd(id, (type, name));
                    ids[(type, name)] = id;
                }
            }
        }

        internal static (string type, string name)? NameOf(int id) => names.TryGetValue(id, out var n) ? n : null;

        /// <summary>The id's name as layouts write it ("login_button", or "android:content" for framework ids).</summary>
        internal static string IdName(int id) => names.TryGetValue(id, out var n) ? n.name : null;

        internal static int Identifier(string name, string type) => ids.TryGetValue((type, name), out var id) ? id : 0;

        /// <summary>"@+id/x", "@id/x", "@android:id/x", "@string/x" ... -> the id; 0 when unknown.</summary>
        internal static int Reference(string value)
        {
            // Only @ references resolve; theme attributes written as ?attr/x give 0 here, whereas
            // Android resolves them against the theme.
            if (value == null || !value.StartsWith("@")) return 0;
            var v = value.TrimStart('@', '+');
            var android = v.StartsWith("android:");
            if (android) v = v.Substring("android:".Length);
            var slash = v.IndexOf('/');
            if (slash < 0) return 0;
            return Identifier((android ? "android:" : "") + v.Substring(slash + 1).Replace('.', '_'), v.Substring(0, slash));
        }

        internal static XDocument Layout(int id) => NameOf(id) is { type: "layout" } n && layouts.TryGetValue(n.name, out var doc) ? doc : null;

        /// <summary>
        /// Gives null for an unknown id or a type that does not match, and the element's raw text
        /// without aapt's string escape handling; Android's Resources getters throw
        /// NotFoundException and unescape strings.
        /// </summary>
        internal static string Value(int id, string type) => NameOf(id) is { } n && n.type == type && values.TryGetValue(n, out var e) ? Resolve(e.Value) : null;

        /// <summary>A literal attribute value, or the value a "@string/x" reference names.</summary>
        internal static string Resolve(string value)
        {
            if (value == null || !value.StartsWith("@") || value.StartsWith("@+")) return value;
            var id = Reference(value);
            return id != 0 && NameOf(id) is { } n && values.TryGetValue(n, out var e) ? Resolve(e.Value) : value;
        }

        internal static string[] Array(int id) => NameOf(id) is { type: "array" } n && values.TryGetValue(n, out var e) ? e.Elements("item").Select(i => Resolve(i.Value)).ToArray() : null;

        internal static Android.Graphics.Color Color(int id)
        {
            var v = NameOf(id) is { } n && values.TryGetValue(n, out var e) ? Resolve(e.Value) : null;
            if (v == null) throw new Android.Content.Res.Resources.NotFoundException("Color resource ID #0x" + id.ToString("x"));
            return Android.Graphics.Color.ParseColor(v.Trim());
        }

        /// <summary>Drawables are blank placeholders; a colour value in values/ gives their colour.</summary>
        internal static Android.Graphics.Color DrawableColor(int id)
        {
            var v = NameOf(id) is { } n && values.TryGetValue(n, out var e) ? Resolve(e.Value)?.Trim() : null;
            return v != null && v.StartsWith("#") ? Android.Graphics.Color.ParseColor(v) : Android.Graphics.Color.Transparent;
        }

        /// <summary>A dimension in pixels: dp and sp scaled by the device's density.</summary>
        internal static float Dimension(int id)
        {
            var v = NameOf(id) is { } n && values.TryGetValue(n, out var e) ? Resolve(e.Value)?.Trim() : null;
            if (v == null) throw new Android.Content.Res.Resources.NotFoundException("Dimension resource ID #0x" + id.ToString("x"));
            return Pixels(v);
        }

        internal static float Pixels(string v)
        {
            var m = AndroidDevice.Current.Metrics;
            var unit = new string(v.SkipWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
            var number = float.Parse(v.Substring(0, v.Length - unit.Length), System.Globalization.CultureInfo.InvariantCulture);
            // Units other than dp, dip and sp, such as pt, in and mm, are taken as plain pixels
            // here, unlike Android, which converts them by the screen's dpi.
            return unit switch { "dp" or "dip" => number * m.Density, "sp" => number * m.ScaledDensity, _ => number };
        }
    }
}
