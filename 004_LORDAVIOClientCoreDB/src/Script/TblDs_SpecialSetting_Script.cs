/*
 * Pairs a version 1 CREATE of TblDs_SpecialSetting with one 5.52 migration that adds a Boolean
 * column. Both are registered by the constructor.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Script
{
    /// <summary>
    /// Script the table [TblDs_SpecialSetting]
    /// </summary>
    public class TblDs_SpecialSetting_Script : TableScript<TblDs_SpecialSetting>
    {
        public TblDs_SpecialSetting_Script()
        {
            Schema();
            Migration();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1,
                Script = "CREATE TABLE TblDs_SpecialSetting ( [Id] INTEGER,[IsEnableMarkup_TRN] INTEGER,[IsAllowDueDateItemInPast_MTG] INTEGER,[Currency_CA] TEXT,[IsAllowClaimsOnVOA_CA] INTEGER,[CustomeUserForm_CA] TEXT,[HoursPerWeek_TSH] REAL,[DirectoryLevels_TSH] INTEGER,[CompanyEmploysYou_TSH] TEXT,[WeekEndingDay_TSH] INTEGER,[ExportAttention_TSH] TEXT,[ExportCC_TSH] TEXT, PRIMARY KEY(Id));",
                Name = "TblDs_SpecialSetting"
            });
        }

        private void Migration()
        {
            // The factory is read when the script is constructed, so the current database
            // application must be set up by then.
            ICXColumnTypeFactory db = CXDatabaseApplication.Current.ColumnTypeFactory;

            // The CREATE spells out the table name, but this item passes the inherited TableName
            // to AddColumnIfNotExists. The helper gets false and "0", as for the other flag
            // columns.
            MigrationItems.Add(new TableScriptItem { Version = 5.52, Script = AddColumnIfNotExists(TableName, "IsWorkflowRequired", db.Boolean(), false, "0"), Name = TableName }); 

        }
    }
}
