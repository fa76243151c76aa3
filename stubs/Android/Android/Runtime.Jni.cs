// The Android stand-in: the JNI half of Android.Runtime that generated bindings (013) call.
// There is no Java VM on this device: a local reference is the object's own handle and needs no
// release; making or reading a Java collection would go into Java and throws NotSupportedException.
using System.Collections;

namespace Android.Runtime
{
    public class XAPeerMembers : Java.Interop.JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType) { }
    }

    public static class JNIEnv
    {
        public static IntPtr ToLocalJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;
        public static void DeleteLocalRef(IntPtr handle) { }
    }

    public static class JNINativeWrapper
    {
        /// <summary>Java calls the delegate through this wrapper; with no Java VM the managed delegate serves as it is.</summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public static class JavaCollection
    {
        public static IntPtr ToLocalJniHandle(ICollection items) =>
            items == null ? IntPtr.Zero : throw new NotSupportedException("java.util.Collection: this device has no Java VM to hold a Java collection.");
        public static ICollection FromJniHandle(IntPtr handle, JniHandleOwnership transfer) =>
            handle == IntPtr.Zero ? null : throw new NotSupportedException("java.util.Collection: this device has no Java VM to read a Java collection from.");
    }
}
