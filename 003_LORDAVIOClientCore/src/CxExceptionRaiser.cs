/*
 * Turns an exception into a ClientError record enriched with the calling method, its arguments,
 * the inner-exception chain, and machine, version and session details. It then either shows the
 * record in the debug form or saves and sends it in the background. When the call comes through
 * LogHelper's Error extensions, that frame is skipped in naming the failing method.
 * CxExceptionThrown fires in both cases, so subscribers see every reported error.
 */
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Core.Contact;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
// Both Connector and Database hold a Utilities class with SafeRaise; the Connector one is meant here.
using Utilities = LORDAVIO.Client.Connector.Utilities;

namespace LORDAVIO.Client.Core
{
    public class CxExceptionRaiser
    {
        #region Public Events
        public EventHandler<DualParameterEventArgs<ClientError, Exception>> CxExceptionThrown;

        #endregion

        #region Singleton Properties
        public static CxExceptionRaiser Current => _instance;

        #endregion

        #region Private fields
        /// <summary>
        /// Created on first use of the class, and the constructor resolves IClientErrorService from
        /// Ioc, so Ioc.Set must have run by then; otherwise Resolve dereferences a null container
        /// and the type initializer throws.
        /// </summary>
        private static CxExceptionRaiser _instance = new CxExceptionRaiser();
        private IClientErrorService _clientErrorService;

        #endregion
        #region Constructors
        private CxExceptionRaiser()
        {
            _clientErrorService = Ioc.Resolve<IClientErrorService>();
        }

        #endregion

        #region Public Methods
        public void RaiseCxException(Exception exception, object[] methodParameters, string message = null)
        {
            // Skipping one frame drops this method, so frames[0] is its caller; when that caller
            // is LogHelper, frames[1] is used instead, so the logged method is the one that called
            // Error.
            StackTrace stackTrace = new StackTrace(1, true);

            StackFrame[] frames = stackTrace.GetFrames();

            if (frames == null)
            {
                return;
            }

            MethodBase methodBase = frames[0].GetMethod()?.DeclaringType?.Name == "LogHelper" ? frames[1].GetMethod() : frames[0].GetMethod();

            // With message "Save failed", exception "Timeout" and one inner "Socket closed", this
            // begins "Save failed\nException: Timeout\nInnerException: Socket closed"; a null
            // message adds no leading line.
            var messageToLog = message + (message != null ? "\n" : "") + $"Exception: {exception.Message}";
            for (var innerException = exception.InnerException; innerException != null; innerException = innerException.InnerException)
            {
                messageToLog += $"\nInnerException: {innerException.Message}";
            }
            messageToLog += $"\nMachine Name: {Environment.MachineName}";
            messageToLog += $"\nMachine User: {Environment.UserName}";
            messageToLog += $"\nVersion: {Assembly.GetCallingAssembly().GetName().Version}";
            messageToLog += $"\nClient Type: {CXApplication.Current.ClientType}";
            var user = CXApplication.Current.Session?.PrjUser;
            messageToLog += $"\nProject: {user?.ProjectName}";
            messageToLog += $"\nUser: {user?.PrjUserCode}";
           
            // Without a session the user id is recorded as 0, and the project and user lines above
            // stay empty through the null-conditional reads.
            var clientError = new ClientError(exception, messageToLog, CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId, $"{methodBase.DeclaringType.FullName}.{methodBase.Name}",
          ConvertMethodParameters(methodParameters), methodBase.Module.Name);

            //raise error to UI layer
            if (CXApplication.Current.IsShowErrorInDebugForm)
            {
                CXApplication.Current.DebugForm.ShowError(clientError);
            }
            else
            {
                // The save runs off the caller's thread inside a transaction, and the id goes to
                // ErrorRequest only after commit; the event below can therefore fire before the
                // save finishes.
                ThreadPool.QueueUserWorkItem(@async =>
                {
                    try
                    {
                        using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                        {
                            _clientErrorService.SaveClientError(clientError);
                            transaction.Commit();
                        }
                        CXApplication.Current.ErrorRequest.Send(clientError.Id);
                    }
                    catch (Exception)
                    {
                        // A failing save or send is dropped: reporting it would come back here, and an
                        // exception left on a pool thread would end the process.
                    }
                });
            }

            Utilities.SafeRaise(CxExceptionThrown, this, new DualParameterEventArgs<ClientError, Exception>(clientError, exception));
        }

        /// <summary>
        /// Joins the text of each argument with commas; a null array gives an empty string and a
        /// null element an empty slot, so {5, null, "a"} becomes "5,,a".
        /// </summary>
        public static string ConvertMethodParameters(object[] methodParameters)
        {
            if (methodParameters == null)
            {
                return string.Empty;
            }
            var serializedParameters = new List<string>();
            foreach (var parameter in methodParameters)
            {
                serializedParameters.Add(SerializeParameter(parameter));
            }
            return string.Join(",", serializedParameters);
        }

        #endregion Public Methods

        #region Private Methods
        private static string SerializeParameter(object parameter)
        {
            if (parameter == null)
            {
                return String.Empty;
            }
            Type type = parameter.GetType();
            if (parameter is String ||
                type.IsPrimitive ||
                type.IsEnum)
            {
                return parameter.ToString();
            }
            // Arrays recurse element by element and are wrapped in braces, so new[] {1, 2} gives
            // {1,2}, and nested arrays nest their braces.
            if (type.IsArray)
            {
                var serializedElements = new List<string>();
                foreach (object arrayElement in parameter as IEnumerable)
                {
                    serializedElements.Add(SerializeParameter(arrayElement));
                }
                return $"{{{String.Join(",", serializedElements)}}}";
            }

            // Other objects with a public Id property print as type name plus id, such as
            // Ns.Order(Id=7); anything else falls back to ToString.
            var property = type.GetProperty("Id");
            if (property != null)
            {
                return $"{type.FullName}(Id={property.GetValue(parameter, null)})";
            }
            else
            {
                return parameter.ToString();
            }
        }

        #endregion Private Methods
    }
}
