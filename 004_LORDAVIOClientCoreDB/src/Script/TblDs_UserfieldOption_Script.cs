/*
 * Defines TblDs_UserfieldOption with a version 1 CREATE, then adds two string columns:
 * MappingPrjEntityCode through a plain ALTER at 4.7, and Color through AddColumnIfNotExists at
 * 2404.3.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Script
{
    /// <summary>
    /// Script the table [TblDs_UserfieldOption]
    /// </summary>
    public class TblDs_UserfieldOption_Script : TableScript<TblDs_UserfieldOption>
    {
        public TblDs_UserfieldOption_Script()
        {
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1,
                Script = "CREATE TABLE TblDs_UserfieldOption ( [Id] INTEGER,[Code] TEXT,[SelectableUserFieldId] INTEGER,[Description] TEXT,[ParentId] INTEGER,[Level] INTEGER,[Path] TEXT,[FullDescription] TEXT,[IsDisabled] BIT, PRIMARY KEY(Id));",
                Name = "TblDs_UserfieldOption"
            });
        }

        private void Upgrade()
        {
            ICXColumnTypeFactory db = CXDatabaseApplication.Current.ColumnTypeFactory;
            // A plain ADD with the factory's String type and no default, so existing options get
            // NULL for MappingPrjEntityCode.
            MigrationItems.Add(new TableScriptItem() { 
                Version = 4.7,
                Script = $"ALTER TABLE TblDs_UserfieldOption ADD [MappingPrjEntityCode] {db.String().DbDataType}", 
                Name = "TblDs_UserfieldOption" 
            });
            // Passes true and null where the flag columns elsewhere pass false and "0". As a
            // double, 2404.3 is above 4.7, so this item also sorts after the earlier one by
            // version.
            MigrationItems.Add(new TableScriptItem { Version = 2404.3, Script = AddColumnIfNotExists(TableName, "Color", db.String(), true, null), Name = TableName }); 

        }
    }
}
