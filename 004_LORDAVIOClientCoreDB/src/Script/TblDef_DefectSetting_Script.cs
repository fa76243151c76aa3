/*
 * Registers one upgrade step for TblDef_DefectSetting: at version 4.75 it adds an
 * IsAllowPinAnyPlan INTEGER column with a literal ALTER TABLE statement.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblDef_DefectSetting_Script : TableScript<TblDef_DefectSetting>
    {
        public TblDef_DefectSetting_Script()
        {
            Migration();
        }

        private void Migration()
        {
            // The SQL text names the table literally, while Name is set from TableName, so the
            // statement itself does not follow TableName.
            MigrationItems.Add(new TableScriptItem
            {
                // 2016-10-07 add
                Version = 4.75,
                Script = "ALTER TABLE TblDef_DefectSetting ADD [IsAllowPinAnyPlan] INTEGER",
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });
        }
    }
}
