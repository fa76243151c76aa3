// The Android stand-in: java.util.concurrent's fixed thread pool and semaphore, and java.util.LinkedList (a list of Java
// objects), as the app's image loader calls them; the pool runs its tasks on .NET threads, the semaphore blocks as Java's does.
namespace Java.Util.Concurrent
{
    /// <summary>
    /// Backs the image loader's Java pool, semaphore and list with .NET tasks, SemaphoreSlim and
    /// LinkedList.
    /// </summary>
    public interface IExecutorService : Android.Runtime.IJavaObject
    {
        void Execute(Java.Lang.IRunnable command);
    }

    public static class Executors
    {
        public static IExecutorService NewFixedThreadPool(int nThreads) => new FixedThreadPool(nThreads);

        private sealed class FixedThreadPool : Java.Lang.Object, IExecutorService
        {
            private readonly System.Threading.SemaphoreSlim slots;
            public FixedThreadPool(int nThreads) { slots = new System.Threading.SemaphoreSlim(nThreads); }
            /// <summary>
            /// Unlike Java's pool, tasks here may start out of submission order.
            /// </summary>
            public void Execute(Java.Lang.IRunnable command) =>
                System.Threading.Tasks.Task.Run(async () => { await slots.WaitAsync(); try { command.Run(); } finally { slots.Release(); } });
        }
    }

    public class Semaphore : Java.Lang.Object
    {
        private readonly System.Threading.SemaphoreSlim permits;
        public Semaphore(int permits) { this.permits = new System.Threading.SemaphoreSlim(permits); }
        public void Acquire() => permits.Wait();
        public void Release() => permits.Release();
    }
}

namespace Java.Util
{
    public class LinkedList : Java.Lang.Object
    {
        private readonly System.Collections.Generic.LinkedList<Java.Lang.Object> items = new System.Collections.Generic.LinkedList<Java.Lang.Object>();
        public bool Add(Java.Lang.Object item) { items.AddLast(item); return true; }
        /// <summary>
        /// A null first item throws here, where Java returns it.
        /// </summary>
        public Java.Lang.Object RemoveFirst() { var v = items.First?.Value ?? throw new NoSuchElementException(); items.RemoveFirst(); return v; }
        public Java.Lang.Object RemoveLast() { var v = items.Last?.Value ?? throw new NoSuchElementException(); items.RemoveLast(); return v; }
    }

    public class NoSuchElementException : Java.Lang.RuntimeException { }
}
