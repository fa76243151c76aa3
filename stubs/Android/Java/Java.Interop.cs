// The Android stand-in: Java.Interop, the binding runtime that generated bindings (013) call.
// There is no Java VM on this device: peer members, types and references keep their plain managed
// state, and every call that would go into Java throws NotSupportedException.
namespace Java.Interop
{
    public interface IJavaPeerable : IDisposable { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = false)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute(string[] typeParameters) { TypeParameters = typeParameters; }
        public string[] TypeParameters { get; }
    }

    public readonly struct JniObjectReference
    {
        public IntPtr Handle { get; }
    }

    public struct JniArgumentValue
    {
        internal readonly IntPtr l;
        public JniArgumentValue(IntPtr value) { l = value; }
    }

    /// <summary>A Java class known by name. No class is loaded without a Java VM, so its reference is null.</summary>
    public sealed class JniType
    {
        internal JniType(string name) { Name = name; }
        public string Name { get; }
        public JniObjectReference PeerReference => default;
    }

    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerType = new JniType(jniPeerTypeName);
            ManagedPeerType = managedPeerType;
            InstanceMethods = new JniInstanceMethods(this);
        }
        public JniType JniPeerType { get; }
        public Type ManagedPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
    }

    public sealed class JniInstanceMethods
    {
        private readonly JniPeerMembers members;
        internal JniInstanceMethods(JniPeerMembers members) { this.members = members; }

        public unsafe JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw NoJavaVm(encodedMember);
        public unsafe int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw NoJavaVm(encodedMember);
        public unsafe bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw NoJavaVm(encodedMember);
        public unsafe JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters) => throw NoJavaVm("<init>." + constructorSignature);
        public unsafe void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) => throw NoJavaVm("<init>." + constructorSignature);

        private NotSupportedException NoJavaVm(string member) =>
            new NotSupportedException($"{members.JniPeerType.Name}.{member}: this device has no Java VM to call into.");
    }
}
