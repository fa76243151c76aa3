/*
 * Registers TblDs_PrjDocSettingUF_Security: a version 1 CREATE TABLE with IsViewable and
 * IsEditable integers per PrjDocSettingUFId and PrjUserId. Migrations then add a string column at
 * 4.81 and four boolean columns at 5.41. Migration reads the column types from the factory on
 * CXDatabaseApplication.Current. The two view columns match those in the document-status security
 * table, and two edit columns are added alongside them.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDs_PrjDocSettingUF_Security_Script : TableScript<TblDs_PrjDocSettingUF_Security>
    {
        public TblDs_PrjDocSettingUF_Security_Script() 
        {
            Schema();
            Migration();          
        }
      
        private void Schema()
        {
            #region TblDs_PrjDocSettingUF_Security
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1d,
                Script = "CREATE TABLE TblDs_PrjDocSettingUF_Security ( [Id] INTEGER,[PrjDocSettingUFId] INTEGER,[PrjUserId] INTEGER,[IsViewable] INTEGER,[IsEditable] INTEGER, PRIMARY KEY(Id));",
                Type = ScriptItemType.Table,
                Name = "TblDs_PrjDocSettingUF_Security"
            });
            #endregion
        }
        
        private void Migration()
        {
            var factory = CXDatabaseApplication.Current.ColumnTypeFactory;

            // Adds the string column SercurityStatusIds, under exactly that name, through a plain
            // ALTER TABLE ADD whose type string comes from the factory.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.81,
                Script = $"ALTER TABLE {nameof(TblDs_PrjDocSettingUF_Security)} ADD [SercurityStatusIds] " + factory.String().DbDataType,
                Type = ScriptItemType.Table,
                Name = this.TableName
            });

            // Each of the four 5.41 items passes false and "0" as isNullable and defaultValue.
            // CanViewAuthor, CanViewNotAuthor, CanEditAuthor and CanEditNotAuthor therefore all
            // become non-nullable booleans defaulting to 0.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 5.41,
                Script = AddColumnIfNotExists(nameof(TblDs_PrjDocSettingUF_Security), "CanViewAuthor", factory.Boolean(), false, "0"),
                Type = ScriptItemType.Table,
                Name = this.TableName
            });

            MigrationItems.Add(new TableScriptItem()
            {
                Version = 5.41,
                Script = AddColumnIfNotExists(nameof(TblDs_PrjDocSettingUF_Security), "CanViewNotAuthor", factory.Boolean(), false, "0"),
                Type = ScriptItemType.Table,
                Name = this.TableName
            });

            MigrationItems.Add(new TableScriptItem()
            {
                Version = 5.41,
                Script = AddColumnIfNotExists(nameof(TblDs_PrjDocSettingUF_Security), "CanEditAuthor", factory.Boolean(), false, "0"),
                Type = ScriptItemType.Table,
                Name = this.TableName
            });

            MigrationItems.Add(new TableScriptItem()
            {
                Version = 5.41,
                Script = AddColumnIfNotExists(nameof(TblDs_PrjDocSettingUF_Security), "CanEditNotAuthor", factory.Boolean(), false, "0"),
                Type = ScriptItemType.Table,
                Name = this.TableName
            });
        }
    }
}
