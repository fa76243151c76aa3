/*
 * Adds CanViewAuthor and CanViewNotAuthor to TblDs_StatusAction_Security, both at 5.41 as Boolean
 * columns through AddColumnIfNotExists with false and "0"; the constructor runs only Upgrade, so
 * no Create item is queued.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblDs_StatusAction_Security_Script : TableScript<TblDs_StatusAction_Security>
    {
        public TblDs_StatusAction_Security_Script()
        {
            Upgrade();
        }

        private void Upgrade()
        {
            var dataTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;

            MigrationItems.Add(new TableScriptItem
            {
                // 2016-05-03
                Version = 5.41,
                Script = AddColumnIfNotExists(TableName, "CanViewAuthor", dataTypeFactory.Boolean(),
                    false, "0"),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });
            
            // Both items share version 5.41 and the same Name, and differ only in the column name
            // passed to the helper.
            MigrationItems.Add(new TableScriptItem
            {
                // 2016-05-03
                Version = 5.41,
                Script = AddColumnIfNotExists(TableName, "CanViewNotAuthor", dataTypeFactory.Boolean(),
                    false, "0"),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });
        }
    }
}
