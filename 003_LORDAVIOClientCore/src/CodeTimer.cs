/*
 * Records its construction time in a field; Dispose() suppresses finalization, otherwise the
 * finalizer calls the empty virtual Dispose(bool) with false.
 */
using System;

// ReSharper disable once CheckNamespace
namespace LORDAVIO.Client.Core
{
    public class CodeTimer : IDisposable
    {
        private readonly object calling;
        private readonly DateTime started = DateTime.Now;

        public CodeTimer(object callingObject, String message = null)
        {
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        ~CodeTimer()
        {
            Dispose(false);
        }

        /// <summary>
        /// In this class only the finalizer calls this, passing false.
        /// </summary>
        protected virtual void Dispose(bool calledExplicitly)
        {
        }
    }
}
