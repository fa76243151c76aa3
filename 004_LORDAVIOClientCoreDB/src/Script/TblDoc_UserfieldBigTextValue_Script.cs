/*
 * Changes the type of the Value column in TblDoc_UserfieldBigTextValue at version 4.81; the
 * constructor runs Migration, and the class queues no Create item.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblDoc_UserfieldBigTextValue_Script : TableScript<TblDoc_UserfieldBigTextValue>
    {
        public TblDoc_UserfieldBigTextValue_Script()
        {
            Migration();
        }

        private void Migration()
        {
            ICXColumnTypeFactory dataTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;

            // Only the type of Value changes here; the DbDataType of the factory's StringMax()
            // column type is appended after ALTER COLUMN [Value].
            MigrationItems.Add(new TableScriptItem
            {
                // 2015-12-14
                Version = 4.81,
                Script = "ALTER TABLE TblDoc_UserfieldBigTextValue ALTER COLUMN [Value] " + dataTypeFactory.StringMax().DbDataType,
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });
        }
    }
}
