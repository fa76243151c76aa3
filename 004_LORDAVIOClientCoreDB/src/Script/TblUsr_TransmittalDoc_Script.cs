/*
 * Creates TblUsr_TransmittalDoc at Version 1 and then registers one upgrade at 4.39; the
 * constructor runs Schema before Upgrade, so the Create item is queued first.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblUsr_TransmittalDoc_Script : TableScript<TblUsr_TransmittalDoc>
    {
        public TblUsr_TransmittalDoc_Script()
        {
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            // This Create item's Name is the literal table name rather than TableName, while the
            // upgrade item below uses TableName.
            SchemaItems.Add(new TableScriptItem
            {
                // 430.2
                Version = 1,
                Script = "CREATE TABLE TblUsr_TransmittalDoc (" +
                         " [Id] INTEGER," +
                         "[DocumentId] INTEGER" +
                         ", PRIMARY KEY(Id));",
                Type = ScriptItemType.Create,
                Name = "TblUsr_TransmittalDoc"
            });
        }

        private void Upgrade()
        {
            // The upgrade script is whatever GetRenameTableScript returns for the inherited
            // _tableDefinition; no SQL for this step is written in this file.
            MigrationItems.Add(new TableScriptItem
            {
                // 4.39
                Version = 4.39,
                Script = this.GetRenameTableScript(_tableDefinition),
                Type = ScriptItemType.Upgrade,
                Name = TableName
            });
        }
    }
}
