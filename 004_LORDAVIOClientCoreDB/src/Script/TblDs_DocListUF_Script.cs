/*
 * Adds two columns to TblDs_DocListUF and registers no Create item. Migration, which the
 * constructor calls, queues DocListMode as Int32 at 2308.2 and RestrictPrjDocSettingIdStr as a
 * factory String at 2312.4, both through AddColumnIfNotExists with true.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblDs_DocListUF_Script : TableScript<TblDs_DocListUF>
    {
        public TblDs_DocListUF_Script()
        {
            Migration();
        }

        /// <summary>
        /// Migration is public, so code outside the constructor can call it, and each call adds
        /// both items again.
        /// </summary>
        public void Migration()
        {
            ICXColumnTypeFactory dataTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;

            MigrationItems.Add(new TableScriptItem
            {
                // 2023.08.2
                Version = 2308.2,
                Script = AddColumnIfNotExists(
                    TableName, "DocListMode",
                    dataTypeFactory.Int32(), true),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });

            MigrationItems.Add(new TableScriptItem
            {
                Version = 2312.4,
                Script = AddColumnIfNotExists(
                    TableName, "RestrictPrjDocSettingIdStr",
                    dataTypeFactory.String(), true),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });
        }
    }
}
