/*
 * Base types for the queued sync tasks: TaskBase exposes the executer's SyncItems as ItemSync
 * values with integer ids and maps writes back, while AccessibleTask and NotAccessibleTask only
 * fix IsPositive to true or false in their constructors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public abstract class TaskBase : SyncTaskExecuter
    {
        /// <summary>
        /// Each get builds a new array, so changes to returned items never reach SyncItems; write
        /// through the setter instead.
        /// </summary>
        public IEnumerable<ItemSync> ItemSyncs
        {
            get
            {
                if (SyncItems != null)
                {
                    // Convert.ToInt32 throws on a non-numeric or out-of-range object id, and
                    // without AsOrdered the parallel query may return items in a different order
                    // than SyncItems.
                    return SyncItems.AsParallel().Select(t =>
                        new ItemSync()
                        {
                            Id = Convert.ToInt32(t.ObjectId),
                            Timestamp = t.ObjectTimestamp
                        }).ToArray();
                }

                return new ItemSync[] { };
            }
            set
            {
                // A null assignment clears SyncItems to an empty array rather than leaving it
                // null.
                if (value == null)
                {
                    this.SyncItems = new SyncItem[] { };
                }
                else
                {
                    this.SyncItems = value.AsParallel().Select(t => new SyncItem()
                    {
                        ObjectId = t.Id.ToString(),
                        ObjectTimestamp = t.Timestamp
                    }).ToArray();
                }
            }
        }

    }

    public abstract class AccessibleTask : TaskBase
    {
        public AccessibleTask()
        {
            IsPositive = true;
        }
    }

    public abstract class NotAccessibleTask : TaskBase
    {
        public NotAccessibleTask()
        {
            IsPositive = false;
        }
    }
}
