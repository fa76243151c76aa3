// The Android stand-in: AndroidX.Annotations — the marker attributes the app puts on its methods (no effect at run time, as on a phone).
namespace AndroidX.Annotations
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Class)]
    public sealed class UiThreadAttribute : Attribute { }
}

namespace Android.Annotation
{
    /// <summary>The lint marker the app puts on its methods (no effect at run time, as on a phone).</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class SuppressLintAttribute : Attribute { public string[] Value { get; set; } }
}
