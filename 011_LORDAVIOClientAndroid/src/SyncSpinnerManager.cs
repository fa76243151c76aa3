using System;
using System.Collections.Generic;
using Android.App;
using Android.Widget;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// The sync spinner: one shared view that a screen header shows (it has one parent at a time). It
    /// spins while the sync queue's processors run, tells its screen when a tap asks for the sync queue
    /// screen, and tells the sync queue screen when requests or tasks change.
    /// </summary>
    public class SyncSpinnerManager : ProgressBar
    {
        private static SyncSpinnerManager instance;

        public static SyncSpinnerManager Instance => instance ??= new SyncSpinnerManager();

        public event EventHandler Clicked;

        public event EventHandler UpdateQueueManagerHandler;

        public bool SyncIsRunning => SyncManager.Current.RequestProcessor.IsRunning || SyncManager.Current.TaskProcessor.IsRunning;

        public IList<SyncTask> SyncFailedTaskList => SyncManager.Current.SyncService.GetFailedTasks();

        private SyncSpinnerManager() : base(Application.Context)
        {
            Id = Resource.Id.sync_spinner;
            Click += (s, e) => Clicked?.Invoke(s, e);
            var manager = SyncManager.Current;
            manager.RequestProcessor.ProcessorStart += (s, e) => Update();
            manager.RequestProcessor.ProcessorStop += (s, e) => Update();
            manager.RequestProcessor.TasksGenerated += (s, e) => Update();
            manager.RequestProcessor.RequestCompleted += (s, e) => Update();
            manager.TaskProcessor.ProcessorStart += (s, e) => Update();
            manager.TaskProcessor.ProcessorStop += (s, e) => Update();
            manager.TaskProcessor.TaskCompleted += (s, e) => Update();
            Indeterminate = SyncIsRunning;
        }

        private void Update()
        {
            Post(() => Indeterminate = SyncIsRunning);
            UpdateQueueManagerHandler?.Invoke(this, EventArgs.Empty);
        }
    }
}
