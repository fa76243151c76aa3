/*
 * Declares TblSync_SyncTask as a single version 1.00 CREATE script with ten columns, including a
 * self-reference ParentSyncTaskId and a SyncRequestId link. The constructor registers no migration
 * or index items.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblSync_SyncTask_Script : TableScript<TblSync_SyncTask>
    {
        public TblSync_SyncTask_Script() : base()
        {
            
            Schema();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
            Version = 1.00,
            Script = @"CREATE TABLE TblSync_SyncTask ( [Id] INTEGER,[SyncRequestId] INTEGER,[ParentSyncTaskId] INTEGER,[IsPositive] INTEGER,[ExecuterType] TEXT,[IsTaken] INTEGER,[Priority] INTEGER,[AuthorizedSyncTimes] INTEGER,[FailedTimes] INTEGER,[PrjUserId] INTEGER, PRIMARY KEY(Id));",
            Type = ScriptItemType.TableScript,
            Name = "TblSync_SyncTask"
            });
        }

    }
}
