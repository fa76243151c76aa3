/*
 * Registers the TblDs_DocumentStatus table: a version 1 CREATE TABLE of status flag columns, then
 * a chain of migrations for two later columns. At 5.29, DocumentStatusGroupId (Int64) and
 * IsLockResponse (Boolean) are added as non-nullable with default 0. At 5.31, NULL IsLockResponse
 * values are set to 0. The 2304.2 items set defaults, fill NULL DocumentStatusGroupId values and
 * make both columns non-nullable, and they depend on the order in which they are listed.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDs_DocumentStatus_Script : TableScript<TblDs_DocumentStatus>
    {
        public TblDs_DocumentStatus_Script() 
        {
            Schema();
            Upgrade();
        } 

        private void Schema()
        {
            #region TblDs_DocumentStatus            
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1d,
                Script = "CREATE TABLE TblDs_DocumentStatus ( [Id] INTEGER,[Name] TEXT,[IsDefaultForNewDocument] INTEGER,[IsDraft] INTEGER,[IsForApproval] INTEGER,[IsIssue] INTEGER,[IsOpen] INTEGER,[IsPending] INTEGER,[IsQuickClose] INTEGER,[IsQuickCancel] INTEGER,[IsFromIssueToOpen] INTEGER,[IsClose] INTEGER,[IsBadClose] INTEGER,[Sequence] INTEGER, PRIMARY KEY(Id));",
                Type = ScriptItemType.Table,
                Name = "TblDs_DocumentStatus"
            });
            #endregion
        }

        private void Upgrade()
        {
            var factory = CXDatabaseApplication.Current.ColumnTypeFactory;              

            MigrationItems.Add(new TableScriptItem()
            {
                Version = 5.29,
                Script = AddColumnIfNotExists(nameof(TblDs_DocumentStatus), "DocumentStatusGroupId", factory.Int64(), isNullable : false, defaultValue : "0"),
                Type = ScriptItemType.Table,
                Name = this.TableName
            });

            MigrationItems.Add(new TableScriptItem()
            {
                Version = 5.29,
                Script = AddColumnIfNotExists(nameof(TblDs_DocumentStatus), "IsLockResponse", factory.Boolean(), isNullable: false, defaultValue: "0"),
                Type = ScriptItemType.Table,
                Name = this.TableName
            });

            // The interpolated {"IsLockResponse"} is only the literal column name. The statement
            // therefore reads UPDATE TblDs_DocumentStatus SET IsLockResponse = 0 WHERE
            // IsLockResponse IS NULL and touches only rows that hold NULL.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 5.31,
                Script = $"UPDATE {nameof(TblDs_DocumentStatus)} SET {"IsLockResponse"} = 0 WHERE {"IsLockResponse"} IS NULL",
                Type = ScriptItemType.Table,
                Name = this.TableName
            });

            // All six 2304.2 items share one version, so only their position in the list separates
            // them. For IsLockResponse, the default item is listed before the item that makes the
            // column non-nullable.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 2304.2,
                Script = AlterColumnDefault(nameof(TblDs_DocumentStatus), "IsLockResponse", "0"),
                Type = ScriptItemType.Table,
                Name = this.TableName
            });

            MigrationItems.Add(new TableScriptItem()
            {
                Version = 2304.2,
                Script = AlterColumnNullable(nameof(TblDs_DocumentStatus), "IsLockResponse", factory.Boolean(), false),
                Type = ScriptItemType.Table,
                Name = this.TableName
            });

            // This fill is listed before the item that makes DocumentStatusGroupId non-nullable. A
            // column that still held NULLs would generally reject that change, so a row with a
            // NULL group id is turned into 0 first.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 2304.2,
                Script = $"UPDATE {nameof(TblDs_DocumentStatus)} SET {"DocumentStatusGroupId"} = 0 WHERE {"DocumentStatusGroupId"} IS NULL",
                Type = ScriptItemType.Table,
                Name = this.TableName
            });

            MigrationItems.Add(new TableScriptItem()
            {
                Version = 2304.2,
                Script = AlterColumnNullable(nameof(TblDs_DocumentStatus), "DocumentStatusGroupId", factory.Int64(), false),
                Type = ScriptItemType.Table,
                Name = this.TableName
            });

            // For DocumentStatusGroupId, the default comes after the nullability change, the
            // reverse of the IsLockResponse pair above.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 2304.2,
                Script = AlterColumnDefault(nameof(TblDs_DocumentStatus), "DocumentStatusGroupId", "0"),
                Type = ScriptItemType.Table,
                Name = this.TableName
            });
        }
    }
}
