// The Android stand-in: Java.Lang types the app calls (Mono.Android's Java.Lang), as plain .NET objects.
using System.Threading;

namespace Java.Lang
{
    /// <summary>Every bound Java object; here a plain .NET object with a fake handle.</summary>
    public partial class Object : IDisposable, Android.Runtime.IJavaObject
    {
        private static long nextHandle;
        public Object() { Handle = new IntPtr(Interlocked.Increment(ref nextHandle)); }
        public Object(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) { Handle = handle == IntPtr.Zero ? new IntPtr(Interlocked.Increment(ref nextHandle)) : handle; }
        public IntPtr Handle { get; private set; }
        public Class Class => new Class(GetType());
        public virtual void Dispose() { Dispose(true); }
        protected virtual void Dispose(bool disposing) { }
        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static implicit operator Object(int value) => new Integer(value);
        public static implicit operator Object(bool value) => new Boolean(value);
        public static explicit operator string(Object value) => value?.ToString();
        public static explicit operator bool(Object value) => value is ValueHolder<bool> b ? b.Value : ((Boolean)value).Value;
        public static explicit operator int[](Object value) => ((ValueHolder<int[]>)value).Value;
    }

    /// <summary>A .NET object carried where Java wants an object (Message.Obj, tags).</summary>
    public class ValueHolder<T> : Object
    {
        public ValueHolder(T value) { Value = value; }
        public T Value { get; }
        public override string ToString() => Value?.ToString();
        public override bool Equals(object obj) => obj is ValueHolder<T> o && Equals(o.Value, Value);
        public override int GetHashCode() => Value?.GetHashCode() ?? 0;
    }

    public sealed class String : ValueHolder<string>, Java.Lang.ICharSequence
    {
        public String(string value) : base(value) { }
        public int Length() => Value.Length;
        public char CharAt(int index) => Value[index];
    }
    /// <summary>
    /// Number is concrete here and its IntValue gives 0, whereas Java's Number is abstract.
    /// </summary>
    public class Number : Object { public virtual int IntValue() => 0; }
    public sealed class Integer : Number
    {
        public Integer(int value) { Value = value; }
        public int Value { get; }
        public override int IntValue() => Value;
        public override string ToString() => Value.ToString();
        public override bool Equals(object obj) => obj is Integer o && o.Value == Value;
        public override int GetHashCode() => Value;
        public static Integer ValueOf(int i) => new Integer(i);
        public static int ParseInt(string s) => int.TryParse(s, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out var v) ? v : throw new NumberFormatException("For input string: \"" + s + "\"");
    }
    public sealed class Boolean : Object
    {
        public Boolean(bool value) { Value = value; }
        public bool Value { get; }
        public override string ToString() => Value ? "true" : "false";
    }

    public interface ICharSequence
    {
        int Length();
        char CharAt(int index);
    }

