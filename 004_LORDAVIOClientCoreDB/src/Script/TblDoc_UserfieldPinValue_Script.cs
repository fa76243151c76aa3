/*
 * Defines the TblDoc_UserfieldPinValue table and its later column changes. The constructor runs
 * Schema first, which queues a Create item at 5.12 with Id, Latitude and Longitude, then Upgrade,
 * which queues six upgrade items, three per coordinate column. For each of Latitude and Longitude,
 * the items change the type to the factory's Decimal, set a default of "0" and call
 * AlterColumnNullable with false, at versions 5.42, 2304.2 and 5.42 in that list order.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblDoc_UserfieldPinValue_Script : TableScript<TblDoc_UserfieldPinValue>
    {
        public TblDoc_UserfieldPinValue_Script()
        {
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            // The Create script uses literal type names, not the factory, so both coordinates
            // start as decimal columns whatever factory is configured; Id is declared as the
            // primary key inline.
            SchemaItems.Add(new TableScriptItem
            {
                Name = TableName,
                // 2018-04-11
                Version = 5.12,
                Type = ScriptItemType.Create,
                Script = "CREATE TABLE TblDoc_UserfieldPinValue" +
                         " ([Id] INTEGER PRIMARY KEY,[Latitude] decimal,[Longitude] decimal);"
            });
        }
        
        private void Upgrade()
        {

            // One factory instance supplies the Decimal column type that is passed to every alter
            // helper below.
            ICXColumnTypeFactory dataTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;


            // Versions are doubles compared as numbers, so 2304.2 is greater than 5.42 even though
            // the default item is added between the two 5.42 items in list order.
            MigrationItems.Add(new TableScriptItem
            {
                // 25.42
                Version = 5.42,
                Script = AlterColumnType(TableName, "Latitude", dataTypeFactory.Decimal()),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            MigrationItems.Add(new TableScriptItem
            {
                // 2.23.04
                Version = 2304.2,
                Script = AlterColumnDefault(TableName, "Latitude", "0"),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            MigrationItems.Add(new TableScriptItem
            {
                // 25.42
                Version = 5.42,
                Script = AlterColumnNullable(TableName, "Latitude", dataTypeFactory.Decimal(), false),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            // Longitude repeats the Latitude sequence with the same three versions and the same
            // arguments.
            MigrationItems.Add(new TableScriptItem
            {
                // 25.42
                Version = 5.42,
                Script = AlterColumnType(TableName, "Longitude", dataTypeFactory.Decimal()),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            MigrationItems.Add(new TableScriptItem
            {
                // 2.23.04
                Version = 2304.2,
                Script = AlterColumnDefault(TableName, "Longitude", "0"),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            MigrationItems.Add(new TableScriptItem
            {
                // 25.42
                Version = 5.42,
                Script = AlterColumnNullable(TableName, "Longitude", dataTypeFactory.Decimal(), false),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });
        }
    }
}
