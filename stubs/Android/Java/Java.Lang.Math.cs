// The Android stand-in: java.lang.Math as the app's image loader calls it, and the explicit conversion that Mono.Android
// gives a Java object holding a number (a boxed int read through reflection) to int.
namespace Java.Lang
{
    public static class Math
    {
        public static int Round(float a) => (int)System.Math.Floor(a + 0.5f);
        public static int Max(int a, int b) => System.Math.Max(a, b);
        public static int Abs(int a) => System.Math.Abs(a);
        public static long Abs(long a) => System.Math.Abs(a);
        public static float Abs(float a) => System.Math.Abs(a);
        public static double Abs(double a) => System.Math.Abs(a);
    }

    public partial class Object
    {
        public static explicit operator int(Object value) => value switch
        {
            Number n => n.IntValue(),
            ValueHolder<object> h when h.Value is int i => i,
            _ => throw new ClassCastException(),
        };
    }

    public class ClassCastException : RuntimeException { }
}
