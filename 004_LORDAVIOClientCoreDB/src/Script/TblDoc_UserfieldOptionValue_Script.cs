/*
 * Adds one index on UserfieldValueId for TblDoc_UserfieldOptionValue when the constructor runs
 * Migration.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblDoc_UserfieldOptionValue_Script : TableScript<TblDoc_UserfieldOptionValue>
    {
        public TblDoc_UserfieldOptionValue_Script()
        {
            Migration();
        }

        private void Migration()
        {
            // The item goes into IndexItems rather than MigrationItems; its Version
            // 2.147483647E+09 is larger than every other Version in these scripts, and Name holds
            // the index name instead of TableName.
            IndexItems.Add(new TableScriptItem
            {
                Version = 2.147483647E+09,
                Type = ScriptItemType.Index,
                Script = "CREATE INDEX TblDoc_UserfieldOptionValueIndex1 ON TblDoc_UserfieldOptionValue([UserfieldValueId])",
                Name = "TblDoc_UserfieldOptionValueIndex1"
            });
        }
    }
}
