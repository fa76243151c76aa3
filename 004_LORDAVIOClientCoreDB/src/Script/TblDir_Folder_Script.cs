/*
 * Builds every script the TableScript base holds for TblDir_Folder. The constructor calls Schema
 * and then Migration. Schema adds the version-1 CREATE TABLE to SchemaItems. Migration appends
 * ALTER and UPDATE steps to MigrationItems, each tagged with a numeric version, plus two guarded
 * UPDATE statements to IndexItems. Each list keeps the items in the order they are added, so a new
 * step goes in the list that matches its Type.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDir_Folder_Script : TableScript<TblDir_Folder>
    {
        public TblDir_Folder_Script()
            : base()
        {
            Schema();
            Migration();
            
        }

      

        private void Schema()
        {
            // Id is the primary key. The closing clause is a separate string fragment that starts
            // with a space and a comma, so a column added before it must not end with its own
            // comma.
            base.SchemaItems.Add(new TableScriptItem()
            {
                Version = 1,
                Script = "CREATE TABLE TblDir_Folder ( "
                + "[Id] INTEGER,"
                + "[FolderType] INTEGER,"
                + "[Timestamp] NUMERIC,"
                + "[Name] TEXT,"
                + "[Description] TEXT,"
                + "[FullPath] TEXT,"
                + "[Level] INTEGER,"
                + "[Status] INTEGER,"
                + "[CreatedByUserId] INTEGER,"
                + "[IsRegisterFolder] INTEGER,"
                + "[ParentId] INTEGER,"
                + "[ProjectId] INTEGER,"
                + "[SubDocCount] INTEGER,"
                + "[OrderFrom] INTEGER,"
                + "[DisplayType] INTEGER "
                + " , PRIMARY KEY(Id));",
                Type = ScriptItemType.SCHEMA,
                Name = "TblDir_Folder",
            });
        

        }

        private void Migration()
        {
            // Dereferences CXDatabaseApplication.Current, so that instance must be set before this
            // script is constructed. Only the 4.78 item uses the factory.
            var typeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;

            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.17,
                Script = "ALTER TABLE TblDir_Folder ADD [SubDocCount] INTEGER",
                Type = ScriptItemType.SCHEMA,
                Name = "TblDir_Folder"
            });

            // One item carries two ALTER statements in a single string separated by semicolons.
            // Order gets DEFAULT 0 and DisplayType gets DEFAULT 2, both nullable.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.31,
                Script = @"ALTER TABLE TblDir_Folder ADD [Order] INTEGER NULL DEFAULT 0; "
                    + "ALTER TABLE TblDir_Folder ADD [DisplayType] INTEGER NULL DEFAULT 2 ;",
                Type = ScriptItemType.SCHEMA,
                Name = "TblDir_Folder"
            });
            // This version-4.32 item and the next share a version. Each sets NULLs to the same
            // default that the 4.31 step declares, 0 for Order here and 2 for DisplayType next.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.32,
                Script = @"UPDATE TblDir_Folder SET [Order] = 0 WHERE [Order] IS NULL ;",
                Type = ScriptItemType.SCHEMA,
                Name = "TblDir_Folder"
            });
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.32,
                Script = @"UPDATE TblDir_Folder SET DisplayType = 2 WHERE DisplayType IS NULL ;",
                Type = ScriptItemType.SCHEMA,
                Name = "TblDir_Folder"
            });

            // This goes to IndexItems with Version Int32.MaxValue, above every decimal version
            // used here. In T-SQL, COL_LENGTH returns NULL for a column that does not exist, so
            // the UPDATE runs only when ExternalUserTimestamp is present. It then turns NULLs into
            // 0.
            base.IndexItems.Add(new TableScriptItem()
            {
                Version = Int32.MaxValue,
                Script = @" IF COL_LENGTH('TblDir_Folder', 'ExternalUserTimestamp') IS NOT NULL "
                    + " UPDATE TblDir_Folder SET [ExternalUserTimestamp] = 0 WHERE [ExternalUserTimestamp] IS NULL;",
                Type = ScriptItemType.INDEX,
                Name = "TblDir_Folder_INDEX",
            });

            // Same guarded pattern for SavedSearchTimestamp. It shares the item name
            // TblDir_Folder_INDEX with the item above.
            base.IndexItems.Add(new TableScriptItem()
            {
                Version = Int32.MaxValue,
                Script = @" IF COL_LENGTH('TblDir_Folder', 'SavedSearchTimestamp') IS NOT NULL "
                    + " UPDATE TblDir_Folder SET [SavedSearchTimestamp] = 0 WHERE [SavedSearchTimestamp] IS NULL;",
                Type = ScriptItemType.INDEX,
                Name = "TblDir_Folder_INDEX",
            });


            // Version 4.4 is numerically 4.40, so it lies above 4.39 and below 4.78 even though it
            // is added after the index items.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.4,
                Script = this.GetRenameTableScript(_tableDefinition),
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });

            // The Boolean column type comes from the factory, so its SQL name follows the active
            // database. DEFAULT 1 fills the column for rows that lack a value.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.78,
                Script = "ALTER TABLE TblDir_Folder ADD "
                + "[IsCanUpload] " + typeFactory.Boolean().DbDataType + " DEFAULT 1 ",
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });
        }
    }
}
