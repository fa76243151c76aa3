/*
 * Extension methods on ILogger that accept a null logger and then do nothing. Otherwise each
 * passes the message to a differently named logger method through QueueManagerUtilities.TryCatch
 * with a null source.
 */
using System;

namespace LORDAVIO.Client.QueueManager
{
	public static class LoggerUtility
	{
		public static void Log(this ILogger logger, string message)
		{
			if (logger == null) {
				return;
			}
			QueueManagerUtilities.TryCatch(null, () => logger.Write(message));
		}

		public static void Error(this ILogger logger, string message, Exception e)
		{
			if (logger == null) {
				return;
			}
			QueueManagerUtilities.TryCatch(null, () => logger.Error(message, e));
		}

		public static void Write(this ILogger logger, string message, bool isError = false)
		{
			if (logger == null) {
				return;
			}
			QueueManagerUtilities.TryCatch(null, () => logger.PrintLog(message, isError));
		}
	}
}
