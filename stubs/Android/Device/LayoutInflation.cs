// The Android stand-in: the layout inflater — builds views from the app's layout XML (embedded by the resource step).
// Framework tags map to Android.Widget/Android.Views, androidx.* tags to the AndroidX stand-ins, other dotted tags
// to the app's own view classes by full class name (or [Register] name), made through (Context, IAttributeSet).
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Device;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
    internal static class LayoutInflation
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        private static Dictionary<string, Type> viewTypes;

        internal static View Inflate(Context context, int resource, ViewGroup root, bool attachToRoot)
        {
            var doc = ResourceTable.Layout(resource) ?? throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + resource.ToString("x") + " is not a layout");
            var top = doc.Root;
            if (top.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot) throw new Android.Views.InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                AddChildren(context, top, root);
                return root;
            }
            var view = Create(context, top);
            // With a root, the view gets the root's kind of layout params, as Android's inflater gives it.
            if (root != null && view.LayoutParameters == null) view.LayoutParameters = ParamsFor(root, top);
            return Attach(view, root, attachToRoot);
        }

        private static View Attach(View view, ViewGroup root, bool attachToRoot)
        {
            if (root != null && attachToRoot) { root.AddView(view); return root; }
            return view;
        }

        private static void AddChildren(Context context, XElement element, ViewGroup parent)
        {
            foreach (var child in element.Elements())
            {
                switch (child.Name.LocalName)
                {
                    case "include":
                        var layout = ResourceTable.Reference((string)child.Attribute("layout"));
                        var before = parent.ChildCount;
                        var included = Inflate(context, layout, parent, true);
                        if (included == parent) included = parent.ChildCount == before + 1 ? parent.GetChildAt(before) : null;
                        // The include's attributes go through Apply, so any text, hint or other
                        // state set on the include tag reaches the view, and its layout_*
                        // attributes are never read; Android's include overrides only id,
                        // visibility and the layout_* attributes.
                        if (included != null) Apply(included, child);
                        break;
                    case "requestFocus":
                        parent.RequestFocus();
                        break;
                    default:
                        var view = Create(context, child);
                        if (view.LayoutParameters == null) view.LayoutParameters = ParamsFor(parent, child);
                        parent.AddView(view);
                        break;
                }
            }
        }

        /// <summary>The layout params a parent makes for a child from its layout_width and layout_height (wrap_content when absent).</summary>
        private static ViewGroup.LayoutParams ParamsFor(ViewGroup parent, XElement e)
        {
            // Any width or height other than match_parent or fill_parent becomes wrap_content in
            // this stub, so a size such as 48dp is lost, unlike Android, which parses dimension
            // values.
            int Size(string name) => (string)e.Attribute(AndroidNs + name) switch
            {
                "match_parent" or "fill_parent" => ViewGroup.LayoutParams.MatchParent,
                _ => ViewGroup.LayoutParams.WrapContent,
            };
            int w = Size("layout_width"), h = Size("layout_height");
            return parent switch
            {
                LinearLayout => new LinearLayout.LayoutParams(w, h),
                RelativeLayout => new RelativeLayout.LayoutParams(w, h),
                FrameLayout => new FrameLayout.LayoutParams(w, h),
                _ => new ViewGroup.MarginLayoutParams(w, h),
            };
        }

        private static View Create(Context context, XElement element)
        {
            var tag = element.Name.LocalName == "view" ? (string)element.Attribute("class") : element.Name.LocalName;
            var type = ViewType(tag) ?? throw new Android.Views.InflateException("Binary XML file: Error inflating class " + tag);
            var attrs = new XmlAttributeSet(element);
            // When there is no (Context, IAttributeSet) constructor, this stub falls back to a
            // (Context) constructor, unlike Android's inflater, which needs the two-argument
            // constructor and fails without it.
            var view = (View)(type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) }) is { } c2
                ? c2.Invoke(new object[] { context, attrs })
                : type.GetConstructor(new[] { typeof(Context) })?.Invoke(new object[] { context })
                  ?? throw new Android.Views.InflateException("Binary XML file: no (Context, IAttributeSet) constructor in " + type.FullName));
            Apply(view, element);
            if (view is ViewGroup group) AddChildren(context, element, group);
            view.PerformFinishInflate();
            return view;
        }

        /// <summary>The state attributes a view keeps: id, text, hint, visibility, enabled, checked, clickable, input type.</summary>
        private static void Apply(View view, XElement e)
        {
            string A(string name) => (string)e.Attribute(AndroidNs + name);
            if (A("id") is { } id)
            {
                var n = ResourceTable.Reference(id);
                if (n == 0) throw new Android.Views.InflateException("Unknown id " + id + " (the resource step writes one for each @+id)");
                view.Id = n;
            }
            if (A("visibility") is { } vis) view.Visibility = vis switch { "gone" => ViewStates.Gone, "invisible" => ViewStates.Invisible, _ => ViewStates.Visible };
            if (A("enabled") is { } en) view.Enabled = en == "true";
            if (A("clickable") is { } cl) view.Clickable = cl == "true";
            if (A("focusable") is { } fo) view.Focusable = fo == "true";
            if (A("focusableInTouchMode") is { } ft) view.FocusableInTouchMode = ft == "true";
            if (A("tag") is { } tg) view.Tag = ResourceTable.Resolve(tg);
            if (A("background") is { } bg && ResourceTable.Reference(bg) is var bgId && bgId != 0) view.SetBackgroundResource(bgId);
            if (view is TextView tv)
            {
                if (A("text") is { } text) tv.Text = ResourceTable.Resolve(text);
                if (A("hint") is { } hint) tv.Hint = ResourceTable.Resolve(hint);
                // Only a few input types are told apart here: numberPassword gives a text password
                // and phone gives plain text, where Android gives a number password and the phone
                // class, and flag combinations are not parsed.
                if (A("inputType") is { } input) tv.InputType = input.Contains("Password") ? Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationPassword
                    : input.Contains("number") ? Android.Text.InputTypes.ClassNumber : input.Contains("Email") ? Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationEmailAddress : Android.Text.InputTypes.ClassText;
                if (A("password") == "true") tv.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationPassword;
            }
            if (view is CompoundButton cb && A("checked") is { } ch) cb.Checked = ch == "true";
            if (view is ImageView iv && A("src") is { } src && ResourceTable.Reference(src) is var srcId && srcId != 0) iv.SetImageResource(srcId);
            if (view is LinearLayout ll && A("orientation") is { } o) ll.Orientation = o == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
            if (view is ProgressBar pb)
            {
                if (A("max") is { } max) pb.Max = int.Parse(max);
                if (A("progress") is { } pr) pb.Progress = int.Parse(pr);
            }
        }

        /// <summary>A layout tag to its .NET view class.</summary>
        private static Type ViewType(string tag) => ViewType(tag, true);

        private static Type ViewType(string tag, bool retry)
        {
            if (viewTypes == null)
            {
                // Tags match class names ignoring case in this stub, unlike Android, where class
                // names in layout tags are case-sensitive.
                var map = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }
                    foreach (var t in types.Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition))
                    {
                        map.TryAdd(t.FullName.Replace('+', '.'), t);
                        if (t.GetCustomAttribute<Android.Runtime.RegisterAttribute>() is { } reg) map.TryAdd(reg.Name.Replace('/', '.'), t);
                        if (t.Namespace == "Android.Widget" || t.Namespace == "Android.Views" || t.Namespace == "Android.Webkit") map.TryAdd(t.Name, t);
                    }
                }
                viewTypes = map;
            }
            if (viewTypes.TryGetValue(tag, out var type)) return type;
            var mapped = tag.StartsWith("androidx.") ? MapAndroidX(tag) : null;
            if (mapped != null && viewTypes.TryGetValue(mapped, out type)) return type;
            // An assembly loaded since the map was made may hold it.
            if (!retry) return null;
            viewTypes = null;
            return ViewType(tag, false);
        }

        /// <summary>androidx.recyclerview.widget.RecyclerView -> AndroidX.RecyclerView.Widget.RecyclerView (how the bindings name them).</summary>
        private static string MapAndroidX(string tag)
        {
            var parts = tag.Split('.');
            for (int i = 0; i < parts.Length - 1; i++) parts[i] = parts[i] == "androidx" ? "AndroidX" : char.ToUpperInvariant(parts[i][0]) + parts[i].Substring(1);
            return string.Join(".", parts);
        }

        /// <summary>The attributes of one layout element, as custom views read them.</summary>
        private sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
        {
            private readonly XAttribute[] attributes;
            public XmlAttributeSet(XElement e) { attributes = e.Attributes().Where(a => !a.IsNamespaceDeclaration).ToArray(); }
            public int AttributeCount => attributes.Length;
            public string GetAttributeName(int index) => attributes[index].Name.LocalName;
            public string GetAttributeValue(int index) => attributes[index].Value;
            private XAttribute Find(string ns, string name) => attributes.FirstOrDefault(a => a.Name.LocalName == name && (ns == null || a.Name.NamespaceName == ns));
            public string GetAttributeValue(string ns, string name) => Find(ns, name)?.Value;
            public int GetAttributeResourceValue(string ns, string name, int defaultValue) => Find(ns, name) is { } a && ResourceTable.Reference(a.Value) is var id && id != 0 ? id : defaultValue;
            public bool GetAttributeBooleanValue(string ns, string name, bool defaultValue) => Find(ns, name) is { } a ? a.Value == "true" : defaultValue;
            public int GetAttributeIntValue(string ns, string name, int defaultValue) => Find(ns, name) is { } a && int.TryParse(a.Value, out var v) ? v : defaultValue;
        }
    }

    public class InflateException : Java.Lang.RuntimeException { public InflateException(string message) : base(message) { } }
}
