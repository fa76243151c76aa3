// The Android stand-in: the peer side of Java.Lang.Object that generated bindings (013) use, and Java.Lang.Float.
// There is no Java VM on this device: a peer's handle is plain managed state; wrapping an object that
// only Java holds is not possible and throws NotSupportedException.
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    public partial class Object : IJavaPeerable
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));

        public virtual JniPeerMembers JniPeerMembers => _members;
        protected virtual IntPtr ThresholdClass => JniPeerMembers.JniPeerType.PeerReference.Handle;
        protected virtual Type ThresholdType => JniPeerMembers.ManagedPeerType;

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) { Handle = value; }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
            GetObject<T>(handle, transfer);

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
            handle == IntPtr.Zero ? null : throw new NotSupportedException($"{typeof(T).FullName}: this device has no Java VM that holds the object of handle 0x{handle:x}.");
    }

    public sealed class Float : Number { }
}
