/*
 * Lists the columns added to TblDs_StatusAction after its creation; the constructor runs only
 * Upgrade, so this class queues no Create item. Upgrade adds UFCriterion at 4.62, then seven more
 * columns at 4.96 with raw ALTER TABLE statements, and finally FormWorkflowId at 5.41 through
 * AddColumnIfNotExists.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblDs_StatusAction_Script : TableScript<TblDs_StatusAction>
    {
        public TblDs_StatusAction_Script()
        {
            Upgrade();
        }

        private void Upgrade()
        {

            ICXColumnTypeFactory dataTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;

            // Each raw statement appends the factory's DbDataType to a literal ALTER TABLE ...
            // ADD, so the column type text follows the configured factory while the table name
            // stays fixed in the string.
            MigrationItems.Add(new TableScriptItem
            {
                // 2015-08-10 add
                Version = 4.62,
                Script =
                    "ALTER TABLE TblDs_StatusAction ADD [UFCriterion] " + dataTypeFactory.String().DbDataType,
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            // The 4.96 group holds seven items: two Boolean columns (HasInfoCri, HasDueDateCri),
            // two String columns (InfoValue, DueDateValue) and three Int32 columns.
            MigrationItems.Add(new TableScriptItem
            {
                // 2015-09-18 add
                Version = 4.96,
                Script = "ALTER TABLE TblDs_StatusAction ADD [HasInfoCri] " + dataTypeFactory.Boolean().DbDataType,
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            MigrationItems.Add(new TableScriptItem
            {
                // 2015-09-18 add
                Version = 4.96,
                Script =
                    "ALTER TABLE TblDs_StatusAction ADD [InfoValue] " + dataTypeFactory.String().DbDataType,
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            MigrationItems.Add(new TableScriptItem
            {
                // 2015-09-18 add
                Version = 4.96,
                Script =
                    "ALTER TABLE TblDs_StatusAction ADD [InfoOperatorType] " +
                    dataTypeFactory.Int32().DbDataType,
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            MigrationItems.Add(new TableScriptItem
            {
                // 2015-09-18 add
                Version = 4.96,
                Script =
                    "ALTER TABLE TblDs_StatusAction ADD [InfoCrterionType] " + dataTypeFactory.Int32().DbDataType,
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });
            
            MigrationItems.Add(new TableScriptItem
            {
                // 2015-09-18 add
                Version = 4.96,
                Script =
                    "ALTER TABLE TblDs_StatusAction ADD [HasDueDateCri] " + dataTypeFactory.Boolean().DbDataType,
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });
            
            MigrationItems.Add(new TableScriptItem
            {
                // 2015-09-18 add
                Version = 4.96,
                Script =
                    "ALTER TABLE TblDs_StatusAction ADD [DueDateValue] " + dataTypeFactory.String().DbDataType,
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            MigrationItems.Add(new TableScriptItem
            {
                // 2015-09-18 add
                Version = 4.96,
                Script =
                    "ALTER TABLE TblDs_StatusAction ADD [DueDateCrterionType] " + dataTypeFactory.Int32().DbDataType,
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            // Unlike the helper calls in these files that pass true, this one passes false and "0"
            // as its last two arguments, the same pair the security table uses for its two Boolean
            // columns.
            MigrationItems.Add(new TableScriptItem
            {
                // 2016-05-03
                Version = 5.41,
                Script = AddColumnIfNotExists(TableName, "FormWorkflowId", dataTypeFactory.Int32(),
                    false, "0"),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });
        }
    }
}
