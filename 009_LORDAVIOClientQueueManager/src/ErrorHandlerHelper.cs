/*
 * Extension methods that pass exceptions from any object to the error handler set on
 * SyncManager.Current, and return at once when no handler is set. The Exception overload wraps the
 * exception in OtherExceptionEventArgs and calls the handler directly. The two event-args
 * overloads make the call inside QueueManagerUtilities.TryCatch with a null source.
 */
using System;

namespace LORDAVIO.Client.QueueManager
{
    using QueueManager.RunTime;
    using LORDAVIO.Client.Database;

    public static class ErrorHandlerHelper
    {
        public static void HandleOtherError(this object source, Exception ex)
        {
            if (SyncManager.Current.ErrorHandler == null) {
                return;
            }
            // This call is not wrapped in TryCatch, so an exception thrown by the handler reaches
            // the caller.
            SyncManager.Current.ErrorHandler.HandleOtherError(source, new OtherExceptionEventArgs() { Exception = ex });
        }

        public static void HandleOtherError(this object source, OtherExceptionEventArgs e)
        {
            if (SyncManager.Current.ErrorHandler == null) {
                return;
            }
            
            QueueManagerUtilities.TryCatch(null, () => SyncManager.Current.ErrorHandler.HandleOtherError(source, e));
        }

        public static void HandleNetworkError(this object source, NetworkExceptionEventArgs e)
        {
            if (SyncManager.Current.ErrorHandler == null) {
                return;                    
            }
            QueueManagerUtilities.TryCatch(null, () => SyncManager.Current.ErrorHandler.HandleNetworkError(source, e));
        }
    }
}
