/*
 * Registers the upgrade steps for the TblDs_PrjDocSetting_Security table as version-tagged SQL
 * items on the inherited MigrationItems list, and the constructor fills that list once. The 2.3
 * group rebuilds the table through a temporary copy. Later groups add permission flag columns,
 * taking the column type names from the application's column type factory. Items are appended in a
 * fixed order, and several steps only work if the ones before them have already run.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;


namespace LORDAVIO.Client.Core.DB.Script
{
    /// <summary>
    /// Script the table [TblDs_PrjDocSetting_Security]
    /// </summary>
    public class TblDs_PrjDocSetting_Security_Script : TableScript<TblDs_PrjDocSetting_Security>
    {
        /// <summary>
        /// Building the list happens eagerly, so constructing the script is enough to fill
        /// MigrationItems. This class adds no SchemaItems itself, so it supplies upgrades only and
        /// no version 1 CREATE.
        /// </summary>
        public TblDs_PrjDocSetting_Security_Script()
        {
            Upgrade();
        }

        private void Upgrade()
        {
            // Reads the factory from the current application at construction time, so
            // CXDatabaseApplication.Current must already be set when this script is created. The
            // factory supplies the type names spliced into the ALTER statements below.
            ICXColumnTypeFactory db = CXDatabaseApplication.Current.ColumnTypeFactory;

            // First of four 2.3 steps that rebuild the table. Renaming the old table aside lets
            // the new definition take its name.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 2.3,
                Script = "ALTER TABLE TblDs_PrjDocSetting_Security RENAME TO TblDs_PrjDocSetting_Security_Temp;",
                Name = "TblDs_PrjDocSetting_Security"
            });
            // Recreates the table with DocumentTimestamp gone and LatestTimestamp and
            // EarlierTimestamp in its place. Id stays the primary key.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 2.3,
                Script = "CREATE TABLE TblDs_PrjDocSetting_Security ( [Id] INTEGER,[PrjDocSettingId] INTEGER,[PrjUserId] INTEGER,[IsViewable] INTEGER,[IsaAuthor] INTEGER,[PreAttentionList] TEXT,[PreCCList] TEXT,[ForcedAttentionList] TEXT,[ForcedCCList] TEXT,[LatestTimestamp] NUMERIC, [EarlierTimestamp] NUMERIC,PRIMARY KEY(Id));",
                Name = "TblDs_PrjDocSetting_Security"
            });

            // Copies every row across, moving DocumentTimestamp into LatestTimestamp.
            // EarlierTimestamp is not listed, so copied rows get NULL there. This must run after
            // the CREATE and before the DROP; otherwise there is either no target or no source.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 2.3,
                Script = "INSERT INTO TblDs_PrjDocSetting_Security ([Id], [PrjDocSettingId], [PrjUserId], [IsViewable], [IsaAuthor], [PreAttentionList], [PreCCList], [ForcedAttentionList], [ForcedCCList], [LatestTimestamp]) SELECT [Id], [PrjDocSettingId], [PrjUserId], [IsViewable], [IsaAuthor], [PreAttentionList], [PreCCList], [ForcedAttentionList], [ForcedCCList], [DocumentTimestamp] FROM TblDs_PrjDocSetting_Security_Temp",
                Name = "TblDs_PrjDocSetting_Security"
            });

            // Removes the renamed copy once its rows are in the new table. Run before the INSERT,
            // it would take the data with it.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 2.3,
                Script = "DROP TABLE TblDs_PrjDocSetting_Security_Temp",
                Name = "TblDs_PrjDocSetting_Security"
            });

            //ADDENDUM
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.51,
                Script = $"ALTER TABLE TblDs_PrjDocSetting_Security ADD [CanEditTitle] {db.Boolean().DbDataType} NULL DEFAULT 1",
                Name = TableName
            });
            // Like CanEditTitle, this uses a plain ADD with DEFAULT 1, so existing rows start at
            // 1. The later flags start at "0" instead.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.51,
                Script = $"ALTER TABLE TblDs_PrjDocSetting_Security ADD [CanEditDueDate] {db.Boolean().DbDataType} NULL DEFAULT 1",
                Name = TableName
            });

            //v5.32
            MigrationItems.Add(new TableScriptItem { Version = 5.32, Script = AddColumnIfNotExists("TblDs_PrjDocSetting_Security", "CanCloseReopen", db.Boolean(), false, "0"), Name = TableName });
            // From 5.32 on, columns go through the inherited AddColumnIfNotExists helper. It takes
            // the table, the column name, the factory type and two more arguments, which are false
            // and "0" for every Boolean flag in this class.
            MigrationItems.Add(new TableScriptItem { Version = 5.32, Script = AddColumnIfNotExists("TblDs_PrjDocSetting_Security", "CanRespondByPass", db.Boolean(), false, "0"), Name = TableName });
            
            // Backfills 0 wherever the column holds NULL, so readers see an explicit value. Both
            // UPDATEs name the new columns, so they must come after the add items above.
            MigrationItems.Add(new TableScriptItem { Version = 5.32, Script = "UPDATE TblDs_PrjDocSetting_Security SET CanCloseReopen = 0 WHERE CanCloseReopen IS NULL", Name = TableName });
            MigrationItems.Add(new TableScriptItem { Version = 5.32, Script = "UPDATE TblDs_PrjDocSetting_Security SET CanRespondByPass = 0 WHERE CanRespondByPass IS NULL", Name = TableName });

            //v5.41
            MigrationItems.Add(new TableScriptItem { Version = 5.41, Script = AddColumnIfNotExists("TblDs_PrjDocSetting_Security", "CanEditTitleAuthor", db.Boolean(), false, "0"), Name = TableName });
            // The 5.41 items split edit-title, edit-due-date and close/reopen rights into separate
            // Author and NotAuthor flags, six columns in all, each given "0".
            MigrationItems.Add(new TableScriptItem { Version = 5.41, Script = AddColumnIfNotExists("TblDs_PrjDocSetting_Security", "CanEditTitleNotAuthor", db.Boolean(), false, "0"), Name = TableName });
            MigrationItems.Add(new TableScriptItem { Version = 5.41, Script = AddColumnIfNotExists("TblDs_PrjDocSetting_Security", "CanEditDueDateAuthor", db.Boolean(), false, "0"), Name = TableName });
            MigrationItems.Add(new TableScriptItem { Version = 5.41, Script = AddColumnIfNotExists("TblDs_PrjDocSetting_Security", "CanEditDueDateNotAuthor", db.Boolean(), false, "0"), Name = TableName });
            MigrationItems.Add(new TableScriptItem { Version = 5.41, Script = AddColumnIfNotExists("TblDs_PrjDocSetting_Security", "CanCloseReopenAuthor", db.Boolean(), false, "0"), Name = TableName });
            MigrationItems.Add(new TableScriptItem { Version = 5.41, Script = AddColumnIfNotExists("TblDs_PrjDocSetting_Security", "CanCloseReopenNotAuthor", db.Boolean(), false, "0"), Name = TableName });

            //v5.45
            MigrationItems.Add(new TableScriptItem() { Version = 5.45, Script = AddColumnIfNotExists("TblDs_PrjDocSetting_Security", "IsAttCanChangeClosedStatus", db.Boolean(), false, "0"), Name = TableName });
            MigrationItems.Add(new TableScriptItem() { Version = 5.45, Script = AddColumnIfNotExists("TblDs_PrjDocSetting_Security", "IsAuthorCanChangeClosedStatus", db.Boolean(), false, "0"), Name = TableName });
            // Closed-status and non-closed-status changes get one flag per role (Att, Author, Cc)
            // plus an IsUser pair, eight 5.45 columns through the same helper.
            MigrationItems.Add(new TableScriptItem() { Version = 5.45, Script = AddColumnIfNotExists("TblDs_PrjDocSetting_Security", "IsCcCanChangeClosedStatus", db.Boolean(), false, "0"), Name = TableName });
            MigrationItems.Add(new TableScriptItem() { Version = 5.45, Script = AddColumnIfNotExists("TblDs_PrjDocSetting_Security", "IsAttCanChangeNonClosedStatus", db.Boolean(), false, "0"), Name = TableName });
            MigrationItems.Add(new TableScriptItem() { Version = 5.45, Script = AddColumnIfNotExists("TblDs_PrjDocSetting_Security", "IsAuthorCanChangeNonClosedStatus", db.Boolean(), false, "0"), Name = TableName });
            MigrationItems.Add(new TableScriptItem() { Version = 5.45, Script = AddColumnIfNotExists("TblDs_PrjDocSetting_Security", "IsCcCanChangeNonClosedStatus", db.Boolean(), false, "0"), Name = TableName });
            MigrationItems.Add(new TableScriptItem() { Version = 5.45, Script = AddColumnIfNotExists("TblDs_PrjDocSetting_Security", "IsUserChangeClosedStatus", db.Boolean(), false, "0"), Name = TableName });
            MigrationItems.Add(new TableScriptItem() { Version = 5.45, Script = AddColumnIfNotExists("TblDs_PrjDocSetting_Security", "IsUserChangeNonClosedStatus", db.Boolean(), false, "0"), Name = TableName });
            // Version 2308.6 is a double, numerically far above 5.45. If items are ordered by
            // version, these two come after every other step in this class.
            MigrationItems.Add(new TableScriptItem() { Version = 2308.6, Script = AddColumnIfNotExists("TblDs_PrjDocSetting_Security", "IsAuthorCompanyAdminChangeClosedStatus", db.Boolean(), false, "0"), Name = TableName });
            MigrationItems.Add(new TableScriptItem() { Version = 2308.6, Script = AddColumnIfNotExists("TblDs_PrjDocSetting_Security", "IsAuthorCompanyAdminChangeNonClosedStatus", db.Boolean(), false, "0"), Name = TableName });
        }
    }
}
