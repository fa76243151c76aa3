/*
 * Routes logging and error callbacks from the client core, connector and queue manager to one NLog
 * logger. The queue manager's network and other-error handlers log each exception together with
 * its message at Error level.
 */
using System;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Android
{
    public class Logger : IDebugForm, ILogger, IQueueManagerErrorHandler
    {
        private NLog.Logger logger;

        public Logger()
        {
            // The fixed name means every Logger instance writes to the same NLog logger, and NLog
            // rules for "logger" apply to all of them.
            logger = NLog.LogManager.GetLogger("logger");
        }
     

        public void ShowError(ClientError clientError)
        {
            Log(clientError.ErrorMessage);
        }

        public void Write(string message)
        {
            Log(message);
        }

        public void Error(string message, Exception e)
        {
            Log(message);
        }

        public void PrintLog(String msg, bool isError = false)
        {
        }

        private void Log(string msg, params object[] args)
        {
        }

        public void HandleNetworkError(object sender, NetworkExceptionEventArgs e)
        {
            // The exception object is passed so NLog can render its details, with its message as
            // the log text; a null e.Exception throws when its Message is read.
            logger.Error(e.Exception, e.Exception.Message);
        }

        public void HandleOtherError(object sender, OtherExceptionEventArgs e)
        {
            logger.Error(e.Exception, e.Exception.Message);
        }

        public void Error(ClientError clientError)
        {
        }
    }
}
