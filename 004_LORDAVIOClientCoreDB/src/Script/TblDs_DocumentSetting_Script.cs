/*
 * Registers the TblDs_DocumentSetting table: a version 1 CREATE TABLE followed by migrations.
 * These add AllowCreateByNew at 4.58, CanUseListControlsType at 4.62 and a Version column at 5.19,
 * then run an UPDATE that is also tagged 5.19. Column types come from the factory on
 * CXDatabaseApplication.Current, which Upgrade reads once into a local variable.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDs_DocumentSetting_Script : TableScript<TblDs_DocumentSetting>
    {
        public TblDs_DocumentSetting_Script()
        {
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            #region TblDs_DocumentSetting
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1d,
                Script = "CREATE TABLE TblDs_DocumentSetting ( [Id] INTEGER,[Code] TEXT,[Title] TEXT,[ShortTitle] TEXT,[Icon] TEXT,[IsPublic] INTEGER,[DocumentTypeId] INTEGER,[DocumentDefaultsId] INTEGER,[DocumentSettingDetailsId] INTEGER,[AddressingSettingId] INTEGER,[SpecialSettingID] INTEGER, PRIMARY KEY(Id));",
                Type = ScriptItemType.Table,
                Name = "TblDs_DocumentSetting"
            });
            #endregion
        }

        private void Upgrade()
        {
            var factory = CXDatabaseApplication.Current.ColumnTypeFactory;

            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.58,
                Script = $"ALTER TABLE {nameof(TblDs_DocumentSetting)} ADD [AllowCreateByNew] " + factory.Boolean().DbDataType,
                Type = ScriptItemType.Table,
                Name = this.TableName
            });

            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.62,
                Script = $"ALTER TABLE {nameof(TblDs_DocumentSetting)} ADD [CanUseListControlsType] " + factory.Int32().DbDataType,
                Type = ScriptItemType.Table,
                Name = this.TableName
            });

            // Version here is an Int32 data column of the table, separate from the Version
            // property of TableScriptItem. It is added as non-nullable with a default of "0".
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 5.19,
                Script = AddColumnIfNotExists(nameof(TblDs_DocumentSetting), "Version", factory.Int32(), isNullable: false, defaultValue: "0"),
                Type = ScriptItemType.Table,
                Name = this.TableName
            });

            // Listed right after the column item with the same 5.19 tag, this statement sets any
            // NULL version to 0. The table name is lower-cased to tblds_documentsetting, and the
            // column name is written as lower-case version.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 5.19,
                Script = $"UPDATE {nameof(TblDs_DocumentSetting).ToLower()} SET version = 0 WHERE version IS NULL",
                Type = ScriptItemType.Table,
                Name = this.TableName
            });
        }
    }
}
