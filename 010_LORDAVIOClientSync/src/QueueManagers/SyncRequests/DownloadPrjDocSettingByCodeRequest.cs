/*
 * Downloads one project document setting whose code is cut from the request's Description, and
 * tracks progress in the PrjDocSetting property of the user timestamp row.
 */
using System.Collections.Generic;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests;

public class DownloadPrjDocSettingByCodeRequest : UserTimestampSyncRequestSplitter
{
    public override string TimeStampPropertyName => "PrjDocSetting";

    public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
    {
        var tasks = new List<SyncTaskExecuter>();
        var description = SyncRequest.Description;
        // The code is everything after the first underscore: "X_ABC_1" gives "ABC_1". With no
        // underscore, IndexOf returns -1 and the whole description is used. Description must not
        // be null.
        var code = description.Substring(description.IndexOf("_") + 1);
        tasks.Add(new DownloadPrjDocSettingTask()
        {
            RequestSplitter = this,
            SyncItems = new List<SyncItem> { new SyncItem() { ObjectId = code } }
        });
        return tasks;
    }

    public override TimestampDirectionType TimestampDirectionType => TimestampDirectionType.Up;

    public override SaveTimestampType SaveTimestampType => SaveTimestampType.Both;
}
