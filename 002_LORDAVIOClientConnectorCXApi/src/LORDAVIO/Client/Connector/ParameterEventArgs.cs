/*
 * Event-data classes holding one, two or four values that are set once at construction; each class
 * extends the one before, so a two- or four-value instance can be handled as the one-value type.
 */
namespace LORDAVIO.Client.Connector
{
    /// <summary>
    /// Event data carrying one value. A value converts to it implicitly, so a raise can pass the
    /// value itself.
    /// </summary>
    public class ParameterEventArgs<T> : EventArgs
    {
        public ParameterEventArgs(T parameter1)
        {
            Parameter1 = parameter1;
        }

        public T Parameter1 { get; private set; }

        /// <summary>
        /// Only the one-value class converts implicitly, and each conversion builds a new instance,
        /// so raising an EventHandler&lt;ParameterEventArgs&lt;T&gt;&gt; can pass a bare T.
        /// </summary>
        public static implicit operator ParameterEventArgs<T>(T parameter1)
        {
            return new ParameterEventArgs<T>(parameter1);
        }
    }

    public class DualParameterEventArgs<T1, T2> : ParameterEventArgs<T1>
    {
        public DualParameterEventArgs(T1 parameter1, T2 parameter2)
            : base(parameter1)
        {
            Parameter2 = parameter2;
        }

        public T2 Parameter2 { get; private set; }
    }

    public class QuadrupleParameterEventArgs<T1, T2, T3, T4> : DualParameterEventArgs<T1, T2>
    {
        public QuadrupleParameterEventArgs(T1 parameter1, T2 parameter2, T3 parameter3, T4 parameter4)
            : base(parameter1, parameter2)
        {
            Parameter3 = parameter3;
            Parameter4 = parameter4;
        }

        public T3 Parameter3 { get; private set; }

        public T4 Parameter4 { get; private set; }
    }
}
