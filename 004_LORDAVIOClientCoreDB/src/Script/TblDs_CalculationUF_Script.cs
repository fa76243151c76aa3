/*
 * Defines the TblDs_CalculationUF table and its added columns. The constructor runs Schema, which
 * queues one Create item at 4.99, and then Upgrade, which queues ten migration items. Four columns
 * (DisplayAs, LocationType, IsSeparatorUsed and DecimalPlaces) appear twice: first as raw ALTER
 * TABLE statements at 5.14, then again through AddColumnIfNotExists at 2304.2. Two more Int32
 * columns follow at 2404.5 and 2404.6.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblDs_CalculationUF_Script : TableScript<TblDs_CalculationUF>
    {
        public TblDs_CalculationUF_Script()
        {
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            // Every column type here comes from the factory, so the text of the statement depends
            // on the configured database application.
            ICXColumnTypeFactory dataTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;

            // The bracketed [TableName] is a data column inside the new table, while the
            // interpolated {TableName} at the start is the inherited table name; the two must not
            // be confused when editing.
            string script = $"CREATE TABLE {TableName} ( [Id] {dataTypeFactory.Int32().DbDataType}," +
                            $"[UserFieldBaseId] {dataTypeFactory.Int32().DbDataType}," +
                            $"[TableName] {dataTypeFactory.String().DbDataType}," +
                            $"[DisplayType] {dataTypeFactory.Int32().DbDataType}," +
                            $"[CalculationFieldId] {dataTypeFactory.Int32().DbDataType}, [OperatorType] {dataTypeFactory.Int32().DbDataType} ," +
                            $"[CriteriaValues] {dataTypeFactory.String().DbDataType}," +
                            $" PRIMARY KEY(Id));";
            SchemaItems.Add(new TableScriptItem
            {
                Version = 4.99,
                Script = script,
                Type = ScriptItemType.Create,
                Name = TableName
            });
        }

        private void Upgrade()
        {
            ICXColumnTypeFactory dataTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            // These four raw statements carry no existence check in their SQL text; each one adds
            // its Int32 column exactly as written.
            MigrationItems.Add(new TableScriptItem()
            {
                //2018-05-15
                Version = 5.14,
                Script = $"ALTER TABLE {TableName} ADD [DisplayAs] {dataTypeFactory.Int32().DbDataType}",
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            MigrationItems.Add(new TableScriptItem()
            {
                //2018-05-15
                Version = 5.14,
                Script = $"ALTER TABLE {TableName} ADD [LocationType] {dataTypeFactory.Int32().DbDataType}",
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            MigrationItems.Add(new TableScriptItem()
            {
                //2018-05-15
                Version = 5.14,
                Script = $"ALTER TABLE {TableName} ADD [IsSeparatorUsed] {dataTypeFactory.Int32().DbDataType}",
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            MigrationItems.Add(new TableScriptItem()
            {
                //2018-05-15
                Version = 5.14,
                Script = $"ALTER TABLE {TableName} ADD [DecimalPlaces] {dataTypeFactory.Int32().DbDataType}",
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            // The same four columns reappear at 2304.2, this time through AddColumnIfNotExists
            // with Int32 and true; as a double, 2304.2 is far above 5.14, so this group comes
            // after the raw group both in list order and by version.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 2304.2,
                Script = AddColumnIfNotExists(TableName, "DisplayAs", dataTypeFactory.Int32(), true),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            MigrationItems.Add(new TableScriptItem()
            {
                Version = 2304.2,
                Script = AddColumnIfNotExists(TableName, "LocationType", dataTypeFactory.Int32(), true),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            MigrationItems.Add(new TableScriptItem()
            {
                Version = 2304.2,
                Script = AddColumnIfNotExists(TableName, "IsSeparatorUsed", dataTypeFactory.Int32(), true),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            MigrationItems.Add(new TableScriptItem()
            {
                Version = 2304.2,
                Script = AddColumnIfNotExists(TableName, "DecimalPlaces", dataTypeFactory.Int32(), true),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            // ConditionalFormattingType and DateFactorUserfieldId use separate versions, 2404.5
            // and 2404.6, both above 2304.2 and both added with the same Int32 and true arguments.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 2404.5,
                Script = AddColumnIfNotExists(TableName, "ConditionalFormattingType", dataTypeFactory.Int32(), true),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            MigrationItems.Add(new TableScriptItem
            {
                Version = 2404.6,
                Script = AddColumnIfNotExists(TableName, "DateFactorUserfieldId", dataTypeFactory.Int32(), true),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });
        }
    }
}
