/*
 * Creates TblUsr_PrjEntity_Security at Version 1 from a literal statement; the constructor runs
 * Schema only.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblUsr_PrjEntity_Security_Script : TableScript<TblUsr_PrjEntity_Security>
    {
        public TblUsr_PrjEntity_Security_Script()
        {
            Schema();
        }

        private void Schema()
        {
            // UserGroupId and PrjUserId are INTEGER columns, and IsViewable is also stored as
            // INTEGER rather than a factory Boolean.
            SchemaItems.Add(new TableScriptItem
            {
                Version = 1,
                Script = "CREATE TABLE TblUsr_PrjEntity_Security (" +
                         " [Id] INTEGER," +
                         "[UserGroupId] INTEGER," +
                         "[PrjUserId] INTEGER," +
                         "[IsViewable] INTEGER" +
                         ", PRIMARY KEY(Id));",
                Type = ScriptItemType.Create,
                Name = TableName
            });
        }
    }
}
