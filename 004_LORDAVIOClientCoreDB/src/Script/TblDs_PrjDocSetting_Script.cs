/*
 * Registers TblDs_PrjDocSetting: a version 1 CREATE TABLE followed by ten migration items. Six
 * items at 4.14 add integer status-change columns using literal SQL. Items at 4.54 and 4.56 add
 * three string columns whose type comes from the factory on CXDatabaseApplication.Current. The
 * 5.53 item adds PrjDocSettingDocListSplitIdStr through AddColumnIfNotExists. The constructor
 * calls Schema before Upgrade, and Upgrade needs CXDatabaseApplication.Current to be set.
 */
using System;
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDs_PrjDocSetting_Script : TableScript<TblDs_PrjDocSetting>
    {
        public TblDs_PrjDocSetting_Script() 
        {
            Schema();
            Upgrade();
        }             
    
        private void Schema()
        {
            #region TblDs_PrjDocSetting            
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1d,
                Script = "CREATE TABLE TblDs_PrjDocSetting ( [Id] INTEGER,[Status] INTEGER,[IsReadOnly] INTEGER,[FolderPath] TEXT,[Timestamp] NUMERIC,[DocumentSettingId] INTEGER,[ProjectId] INTEGER,[FolderId] INTEGER, PRIMARY KEY(Id));",
                Type = ScriptItemType.Table,
                Name = "TblDs_PrjDocSetting"
            });            
            #endregion
        }

        private void Upgrade()
        {
            var factory = CXDatabaseApplication.Current.ColumnTypeFactory;

            // The six 4.14 items list the Att, Author and Cc variants for closed statuses first.
            // Each is a plain INTEGER column whose type is written literally rather than taken
            // from the factory.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.14, 
                Script = "ALTER TABLE TblDs_PrjDocSetting ADD [IsAttCanChangeClosedStatus] INTEGER",
                Type = ScriptItemType.Table,
                Name = "TblDs_PrjDocSetting"
            });            
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.14,
                Script = "ALTER TABLE TblDs_PrjDocSetting ADD [IsAuthorCanChangeClosedStatus] INTEGER",
                Type = ScriptItemType.Table,
                Name = "TblDs_PrjDocSetting"
            });            
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.14,
                Script = "ALTER TABLE TblDs_PrjDocSetting ADD [IsCcCanChangeClosedStatus] INTEGER",
                Type = ScriptItemType.Table,
                Name = "TblDs_PrjDocSetting"
            });            
            // From here, the same Att, Author and Cc variants repeat for non-closed statuses.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.14,
                Script = "ALTER TABLE TblDs_PrjDocSetting ADD [IsAttCanChangeNonClosedStatus] INTEGER",
                Type = ScriptItemType.Table,
                Name = "TblDs_PrjDocSetting"
            });            
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.14,
                Script = "ALTER TABLE TblDs_PrjDocSetting ADD [IsAuthorCanChangeNonClosedStatus] INTEGER",
                Type = ScriptItemType.Table,
                Name = "TblDs_PrjDocSetting"
            });            
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.14,
                Script = "ALTER TABLE TblDs_PrjDocSetting ADD [IsCcCanChangeNonClosedStatus] INTEGER",
                Type = ScriptItemType.Table,
                Name = "TblDs_PrjDocSetting"
            });            
            
            // From 4.54 on, scripts build the table name with nameof and the type with
            // factory.String(), so the SQL text depends on the active database application. nameof
            // gives TblDs_PrjDocSetting, the same name the literal scripts above use.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.54,
                Script = $"ALTER TABLE {nameof(TblDs_PrjDocSetting)} ADD [PrjDocSettingCustomSplitIdStr] " + factory.String().DbDataType,
                Type = ScriptItemType.Table,
                Name = this.TableName
            });
            
            // NonClosedStatusPeople and ClosedStatusPeople are both added as string columns under
            // the same 4.56 version. They cover the same two status groups as the 4.14 integer
            // columns.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.56,
                Script = $"ALTER TABLE {nameof(TblDs_PrjDocSetting)} ADD [NonClosedStatusPeople] " + factory.String().DbDataType,
                Type = ScriptItemType.Table,
                Name = this.TableName
            });

            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.56,
                Script = $"ALTER TABLE {nameof(TblDs_PrjDocSetting)} ADD [ClosedStatusPeople] " + factory.String().DbDataType,
                Type = ScriptItemType.Table,
                Name = this.TableName
            });

            // The named arguments make this column nullable with a null default, like IsRequired
            // in the UF script. AddColumnIfNotExists receives this.TableName rather than nameof.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 5.53,
                Script = AddColumnIfNotExists(this.TableName, "PrjDocSettingDocListSplitIdStr", factory.String(), isNullable: true, defaultValue: null),
                Type = ScriptItemType.Table,
                Name = this.TableName
            });
        }
    }
}
