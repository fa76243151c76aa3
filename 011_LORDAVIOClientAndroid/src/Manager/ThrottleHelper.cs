/*
 * Throttles actions on a background HandlerThread. PostAction keeps one pending task per delegate
 * Target; each new task schedules a message after the duration. HandleMessage then removes the
 * first task that old and runs it on the given handler, or directly on the background thread.
 * Create instances through CreateHelper.
 */
using Android.OS;
using Android.Runtime;
using Java.Lang;

namespace LORDAVIO.Client.Android.Manager;

public class ThrottleHelper : Java.Lang.Object, Handler.ICallback
{
    private readonly object lockObj = new object();
    private readonly string TAG = "ThrottleHelper";
    private int duration;
    private bool runOnUiThread;
    private List<ThrottleTask> throttleTasks;
    private HandlerThread handlerThread;
    private Handler handler;
    private Handler excutedHandler;

    private ThrottleHelper(bool runOnUiThread, Handler excutedHandler, int duration = 500)
    {
        this.duration = duration;
        this.excutedHandler = excutedHandler;
        this.runOnUiThread = runOnUiThread;
        this.throttleTasks = new List<ThrottleTask>();
        this.handlerThread = new HandlerThread(TAG);
        handlerThread.Start();
        handler = new Handler(handlerThread.Looper, this);
    }

    public void PostAction(Action action)
    {
        LogerHelper.LogDebug(this, TAG, $"PostAction----> {action.Method.ReflectedType.Name}-{action.Method.Name}");
        MaintainTasks(action, true);
    }

    public bool HandleMessage(Message msg)
    {
        ThrottleTask currentTask = MaintainTasks(null, false);
        if (currentTask != null)
        {
            LogerHelper.LogDebug(this, TAG, $"ExcutedAction----> {currentTask.Action.Method.ReflectedType.Name}-{currentTask.Action.Method.Name}");
            // With no handler the action runs on the background thread.
            if (excutedHandler != null)
            {
                excutedHandler.Post(currentTask.Action);
            }
            else
            {
                currentTask.Action?.Invoke();
            }
        }

        return true;
    }

    public static ThrottleHelper CreateHelper(bool runOnUiThread, Handler excutedHandler, int duration = 500)
    {
        // Asking for the UI thread without giving a handler binds execution to the main looper.
        if (runOnUiThread && excutedHandler == null)
        {
            excutedHandler = new Handler(Looper.MainLooper);
        }

        return new ThrottleHelper(runOnUiThread, excutedHandler, duration);
    }

    private ThrottleTask MaintainTasks(Action action, bool isAdd)
    {
        lock (lockObj)
        {
            if (!isAdd)
            {
                var excutedTime = DateTime.Now;
                // Picks the earliest task whose age reaches the duration; when none has, null is
                // returned and nothing runs.
                var firstOrDefult = throttleTasks.FirstOrDefault(x => (excutedTime - x.AddedTime).TotalMilliseconds >= duration);
                if (firstOrDefult != null)
                {
                    throttleTasks.Remove(firstOrDefult);
                }

                return firstOrDefult;
            }
            else
            {
                // Actions with the same Target share one slot. A repost only replaces the action
                // and keeps the first AddedTime, so with duration 500, posts at 0, 200 and 400 ms
                // run the last action at about 500 ms.
                var task = throttleTasks.FirstOrDefault(x => x.Action.Target == action.Target);
                if (task == null)
                {
                    task = new ThrottleTask { Action = action, AddedTime = DateTime.Now };
                    throttleTasks.Add(task);
                    handler.SendEmptyMessageDelayed(1024, duration);
                }
                else
                {
                    task.Action = action;
                }

                return task;
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        handlerThread.Quit();
        excutedHandler?.RemoveCallbacksAndMessages(null);
        throttleTasks.Clear();
        excutedHandler = null;
        handlerThread = null;
    }

    private class ThrottleTask
    {
        internal DateTime AddedTime;
        internal Action Action;
    }
}
