/*
 * Registers TblDs_PrjDocSettingDocStatus_Security: a version 1 CREATE TABLE that links
 * PrjDocSettingDocStatusId to PrjUserId with an IsViewable integer. Two migrations at 5.41 then
 * add CanViewAuthor and CanViewNotAuthor. Upgrade gets the Boolean column type from
 * CXDatabaseApplication.Current, which must be set when the script is constructed.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDs_PrjDocSettingDocStatus_Security_Script : TableScript<TblDs_PrjDocSettingDocStatus_Security>
    {
        public TblDs_PrjDocSettingDocStatus_Security_Script() 
        {
            Schema();
            Upgrade();
        }
       
        private void Schema()
        {
            #region TblDs_PrjDocSettingDocStatus_Security
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1d,
                Script = "CREATE TABLE TblDs_PrjDocSettingDocStatus_Security ( [Id] INTEGER,[PrjDocSettingDocStatusId] INTEGER,[PrjUserId] INTEGER,[IsViewable] INTEGER, PRIMARY KEY(Id));",
                Type = ScriptItemType.Table,
                Name = "TblDs_PrjDocSettingDocStatus_Security"
            });
            #endregion
        }

        private void Upgrade()
        {
            var factory = CXDatabaseApplication.Current.ColumnTypeFactory;

            // The positional false and "0" are isNullable and defaultValue. Both new columns are
            // therefore non-nullable with default 0, and they are added through
            // AddColumnIfNotExists rather than a plain ALTER TABLE ADD.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 5.41,
                Script = AddColumnIfNotExists(nameof(TblDs_PrjDocSettingDocStatus_Security), "CanViewAuthor", factory.Boolean(), false, "0"),
                Type = ScriptItemType.Table,
                Name = this.TableName
            });

            MigrationItems.Add(new TableScriptItem()
            {
                Version = 5.41,
                Script = AddColumnIfNotExists(nameof(TblDs_PrjDocSettingDocStatus_Security), "CanViewNotAuthor", factory.Boolean(), false, "0"),
                Type = ScriptItemType.Table,
                Name = this.TableName
            });
        }
    }
}
