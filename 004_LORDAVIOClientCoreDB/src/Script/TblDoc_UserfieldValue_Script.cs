/*
 * Lists the column changes to TblDoc_UserfieldValue after creation; the constructor runs only
 * Migration, so this class registers no Create item. Migration first queues raw ALTER TABLE
 * statements (4.62 to 4.87), then helper-built scripts for the pin and polygon id columns and for
 * Latitude and Longitude, then two UPDATE backfills at 5.20 and 5.21, and finally one index on
 * DocumentId. Every column type comes from the single factory fetched at the start of Migration.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblDoc_UserfieldValue_Script : TableScript<TblDoc_UserfieldValue>
    {
        public TblDoc_UserfieldValue_Script()
        {
            Migration();
        }
		
        private void Migration()
        {
            ICXColumnTypeFactory dataTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;

            // RowStatus is added as the factory's Int32 type; this raw ALTER statement has no
            // existence check in its text, unlike the AddColumnIfNotExists calls further down.
            MigrationItems.Add(new TableScriptItem
            {
                // 2015-08-26 add
                Version = 4.62,
                Script = "ALTER TABLE TblDoc_UserfieldValue ADD [RowStatus] " + dataTypeFactory.Int32().DbDataType,
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            // UFValue and TextValue both change to String(4000) at the same version 4.81, as two
            // separate items, so each column gets its own statement.
            MigrationItems.Add(new TableScriptItem
            {
                // 2015-12-06 add
                Version = 4.81,
                Script =
                    "ALTER TABLE TblDoc_UserfieldValue ALTER COLUMN [UFValue] " +
                    dataTypeFactory.String(4000).DbDataType,
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            MigrationItems.Add(new TableScriptItem
            {
                // 2015-12-06 add
                Version = 4.81,
                Script =
                    "ALTER TABLE TblDoc_UserfieldValue ALTER COLUMN [TextValue] " +
                    dataTypeFactory.String(4000).DbDataType,
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            // UserSignatureId is retyped to Int32 at 4.87, the last of the raw ALTER statements in
            // this method.
            MigrationItems.Add(new TableScriptItem
            {
                // 2015-12-22 
                Version = 4.87,
                Script =
                    "ALTER TABLE TblDoc_UserfieldValue ALTER COLUMN [UserSignatureId] " +
                    dataTypeFactory.Int32().DbDataType,
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            // The pin and polygon id columns are both added at 5.19 through AddColumnIfNotExists
            // with Int32 and true; the later nullability, default and backfill items act on these
            // same two columns.
            MigrationItems.Add(new TableScriptItem
            {
                // 2015-6-16 add
                Version = 5.19,
                Script = AddColumnIfNotExists(TableName, "UserfieldPinValueId", dataTypeFactory.Int32(), true),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });
            MigrationItems.Add(new TableScriptItem
            {
                // 2.16.5 add
                Version = 5.19,
                Script = AddColumnIfNotExists(TableName, "UserfieldPolygonValueId", dataTypeFactory.Int32(), true),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            // At 5.41 the pin id column gets AlterColumnNullable with false, and at 2304.2 it gets
            // a default of "0"; the polygon id column gets the same pair below. As doubles, 5.41 <
            // 2304.2, so the default's version is the higher of the two.
            MigrationItems.Add(new TableScriptItem
            {
                // 2.16.5 add
                Version = 5.41,
                Script = AlterColumnNullable(TableName, "UserfieldPinValueId", dataTypeFactory.Int32(), false),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            MigrationItems.Add(new TableScriptItem
            {
                Version = 2304.2,
                Script = AlterColumnDefault(TableName, "UserfieldPinValueId", "0"),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            // Same 5.41 nullability change as for the pin id, applied to the polygon id column.
            MigrationItems.Add(new TableScriptItem
            {
                // 2.16.5 add
                Version = 5.41,
                Script = AlterColumnNullable(TableName, "UserfieldPolygonValueId", dataTypeFactory.Int32(), false),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            MigrationItems.Add(new TableScriptItem
            {
                Version = 2304.2,
                Script = AlterColumnDefault(TableName, "UserfieldPolygonValueId", "0"),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });
            
            // Latitude and Longitude each get the factory's Decimal type at 5.42, then
            // AlterColumnNullable with true at 5.43, which is the opposite flag from the one the
            // pin table passes for its own coordinate columns.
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
                // 2.16.5 add
                Version = 5.43,
                Script = AlterColumnNullable(TableName, "Latitude", dataTypeFactory.Decimal(), true),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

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
                // 2.16.5 add
                Version = 5.43,
                Script = AlterColumnNullable(TableName, "Longitude", dataTypeFactory.Decimal(), true),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            // Version 5.20 turns NULL pin ids into 0, so the NOT NULL change at 5.41 finds no NULL
            // rows.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 5.20,
                Script =
                   "UPDATE TblDoc_UserfieldValue SET [UserfieldPinValueId] = 0 WHERE [UserfieldPinValueId] IS NULL",
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            // Version 5.21 does the same backfill for polygon ids before they become NOT NULL.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 5.21,
                Script =
                   "UPDATE TblDoc_UserfieldValue SET [UserfieldPolygonValueId] = 0 WHERE [UserfieldPolygonValueId] IS NULL",
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });
            // The DocumentId index goes into IndexItems with the same Version, 2.147483647E+09, as
            // the option value index, and its Name is the index name rather than TableName.
            IndexItems.Add(new TableScriptItem
            {
                Version = 2.147483647E+09,
                Type = ScriptItemType.Index,
                Script = "CREATE INDEX TblDoc_UserfieldValueIndex1 ON TblDoc_UserfieldValue([DocumentId])",
                Name = "TblDoc_UserfieldValueIndex1"
            });
        }
    }
}
