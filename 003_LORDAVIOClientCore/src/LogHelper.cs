using System;

namespace LORDAVIO.Client.Core
{
    /// <summary>
    /// Error can be called on any object; the object itself is never used.
    /// </summary>
    public static class LogHelper
    {
        public static void Error(this object obj, Exception ex, object[] methodParameters, string message = null)
        {
            CxExceptionRaiser.Current.RaiseCxException(ex, methodParameters, message);
        }

        // The form the repositories and sync code call: Error(this, ex), Error(this, ex, a) or Error(this, ex, a, b).
        public static void Error(this object obj, Exception ex, params object[] methodParameters)
        {
            CxExceptionRaiser.Current.RaiseCxException(ex, methodParameters);
        }
    }
}
