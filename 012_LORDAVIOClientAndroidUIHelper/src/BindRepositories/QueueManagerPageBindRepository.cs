/*
 * Turns sync-queue activity into one UI signal. Four processor events, namely processor start,
 * processor stop, task begin and task completion, all map to SyncRequestUpdated. The request list
 * itself is fetched separately through the abstract LoadQueueManagerListAsync and delivered by
 * LoadQueueManagerListCompleted.
 */
using System;
using System.Collections.Generic;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;

namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    /// <summary>
    /// Subscribes to SyncManager.Current's processor events when constructed, which means
    /// SyncManager must be initialised before any instance is created. The subscriptions are never
    /// removed, so the processor keeps every instance alive; the factory makes only one.
    /// </summary>
    public abstract class QueueManagerPageBindRepository
    {
        
        /// <summary>
        /// The last two subscriptions cast TaskProcessor to SyncProcessor, so construction throws
        /// InvalidCastException if the processor is of another type.
        /// </summary>
        public QueueManagerPageBindRepository()
        {
            SyncManager.Current.TaskProcessor.TaskBegin += TaskProcessor_TaskBegin;
            SyncManager.Current.TaskProcessor.TaskCompleted += TaskProcessor_TaskCompleted;
            ((SyncProcessor)SyncManager.Current.TaskProcessor).ProcessorStart += TaskProcessor_ProcessorStart;
            ((SyncProcessor)SyncManager.Current.TaskProcessor).ProcessorStop += TaskProcessor_ProcessorStop;
        }

        /// <summary>
        /// All four handlers ignore their sender and event args.
        /// </summary>
        void TaskProcessor_ProcessorStart(object sender, SyncProcessorEventArgs e)
        {
            this.SyncRequestUpdated.SafeRaise(this,null);
        }

        void TaskProcessor_ProcessorStop(object sender, SyncProcessorEventArgs e)
        {
            this.SyncRequestUpdated.SafeRaise(this, null);
        }
        void TaskProcessor_TaskBegin(object sender, SyncTaskEventArgs e)
        {
            this.SyncRequestUpdated.SafeRaise(this, null);
        }

        void TaskProcessor_TaskCompleted(object sender, SyncTaskEventArgs e)
        {
            this.SyncRequestUpdated.SafeRaise(this, null);
        }
        
        /// <summary>
        /// Carries null args and no data, so a listener must fetch the current requests itself, for
        /// example through LoadQueueManagerListAsync.
        /// </summary>
        public event EventHandler SyncRequestUpdated;

        public event EventHandler<ParameterEventArgs<IList<SyncRequest>>> LoadQueueManagerListCompleted;

        protected void RaiseQueueManagerListCompleted(IList<SyncRequest> syncRequests)
        {
            LoadQueueManagerListCompleted.SafeRaise(this, new ParameterEventArgs<IList<SyncRequest>>(syncRequests));
        }
        
        
        public abstract void LoadQueueManagerListAsync();


        
    }
}
