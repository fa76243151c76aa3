/*
 * Creates TblSrch_FavoriteCriterion at version 1 and adds two text columns at 2312.5. The
 * constructor fills SchemaItems before MigrationItems.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Script
{
    /// <summary>
    /// Script the table [TblSrch_FavoriteCriterion]
    /// </summary>
    public class TblSrch_FavoriteCriterion_Script : TableScript<TblSrch_FavoriteCriterion>
    {
        public TblSrch_FavoriteCriterion_Script()
        {
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            // Stores one Name/Value/FilterType row per criterion. FavouriteId and
            // PrjDocSettingUfId are plain INTEGER columns with no declared foreign key.
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1,
                Script = "CREATE TABLE TblSrch_FavoriteCriterion ( [Id] INTEGER,[FavouriteId] INTEGER,[PrjDocSettingUfId] INTEGER,[Name] TEXT,[Value] TEXT,[FilterType] INTEGER, PRIMARY KEY(Id));",
                Name = "TblSrch_FavoriteCriterion"
            });
        }

        private void Upgrade()
        {
            ICXColumnTypeFactory db = CXDatabaseApplication.Current.ColumnTypeFactory;

            // Both 2312.5 items are plain ADDs with the factory's String type and no default, so
            // existing criteria get NULL Description and DisplayText.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 2312.5,
                Script = $"ALTER TABLE TblSrch_FavoriteCriterion ADD [Description] {db.String().DbDataType}",
                Name = TableName
            });
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 2312.5,
                Script = $"ALTER TABLE TblSrch_FavoriteCriterion ADD [DisplayText] {db.String().DbDataType}",
                Name = TableName
            });
        }
    }
}
