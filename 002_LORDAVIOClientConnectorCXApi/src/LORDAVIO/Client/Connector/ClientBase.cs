/*
 * Turns event-based asynchronous proxy calls into blocking calls: the caller names a *Async method
 * and gets back the event args of the matching *Completed event, or has their Error thrown. Invoke
 * reads the method out of an expression tree, hooks a handler to the event by name, calls the
 * method by reflection, waits on an AutoResetEvent, then unhooks. Requester wraps a proxy it is
 * given and has one wait handle per instance. SyncClientBase creates its own proxy and shares one
 * lock and wait handle among all instances with the same type arguments. NotifyBase adds
 * property-change notification.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;

namespace LORDAVIO.Client.Connector
{
    [DataContract]
    public class NotifyBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Exceptions from subscribers are swallowed, so a failing handler never reaches the code
        /// that raised the change.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            try
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
            catch { }
        }
        /// <summary>
        /// Works only when the lambda body is a member access: () =&gt; Name raises "Name", and any
        /// other body raises nothing.
        /// </summary>
        public void RaisePropertyChanged<TValue>(Expression<Func<TValue>> propertySelector)
        {
            if (propertySelector.Body is MemberExpression memberExpression)
                RaisePropertyChanged(memberExpression.Member.Name);
        }
    }
    public class Requester<TClientBase, TServiceInterface> : IDisposable
        where TClientBase : ClientBase<TServiceInterface>, TServiceInterface, new()
        where TServiceInterface : class
    {
        private readonly AutoResetEvent DownloadWait = new AutoResetEvent(false);
        public TClientBase Proxy { get; set; }
        public Requester(TClientBase clientBase)
        {
            try
            {
                Proxy = clientBase;
            }
            catch { }
        }
        public TResult Invoke<TResult>(
            Expression<Func<Delegate>> asyncMethod, 
            params object?[]? args
        )
            where TResult : AsyncCompletedEventArgs
        {
            // A method-group lambda such as () => Proxy.GetDataAsync compiles to a conversion
            // around a delegate-creating call. Its MethodInfo is a constant held either as that
            // call's object or as its last argument, and both shapes are handled. Any other lambda
            // shape throws InvalidCastException.
            UnaryExpression unaryExpression = (UnaryExpression)(asyncMethod.Body);
            var methodCallExpression = (MethodCallExpression)unaryExpression.Operand;
            var constantExpression = (ConstantExpression?)methodCallExpression.Object;
            MethodInfo method;
            if (constantExpression != null)
                method = (MethodInfo)constantExpression.Value!;
            else
            {
                var valArg = (ConstantExpression)methodCallExpression.Arguments.Last();
                method = (MethodInfo)valArg.Value!;
            }
            // Example: GetDataAsync maps to GetDataCompleted. If the proxy has no event by that
            // name, eventInfo is null and the AddEventHandler call fails.
            var eventName = method.Name.Replace("Async", "Completed");
            var eventInfo = Proxy.GetType().GetEvent(eventName);
            TResult data = default!;
            // The event's delegate type must be EventHandler<TResult>, or AddEventHandler rejects
            // this handler.
            var eventHandler = new EventHandler<TResult>((s, e) =>
            {
                data = e;
                DownloadWait.Set();
            });
            eventInfo.AddEventHandler(Proxy, eventHandler);
            method.Invoke(Proxy, args);
            // Waits with no timeout until the handler or Dispose signals the handle.
            DownloadWait.WaitOne();
            eventInfo.RemoveEventHandler(Proxy, eventHandler);
            if (data.Error != null)
                throw data.Error;
            return data;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && Proxy != null)
            {
                DownloadWait.Set();
                Proxy = default!;
            }
        }
    }
    public class SyncClientBase<TClientBase, TServiceInterface> : IDisposable
        where TClientBase : ClientBase<TServiceInterface>, TServiceInterface, new()
        where TServiceInterface : class
    {
        public SyncClientBase()
        {
            try
            {
                // Construction failures are swallowed, leaving Proxy null.
                Proxy = new TClientBase();
            }
            catch { }
        }
        public TClientBase Proxy { get; set; }
        /// <summary>
        /// Static fields are per closed generic type, so every instance with these type arguments
        /// runs its calls one at a time.
        /// </summary>
        private static readonly object DownloadLock = new object();
        private static readonly AutoResetEvent DownloadWait = new AutoResetEvent(false);
        public TResult Invoke<TResult>(
            Expression<Func<Delegate>> asyncMethod, 
            params object?[]? args
        )
            where TResult : AsyncCompletedEventArgs
        {
            UnaryExpression unaryExpression = (UnaryExpression)(asyncMethod.Body);
            var methodCallExpression = (MethodCallExpression)unaryExpression.Operand;
            var constantExpression = (ConstantExpression?)methodCallExpression.Object;
            MethodInfo method;
            if (constantExpression != null)
                method = (MethodInfo)constantExpression.Value!;
            else
            {
                var valArg = (ConstantExpression)methodCallExpression.Arguments.Last();
                method = (MethodInfo)valArg.Value!;
            }
            var eventName = method.Name.Replace("Async", "Completed");
            var eventInfo = Proxy.GetType().GetEvent(eventName);
            lock (DownloadLock)
            {
                TResult data = default!;
                var eventHandler = new EventHandler<TResult>((s, e) =>
                {
                    data = e;
                    DownloadWait.Set();
                });
                // Clears a signal left by an earlier Dispose, so that WaitOne waits for this
                // call's own completion.
                DownloadWait.Reset();
                eventInfo.AddEventHandler(Proxy, eventHandler);
                method.Invoke(Proxy, args);
                DownloadWait.WaitOne();
                eventInfo.RemoveEventHandler(Proxy, eventHandler);
                if (data.Error != null)
                    throw data.Error;
                return data;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && Proxy != null)
            {
                // Because the handle is static, this can wake a call blocked in any instance that
                // shares it.
                DownloadWait.Set();
                Proxy = default!;
            }
        }
    }
}
