/*
 * Registers a process-wide handler that passes each unhandled Exception, with no method arguments,
 * through the Error extension into CxExceptionRaiser; objects that are not Exceptions are ignored.
 * Each HandleException call adds another subscription, so it belongs in one-time startup.
 */
using System;
using LORDAVIO.Client.Connector;

namespace LORDAVIO.Client.Core
{
    public class GlobalUnHandleExceptionHelper
    {
        public static void HandleException()
        {
            AppDomain.CurrentDomain.UnhandledException += AppDomain_UnhandledException;
        }

        private static void AppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                var ex = e.ExceptionObject as Exception;
                if (ex == null)
                {
                    return;
                }
                sender.Error(ex, null);
            }
            catch
            {

                throw;
            }
        }
    }
}
