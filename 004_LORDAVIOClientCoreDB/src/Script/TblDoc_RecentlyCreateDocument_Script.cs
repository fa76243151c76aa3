/*
 * Creates TblDoc_RecentlyCreateDocument with one Create item at version 4.79; the constructor runs
 * Schema and nothing else.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblDoc_RecentlyCreateDocument_Script : TableScript<TblDoc_RecentlyCreateDocument>
    {
        public TblDoc_RecentlyCreateDocument_Script()
        {
            Schema();
        }

        private void Schema()
        {
            // Unlike the factory-built scripts, this statement hardcodes the table name and column
            // types and makes Id an autoincrement primary key inline; DocumentIds is a single TEXT
            // column.
            SchemaItems.Add(new TableScriptItem
            {
                // 2016-11-01
                Name = TableName,
                Version = 4.79,
                Type = ScriptItemType.Create,
                Script = "CREATE TABLE TblDoc_RecentlyCreateDocument" +
                         " ([Id] INTEGER PRIMARY KEY autoincrement,[PrjUserId] INTEGER,[ProjectId] INTEGER,[DocumentIds] TEXT);"
            });
        }
    }
}
