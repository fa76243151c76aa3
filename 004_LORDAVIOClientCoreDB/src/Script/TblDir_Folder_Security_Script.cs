/*
 * Registers the scripts for TblDir_Folder_Security with the TableScript base. The constructor runs
 * Schema first, which adds the version-1 CREATE TABLE. It then runs Upgrade, which appends
 * single-column ALTER TABLE steps at rising versions. Three of these steps take their SQL type
 * names from the column-type factory.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDir_Folder_Security_Script : TableScript<TblDir_Folder_Security>
    {
        public TblDir_Folder_Security_Script() : base()
        {
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            base.SchemaItems.Add(new TableScriptItem()
            {
                Version = 1,
                Script = "CREATE TABLE TblDir_Folder_Security ( "
                + "[Id] INTEGER,"
                + "[FolderId] INTEGER,"
                + "[PrjUserId] INTEGER,"
                + "[IsViewable] BIT,"
                + "[SubDocCount] INTEGER, PRIMARY KEY(Id));",
                Type = ScriptItemType.SCHEMA,
                Name = "TblDir_Folder_Security",
            });
        

        }

        private void Upgrade()
        {
            // Reading ColumnTypeFactory requires CXDatabaseApplication.Current to be non-null when
            // the constructor runs.
            var typeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.18,
                Script = "ALTER TABLE TblDir_Folder_Security ADD [SubDocCount] INTEGER",
                Type = ScriptItemType.SCHEMA,
                Name = "TblDir_Folder_Security"
            });

            // The two 4.42 items share a version but are separate entries, each adding one INTEGER
            // count column.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.42,
                Script = "ALTER TABLE TblDir_Folder_Security ADD [RegisterDocCount] INTEGER",
                Type = ScriptItemType.SCHEMA,
                Name = "TblDir_Folder_Security"
            });
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.42,
                Script = "ALTER TABLE TblDir_Folder_Security ADD [SubFolderCount] INTEGER",
                Type = ScriptItemType.SCHEMA,
                Name = "TblDir_Folder_Security"
            });
            // IsGetCount is added without a DEFAULT clause. In standard SQL, rows that already
            // exist get NULL for it.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.47,
                Script = "ALTER TABLE TblDir_Folder_Security ADD "
                + "[IsGetCount] " + typeFactory.Boolean().DbDataType ,
                Type = ScriptItemType.SCHEMA,
                Name = "TblDir_Folder_Security"
            });
            // 4.50 is the same number as 4.5. LastSyncTimestamp uses the factory's Int64 type.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.50,
                Script = "ALTER TABLE TblDir_Folder_Security ADD "
                + "[LastSyncTimestamp] " + typeFactory.Int64().DbDataType ,
                Type = ScriptItemType.SCHEMA,
                Name = "TblDir_Folder_Security"
            });
            // Unlike the earlier items, which use a literal table name, this one takes its name
            // from TableName. The new flag defaults to 1.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.78,
                Script = "ALTER TABLE TblDir_Folder_Security ADD "
                + "[IsCanUpload] " + typeFactory.Boolean().DbDataType + " DEFAULT 1 ",
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });
        }
    }
}
