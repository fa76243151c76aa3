/*
 * Defines the TblDs_SelectableUF table. The constructor registers a version 1 CREATE in
 * SchemaItems and one 4.82 column addition in MigrationItems.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;


namespace LORDAVIO.Client.Core.DB.Script
{
    /// <summary>
    /// Script the table [TblDs_SelectableUF]
    /// </summary>
    public class TblDs_SelectableUF_Script : TableScript<TblDs_SelectableUF>
    {
        /// <summary>
        /// Schema runs before Upgrade, so the CREATE item is registered before the item that alters
        /// the table.
        /// </summary>
        public TblDs_SelectableUF_Script()
        {
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1,
                Script = "CREATE TABLE TblDs_SelectableUF ( [Id] INTEGER, [UserFieldBaseId] INTEGER,[IsMultipleAllowed] BIT,[Separator] TEXT,[SortBy] INTEGER,[DisplayType] SMALLINT,[RequiredLevelType] INTEGER,[RequiredLevelValue] INTEGER, PRIMARY KEY(Id));",
                Name = "TblDs_SelectableUF"
            });
        }

        private void Upgrade()
        {
            ICXColumnTypeFactory db = CXDatabaseApplication.Current.ColumnTypeFactory;
            // A plain ADD with no default, so existing rows hold NULL in MultipleMode. The type
            // name comes from the factory's Int32 mapping.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.82,
                Script = $"ALTER TABLE TblDs_SelectableUF ADD [MultipleMode] {db.Int32().DbDataType}",
                Name = TableName
            });
        }
    }
}
