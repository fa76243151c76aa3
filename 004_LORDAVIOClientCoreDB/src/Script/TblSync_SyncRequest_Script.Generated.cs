/*
 * Declares TblSync_SyncRequest, a sixteen-column table, as a version 1.00 CREATE script, followed
 * by migration items: a rename script at 4.03, three added columns at 4.41 and a parent request
 * reference at 2308.7. Schema runs before Upgrade in the constructor, and each appends to its own
 * list on the TableScript base.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblSync_SyncRequest_Script : TableScript<TblSync_SyncRequest>
    {
        public TblSync_SyncRequest_Script() : base()
        {
            
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
            Version = 1.00,
            Script = @"CREATE TABLE TblSync_SyncRequest ( [Id] INTEGER,[RequestSourceType] INTEGER,[Description] TEXT,[RequestDate] TEXT,[RequestTimestamp] NUMERIC,[Priority] INTEGER,[TodoTotal] INTEGER,[DoneTotal] INTEGER,[Status] INTEGER,[IsTaken] INTEGER,[SplitterObjectType] TEXT,[UiResponseObjectType] TEXT,[ObjectId] INTEGER,[PrjUserId] INTEGER,[AuthorizedSyncTimes] INTEGER,[FailedTimes] INTEGER, PRIMARY KEY(Id));",
            Type = ScriptItemType.TableScript,
            Name = "TblSync_SyncRequest"
            });
        }

        private void Upgrade()
        {
            // Used only by the 4.41 searchString item and the 2308.7 item; the two 4.41 offset
            // columns hard-code INTEGER instead.
            var columnTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            
            // The rename SQL is not written here; GetRenameTableScript builds it from the table
            // definition that the base class holds for TblSync_SyncRequest.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 4.03,
                Script = this.GetRenameTableScript(_tableDefinition),
                Type = ScriptItemType.TableScript,
                Name = TableName
            });
            
            MigrationItems.Add(new TableScriptItem
            {
                Version = 4.41,
                Script = @"ALTER TABLE TblSync_SyncRequest ADD [folderOffset] INTEGER",
                Type = ScriptItemType.TableScript,
                Name = TableName
            });
            
            MigrationItems.Add(new TableScriptItem
            {
                Version = 4.41,
                Script = @"ALTER TABLE TblSync_SyncRequest ADD [revOffset] INTEGER",
                Type = ScriptItemType.TableScript,
                Name = TableName
            });
            
            // The string type name is appended directly after the bracketed column name, so the
            // factory's DbDataType must be a complete SQL type fragment.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 4.41,
                Script = @"ALTER TABLE TblSync_SyncRequest ADD [searchString] " + columnTypeFactory.String().DbDataType,
                Type = ScriptItemType.TableScript,
                Name = TableName
            });

            // Compared as numbers, 2308.7 is larger than every other version in this file, for
            // example 2308.7 > 4.41. The column is added through AddColumnIfNotExists with true
            // and "0", where the TblDs_StatusApprover Boolean columns pass false.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 2308.7,
                Script = AddColumnIfNotExists("TblSync_SyncRequest", "ParentSyncRequestId", columnTypeFactory.Int32(), true, "0"),
                Type = ScriptItemType.TableScript,
                Name = TableName
            });
            
        }
    }
}
