/*
 * Registers TblDs_PrjDocSettingUF: a version 1 CREATE TABLE, then two migrations at 4.55 and one
 * at 2408.3. The 4.55 items add TableName (string) and ColumnIndex (Int32) with plain ALTER TABLE
 * ADD statements. The 2408.3 item adds IsRequired through AddColumnIfNotExists. Every column type
 * string comes from the factory on CXDatabaseApplication.Current.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDs_PrjDocSettingUF_Script : TableScript<TblDs_PrjDocSettingUF>
    {
        public TblDs_PrjDocSettingUF_Script() 
        {
            Schema();
            Upgrade();         
        }      
    
        private void Schema()
        {
            #region TblDs_PrjDocSettingUF            
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1d,
                Script = "CREATE TABLE TblDs_PrjDocSettingUF ( [Id] INTEGER,[UserFieldBaseId] INTEGER,[IsDisabledOnMobile] INTEGER,[IsUsedInUserForm] INTEGER,[Sequence] INTEGER,[PrjDocSettingId] INTEGER,[ProjectId] INTEGER, PRIMARY KEY(Id));",
                Type = ScriptItemType.Table,
                Name = "TblDs_PrjDocSettingUF"
            });
            #endregion
        }

        private void Upgrade()
        {           
            var factory = CXDatabaseApplication.Current.ColumnTypeFactory;

            // The column named TableName is a data column of this table. It is distinct from the
            // inherited TableName property used for Name just below.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.55,
                Script = $"ALTER TABLE {nameof(TblDs_PrjDocSettingUF)} ADD [TableName] " + factory.String().DbDataType,
                Type = ScriptItemType.Table,
                Name = this.TableName
            });

            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.55,
                Script = $"ALTER TABLE {nameof(TblDs_PrjDocSettingUF)} ADD [ColumnIndex] " + factory.Int32().DbDataType,
                Type = ScriptItemType.Table,
                Name = this.TableName
            });

            // IsRequired is added as nullable with a null default, unlike the 5.x boolean columns
            // in the security scripts, so nothing here fills existing rows. The table name comes
            // from this.TableName rather than nameof.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 2408.3,
                Script = AddColumnIfNotExists(this.TableName, "IsRequired", factory.Boolean(), isNullable: true, defaultValue: null),
                Type = ScriptItemType.Table,
                Name = this.TableName
            });
        }        
    }
}
