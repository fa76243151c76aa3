/*
 * Declares TblUsr_Timestamp, a single table of numeric timestamps, one per synchronised data kind,
 * as a version 1.00 CREATE script plus a long series of migrations. The migrations add NUMERIC or
 * BIGINT DEFAULT 0 columns, and later ones reset chosen columns to 0. Three IndexItems at
 * int.MaxValue replace NULLs with 0 in added BIGINT columns. The items are appended in source
 * order, which is not version order: 4.41 follows 4.43, and 5.44 follows 2408.22.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblUsr_Timestamp_Script : TableScript<TblUsr_Timestamp>
    {
        public TblUsr_Timestamp_Script() : base()
        {
            
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
            Version = 1.00,
            Script = @"CREATE TABLE TblUsr_Timestamp ( [Id] INTEGER,[UsrPrjUser] INTEGER,[PrjRole] NUMERIC,[PrjRoleNotAccessible] NUMERIC,[PrjCompany] NUMERIC,[PrjCompanyNotAccessible] NUMERIC,[PrjUser] NUMERIC,[PrjUserNotAccessible] NUMERIC,[CorFolder] NUMERIC,[Notification] NUMERIC,[NotificationDoc] NUMERIC,[DocDetail] NUMERIC,[UploadDoc] NUMERIC,[CorFolderNotAccessible] NUMERIC,[PrjDocSetting] NUMERIC,[PrjDocSettingNotAccessible] NUMERIC,[ProjectId] NUMERIC,[DocComment] NUMERIC,[Revision] NUMERIC, PRIMARY KEY(Id));",
            Type = ScriptItemType.TableScript,
            Name = "TblUsr_Timestamp"
            });
        }

        private void Upgrade()
        {
            
            // LatestNotification and EarliestNotification are both added at 2.20 as NUMERIC with
            // no default, unlike the later BIGINT DEFAULT 0 columns.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 2.20,
                Script = @"ALTER TABLE TblUsr_Timestamp ADD [LatestNotification] NUMERIC",
                Type = ScriptItemType.TableScript,
                Name = "TblUsr_Timestamp"
            });
            
            MigrationItems.Add(new TableScriptItem
            {
                Version = 2.20,
                Script = @"ALTER TABLE TblUsr_Timestamp ADD [EarliestNotification] NUMERIC",
                Type = ScriptItemType.TableScript,
                Name = "TblUsr_Timestamp"
            });
            
            // Registered with a trailing comma after Name and a literal table name, like the other
            // items in this method.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 4.34,
                Script = @"ALTER TABLE TblUsr_Timestamp ADD [ColExternalUser] BIGINT DEFAULT 0",
                Type = ScriptItemType.TableScript,
                Name = "TblUsr_Timestamp",
            }); 

            MigrationItems.Add(new TableScriptItem
            {
                Version = 4.36,
                Script = @"ALTER TABLE TblUsr_Timestamp ADD [SavedSearchFolder] BIGINT DEFAULT 0",
                Type = ScriptItemType.TableScript,
                Name = "TblUsr_Timestamp",
            });

            // COL_LENGTH returns NULL when the column does not exist, so this update runs only
            // once ColExternalUser is present. It sets NULL values to 0, which covers rows the
            // DEFAULT 0 did not fill.
            IndexItems.Add(new TableScriptItem
            {
                Version = int.MaxValue,
                Script = " IF COL_LENGTH('TblUsr_Timestamp', 'ColExternalUser') IS NOT NULL "
                    + " UPDATE TblUsr_Timestamp SET [ColExternalUser] = 0 WHERE [ColExternalUser] IS NULL;",
                Type = ScriptItemType.IndexScript,
                Name = "TblUsr_Timestamp_INDEX",
            });

            // Same guard and NULL-to-0 update as the ColExternalUser item, but for
            // SavedSearchFolder. All three such items share the Name TblUsr_Timestamp_INDEX.
            IndexItems.Add(new TableScriptItem
            {
                Version = int.MaxValue,
                Script = " IF COL_LENGTH('TblUsr_Timestamp', 'SavedSearchFolder') IS NOT NULL "
                    + " UPDATE TblUsr_Timestamp SET [SavedSearchFolder] = 0 WHERE [SavedSearchFolder] IS NULL;",
                Type = ScriptItemType.IndexScript,
                Name = "TblUsr_Timestamp_INDEX",
            });

            // RevisionStatus, RevisionType, RevisionDiscipline and Distribution are added as four
            // separate items that share version 4.43, each as BIGINT DEFAULT 0.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 4.43,
                Script = @"ALTER TABLE TblUsr_Timestamp ADD [RevisionStatus] BIGINT DEFAULT 0",
                Type = ScriptItemType.TableScript,
                Name = "TblUsr_Timestamp",
            });

            MigrationItems.Add(new TableScriptItem
            {
                Version = 4.43,
                Script = @"ALTER TABLE TblUsr_Timestamp ADD [RevisionType] BIGINT DEFAULT 0",
                Type = ScriptItemType.TableScript,
                Name = "TblUsr_Timestamp",
            });

            MigrationItems.Add(new TableScriptItem
            {
                Version = 4.43,
                Script = @"ALTER TABLE TblUsr_Timestamp ADD [RevisionDiscipline] BIGINT DEFAULT 0",
                Type = ScriptItemType.TableScript,
                Name = "TblUsr_Timestamp",
            });

            MigrationItems.Add(new TableScriptItem
            {
                Version = 4.43,
                Script = @"ALTER TABLE TblUsr_Timestamp ADD [Distribution] BIGINT DEFAULT 0",
                Type = ScriptItemType.TableScript,
                Name = "TblUsr_Timestamp",
            });

            // BudgetHistory is registered at 4.41, numerically lower than the 4.43 items above it;
            // its NULL cleanup item follows.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 4.41,
                Script = @"ALTER TABLE TblUsr_Timestamp ADD [BudgetHistory] BIGINT DEFAULT 0",
                Type = ScriptItemType.TableScript,
                Name = "TblUsr_Timestamp",
            });

            // Unlike the two earlier cleanup items, this one is registered right after its
            // column's migration, with the same COL_LENGTH guard.
            IndexItems.Add(new TableScriptItem
            {
                Version = int.MaxValue,
                Script = " IF COL_LENGTH('TblUsr_Timestamp', 'BudgetHistory') IS NOT NULL "
                    + " UPDATE TblUsr_Timestamp SET [BudgetHistory] = 0 WHERE [BudgetHistory] IS NULL;",
                Type = ScriptItemType.IndexScript,
                Name = "TblUsr_Timestamp_INDEX",
            });

            // With no WHERE clause, this sets PrjDocSetting to 0 on every row of TblUsr_Timestamp.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 2408.3,
                Script = "Update TblUsr_Timestamp set PrjDocSetting =0",
                Type = ScriptItemType.TableScript,
                Name = "TblUsr_Timestamp",
            });

            // This item changes a different table, setting Timestamp to 0 on every row of
            // TblDoc_Document, and is named after that table. As numbers, 2408.22 < 2408.3, so its
            // version is below that of the preceding item.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 2408.22,
                Script = "Update TblDoc_Document set Timestamp =0",
                Type = ScriptItemType.TableScript,
                Name = "TblDoc_Document",
            });

            // Sets PrjUser to 0 on every row. Version 5.44 is numerically below both 2408 items
            // registered before it.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 5.44,
                Script = 	@"Update TblUsr_Timestamp set PrjUser =0",
                Type = ScriptItemType.TableScript,
                Name = "TblUsr_Timestamp",
            });

        }
    }
}
