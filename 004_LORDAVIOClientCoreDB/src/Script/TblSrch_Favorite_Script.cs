/*
 * Creates TblSrch_Favorite at version 1 and adds three columns through AddColumnIfNotExists at
 * three separate 2312.x versions.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Script
{
    /// <summary>
    /// Script the table [TblSrch_Favorite]
    /// </summary>
    public class TblSrch_Favorite_Script : TableScript<TblSrch_Favorite>
    {
        public TblSrch_Favorite_Script()
        {
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1,
                Script = "CREATE TABLE TblSrch_Favorite ( [Id] INTEGER,[PrjUserId] INTEGER,[Title] TEXT,[PrjDocSettingId] INTEGER,[Type] INTEGER,[SyncTimestamp] NUMERIC,[Sequence] REAL,[LastSyncCount] INTEGER,[LastSyncDate] TEXT,[IsDummy] INTEGER, PRIMARY KEY(Id));",
                Name = "TblSrch_Favorite"
            });
        }

        private void Upgrade()
        {
            ICXColumnTypeFactory db = CXDatabaseApplication.Current.ColumnTypeFactory;

            // As doubles, 2312.1 < 2312.11 < 2312.3, which matches the order the items are added.
            // MId is Int64 and gets true and null, while ViewStatues and IsDownloadAttachments get
            // false and "0" like the other flag columns.
            MigrationItems.Add(new TableScriptItem { Version = 2312.1, Script = AddColumnIfNotExists(TableName, "MId", db.Int64(), true, null), Name = TableName }); 
            MigrationItems.Add(new TableScriptItem { Version = 2312.11, Script = AddColumnIfNotExists(TableName, "ViewStatues", db.Int32(), false, "0"), Name = TableName }); 
            MigrationItems.Add(new TableScriptItem { Version = 2312.3, Script = AddColumnIfNotExists(TableName, "IsDownloadAttachments", db.Boolean(), false, "0"), Name = TableName }); 
        }
    }
}