    public class Class : Object
    {
        internal Class(Type type) { Type = type; }
        public Type Type { get; }
        public string Name => Type.FullName;
        /// <summary>Only .NET types exist on this device; a Java class name is not found.</summary>
        public static Class ForName(string name) => new Class(Type.GetType(name) ?? throw new ClassNotFoundException(name));
        public Java.Lang.Reflect.Field GetField(string name) =>
            new Java.Lang.Reflect.Field(Type.GetField(name) ?? throw new NoSuchFieldException(name));
        public Java.Lang.Reflect.Method GetMethod(string name, params Class[] parameterTypes) =>
            new Java.Lang.Reflect.Method(Type.GetMethod(name, Array.ConvertAll(parameterTypes ?? new Class[0], c => c.Type)) ?? throw new NoSuchMethodException(name));
        public Java.Lang.Reflect.Field GetDeclaredField(string name) =>
            new Java.Lang.Reflect.Field(Type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public) ?? throw new NoSuchFieldException(name));
        public static Class FromType(Type type) => new Class(type);
    }

    public class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(string message, System.Exception inner) : base(message, inner) { }
        public IntPtr Handle => IntPtr.Zero;
        public void PrintStackTrace() => Console.Error.WriteLine(this);
    }
    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, System.Exception inner) : base(message, inner) { }
    }
    public class RuntimeException : Exception { public RuntimeException() { } public RuntimeException(string message) : base(message) { } }
    public class IllegalStateException : RuntimeException { public IllegalStateException() { } public IllegalStateException(string message) : base(message) { } }
    public class IllegalArgumentException : RuntimeException { public IllegalArgumentException() { } public IllegalArgumentException(string message) : base(message) { } }
    public class NullPointerException : RuntimeException { public NullPointerException() { } public NullPointerException(string message) : base(message) { } }
    public class ReflectiveOperationException : Exception { public ReflectiveOperationException(string message) : base(message) { } }
    public class NoSuchMethodException : ReflectiveOperationException { public NoSuchMethodException(string message) : base(message) { } }
    public class ClassNotFoundException : ReflectiveOperationException { public ClassNotFoundException(string message) : base(message) { } }
    public class NoSuchFieldException : ReflectiveOperationException { public NoSuchFieldException(string message) : base(message) { } }
    public class InterruptedException : Exception { public InterruptedException() { } }
    public class OutOfMemoryError : Throwable { public OutOfMemoryError() { } public OutOfMemoryError(string message) : base(message) { } }
    public class NumberFormatException : IllegalArgumentException { public NumberFormatException(string message) : base(message) { } }
    public sealed class StringBuilder : Object
    {
        private readonly System.Text.StringBuilder sb = new System.Text.StringBuilder();
        /// <summary>
        /// A null string or object appends nothing in .NET's StringBuilder, while Java's
        /// StringBuilder appends the text "null".
        /// </summary>
        public StringBuilder Append(string s) { sb.Append(s); return this; }
        public StringBuilder Append(object o) { sb.Append(o); return this; }
        public int Length() => sb.Length;
        public override string ToString() => sb.ToString();
    }

    public interface IRunnable { void Run(); }

    public class Runnable : Object, IRunnable
    {
        private readonly Action action;
        public Runnable() { }
        public Runnable(Action handler) { action = handler; }
        public virtual void Run() => action?.Invoke();
    }

    public class Thread : Object, IRunnable
    {
        private readonly System.Threading.Thread thread;
        private readonly IRunnable runnable;
        /// <summary>
        /// The thread is a background thread, so it does not keep the process alive, unlike a Java
        /// thread, which is not a daemon by default.
        /// </summary>
        public Thread() { thread = new System.Threading.Thread(Run) { IsBackground = true }; }
        public Thread(Action action) : this(new Runnable(action)) { }
        public Thread(IRunnable runnable) { this.runnable = runnable; thread = new System.Threading.Thread(Run) { IsBackground = true }; }
        public Thread(IRunnable runnable, string name) : this(runnable) { thread.Name = name; }
        internal Thread(System.Threading.Thread existing) { thread = existing; }
        /// <summary>.NET cannot read another thread's stack; the stand-in gives an empty trace.</summary>
        public StackTraceElement[] GetStackTrace() => new StackTraceElement[0];
        public virtual void Run() => runnable?.Run();
        public void Start() => thread.Start();
        public void Interrupt() => thread.Interrupt();
        public void Join() => thread.Join();
        public bool IsAlive => thread.IsAlive;
        public static void Sleep(long millis) => System.Threading.Thread.Sleep((int)millis);
        /// <summary>
        /// Each call gives a new, unstarted Thread that runs nothing, not the caller's own thread
        /// as in Java, so IsAlive and Join on it say nothing about the caller.
        /// </summary>
        public static Thread CurrentThread() => new Thread();
    }

    public sealed class StackTraceElement : Object { }

    public class Runtime : Object
    {
        private static readonly Runtime runtime = new Runtime();
        public static Runtime GetRuntime() => runtime;
        public void Gc() => GC.Collect();
        /// <summary>The app's heap limit: the machine's memory, capped at 512 MB as a phone's large heap is (apps size caches from it as an int).</summary>
        public long MaxMemory() => System.Math.Min(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes, 512L * 1024 * 1024);
    }

    /// <summary>java.lang.System. Exit ends nothing here: the device keeps running (a crash handler must not end the host).</summary>
    public static class JavaSystem
    {
        public static void Exit(int status) => Console.Error.WriteLine($"[android] System.exit({status}) ignored by the stand-in");
        public static void Gc() => GC.Collect();
        /// <summary>
        /// Every key gives null here, including standard properties such as line.separator, which
        /// Java always defines.
        /// </summary>
        public static string GetProperty(string key) => null;
    }
}

namespace Java.Lang.Reflect
{
    public class Method : Java.Lang.Object
    {
        private readonly System.Reflection.MethodInfo method;
        internal Method(System.Reflection.MethodInfo method) { this.method = method; }
        /// <summary>
        /// Accessible is only stored and never checked, whereas Java refuses to reach a member it
        /// may not access unless this is set.
        /// </summary>
        public bool Accessible { get; set; }
        public Java.Lang.Object Invoke(Java.Lang.Object obj, params Java.Lang.Object[] args) => method.Invoke(obj, args) as Java.Lang.Object;
    }
    public class Field : Java.Lang.Object
    {
        private readonly System.Reflection.FieldInfo field;
        internal Field(System.Reflection.FieldInfo field) { this.field = field; }
        public bool Accessible { get; set; }
        public Java.Lang.Object Get(Java.Lang.Object obj) => field.GetValue(obj) is var v && v is Java.Lang.Object j ? j : v == null ? null : new Java.Lang.ValueHolder<object>(v);
        public void Set(Java.Lang.Object obj, Java.Lang.Object value) => field.SetValue(obj, value);
    }
}
