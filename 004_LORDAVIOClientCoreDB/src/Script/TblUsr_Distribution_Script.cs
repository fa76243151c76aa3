/*
 * Creates TblUsr_Distribution through one Create item at Version 1, written with literal INTEGER,
 * TEXT and NUMERIC types rather than the factory.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblUsr_Distribution_Script : TableScript<TblUsr_Distribution>
    {
        public TblUsr_Distribution_Script()
        {
            Schema();
        }

        private void Schema()
        {
            // Version takes double literals elsewhere, so the int literal 1 becomes 1.0, the
            // lowest Version in these files, shared by four other Create items; AttentionList,
            // CCList and DistributionPrjDocSettingList are each a single TEXT column.
            SchemaItems.Add(new TableScriptItem
            {
                // 430.2
                Version = 1,
                Script = "CREATE TABLE TblUsr_Distribution (" +
                         " [Id] INTEGER," +
                         "[Name] TEXT," +
                         "[Description] TEXT," +
                         "[Type] INTEGER," +
                         "[ScopeType] INTEGER," +
                         "[IsApplyToAllPrjDocSettings] INTEGER," +
                         "[Status] INTEGER," +
                         "[Timestamp] NUMERIC," +
                         "[ProjectId] INTEGER," +
                         "[AttentionList] TEXT," +
                         "[CCList] TEXT," +
                         "[DistributionPrjDocSettingList] TEXT" +
                         ", PRIMARY KEY(Id));",
                Type = ScriptItemType.Create,
                Name = TableName
            });
        }
    }
}
