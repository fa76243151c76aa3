/*
 * Declares TblSync_SyncTaskObjectId, which links a sync request Id to an object Id and that
 * object's timestamp, as a version 1.00 CREATE script plus one 4.03 migration that renames the
 * table through a script built from its table definition.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblSync_SyncTaskObjectId_Script : TableScript<TblSync_SyncTaskObjectId>
    {
        public TblSync_SyncTaskObjectId_Script() : base()
        {
            
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
            Version = 1.00,
            Script = @"CREATE TABLE TblSync_SyncTaskObjectId ( [Id] INTEGER,[SyncRequestId] INTEGER,[ObjectId] INTEGER,[ObjectTimestamp] NUMERIC, PRIMARY KEY(Id));",
            Type = ScriptItemType.TableScript,
            Name = "TblSync_SyncTaskObjectId"
            });
        }

        private void Upgrade()
        {
            
            // The same 4.03 rename step appears in the TblSync_SyncRequest script; here it is the
            // only migration item.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 4.03,
                Script = this.GetRenameTableScript(_tableDefinition),
                Type = ScriptItemType.TableScript,
                Name = TableName
            });
        }
    }
}
