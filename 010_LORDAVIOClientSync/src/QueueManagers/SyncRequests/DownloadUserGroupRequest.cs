/*
 * Provides a base for sync requests whose progress is a named long property on the user's
 * UserTimestamp row, located by reflection from TimeStampPropertyName, plus
 * DownloadUserGroupRequest as one such request. GetTimeStamp reads the row inside the
 * "UserTimestamp" SingleGlobalInstance and returns that property, or 0 when there is nothing to
 * read. SaveTimestamp picks the result's high or low timestamp by direction. It writes the value
 * only when it raises the stored value (Up) or lowers it (Down), doing the read-modify-write under
 * a static lock.
 */
using System.Collections.Generic;
using System.Reflection;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.TimeStamp;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests;

public abstract class UserTimestampSyncRequestSplitter : SyncRequestSplitter
{
    protected UserTimestampSyncRequestSplitter()
    {
    }

    public abstract string TimeStampPropertyName { get; }

    /// <summary>
    /// Empty by default, so the extra low-timestamp save after a first sync is skipped unless a
    /// subclass names a property.
    /// </summary>
    public virtual string LowTimeStampPropertyName { get; } = string.Empty;
    
    public override long GetTimeStamp()
    {
        // NoTimestamp requests start from 0 without touching the row.
        if (SaveTimestampType == SaveTimestampType.NoTimestamp)
        {
            return 0;
        }
        UserTimestamp timeStamp;
        using (new SingleGlobalInstance(5000, singleInstanceName:"UserTimestamp"))
        {
            timeStamp = _timeStampService.GetTimeStamp(SyncRequest.PrjUserId);
        }
        if (timeStamp == null)
        {
            return 0;
        }

        // The name is resolved at runtime, so a name that matches no property yields 0. The value
        // must be a boxed long, or the cast throws.
        var property = typeof(UserTimestamp).GetProperty(TimeStampPropertyName);
        if (property != null)
        {
            return (long)property.GetValue(timeStamp, null);
        }
        return 0;
    }

    public override void SaveTimestamp(SyncResultItem syncResult)
    {
        // Up saves the result's HighTimestamp into the named property, and Down saves its
        // LowTimestamp.
        var timeStamp = TimestampDirectionType == TimestampDirectionType.Up ? syncResult.HighTimestamp : syncResult.LowTimestamp;
        SaveTimestamp(TimeStampPropertyName, TimestampDirectionType, timeStamp);
        // for Folder/User table, if request timestamp is 0, update the LowTimestamp on sync up finished.
        if (TimestampDirectionType == TimestampDirectionType.Up && SyncRequest.RequestTimestamp == 0)
        {
            // Example: a first sync (RequestTimestamp 0) returning low 10 and high 90 stores 90 in
            // TimeStampPropertyName and 10 in LowTimeStampPropertyName.
            SaveTimestamp(LowTimeStampPropertyName, TimestampDirectionType.Down, syncResult.LowTimestamp);
        }
    }

    public void SaveTimestamp(string stampName, TimestampDirectionType direction, long timestamp)
    {
        if (string.IsNullOrEmpty(stampName))
        {
            return;
        }

        // 0 is never written, so an empty result cannot reset a stored timestamp.
        if (timestamp == 0)
        {
            return;
        }
        
        // Every request writes the whole row, so the row is read, changed and saved under one lock;
        // else two requests saving at once each write back the other's old value.
        lock (_timestampRowLock)
        {
            // The row must already exist, because GetValue on a null row throws.
            var timeStamp = _timeStampService.GetTimeStamp(SyncRequest.PrjUserId);
            var property = typeof(UserTimestamp).GetProperty(stampName);
            if (property == null)
            {
                return;
            }

            var saveValue = (long)property.GetValue(timeStamp, null);

            if (direction == TimestampDirectionType.Up)
            {
                // Up only raises the value: with stored 50, a new 80 is saved and a new 30 is
                // ignored. A timestamp of 1 is written regardless and can lower the stored value.
                if (saveValue < timestamp || timestamp == 1)
                {
                    property.SetValue(timeStamp, timestamp, null);
                    // The write is also wrapped in the "UserTimestamp" SingleGlobalInstance, the
                    // same one GetTimeStamp reads under.
                    using (new SingleGlobalInstance(5000, singleInstanceName: "UserTimestamp"))
                    {
                        using (var trans = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                        {
                            _timeStampService.SaveTimeStamp(timeStamp);
                            trans.Commit();
                        }
                    }
                }
            }
            else if (direction == TimestampDirectionType.Down)
            {
                // Down only lowers the value, but a stored 0 is always replaced. Stored 0 or 50
                // with a new 20 saves 20; stored 10 with a new 20 keeps 10.
                if (saveValue > timestamp || saveValue == 0)
                {
                    property.SetValue(timeStamp, timestamp, null);
                    using (new SingleGlobalInstance(5000, singleInstanceName: "UserTimestamp"))
                    {
                        using (var trans = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                        {
                            _timeStampService.SaveTimeStamp(timeStamp);
                            trans.Commit();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Resolved once per request instance, when the field initialiser runs at construction.
    /// </summary>
    private readonly ITimeStampService _timeStampService = Ioc.Resolve<ITimeStampService>();

    /// <summary>
    /// Static and in a non-generic class, so one lock serialises saves across all instances of
    /// every subclass in the process.
    /// </summary>
    private static readonly object _timestampRowLock = new object();
}

/// <summary>
/// Queues one DownloadUserGroupTask and keeps its progress in the UserGroup property, read and
/// saved in the Up direction.
/// </summary>
public class DownloadUserGroupRequest : UserTimestampSyncRequestSplitter
{
    public override string TimeStampPropertyName => "UserGroup";

    public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
    {
        return new[]{new DownloadUserGroupTask()};
    }

    public override TimestampDirectionType TimestampDirectionType => TimestampDirectionType.Up;

    public override SaveTimestampType SaveTimestampType => SaveTimestampType.Both;
}
