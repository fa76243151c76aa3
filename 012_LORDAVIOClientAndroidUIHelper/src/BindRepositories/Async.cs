/*
 * Runs a loading function on a thread-pool thread and passes its result to a callback on that same
 * thread. RunAsync puts both delegates into a private instance and queues it. The worker raises
 * its own priority while Run calls Load and then RaiseEvent, and restores Normal afterwards.
 */
using System;
using System.Threading;

namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{

    public sealed class Async<T>
    {
        /// <summary>
        /// The constructor is private, so instances are created only inside RunAsync.
        /// </summary>
        private Async() { }

        private Func<T> Load { get; set; }
        private Action<T> RaiseEvent { get; set; }
        public static void RunAsync(Func<T> actionToRun, Action<T> eventToRaise)
        {
            var async = new Async<T>
            {
                Load = actionToRun,
                RaiseEvent = eventToRaise
            };

            ThreadPool.QueueUserWorkItem(ar =>
            {
                try
                {
                    Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;
                    async.Run();
                }
                finally
                {
                    // Pool threads are reused, so the priority is reset in finally even when Run
                    // or RaiseEvent throws.
                    Thread.CurrentThread.Priority = ThreadPriority.Normal;
                }
            });
        }

        private void Run()
        {
            // If Load throws, the completion event is still raised, with the default value of T.
            T toRaise;
            try
            {
                toRaise = Load();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                toRaise = default(T);
            }
            RaiseEvent(toRaise);
        }

    }
}
