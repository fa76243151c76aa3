/*
 * Creates TblUsr_PrjEntityMember at Version 1 from a literal statement; the constructor runs
 * Schema only.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblUsr_PrjEntityMember_Script : TableScript<TblUsr_PrjEntityMember>
    {
        public TblUsr_PrjEntityMember_Script()
        {
            Schema();
        }

        private void Schema()
        {
            // ParentId and ChildId are plain INTEGER columns with no foreign key clause, and Id is
            // the key through a trailing PRIMARY KEY(Id).
            SchemaItems.Add(new TableScriptItem
            {
                // 430.2
                Version = 1,
                Script = "CREATE TABLE TblUsr_PrjEntityMember (" +
                         " [Id] INTEGER," +
                         "[ParentId] INTEGER," +
                         "[ChildId] INTEGER" +
                         ", PRIMARY KEY(Id));",
                Type = ScriptItemType.Create,
                Name = TableName
            });
        }
    }
}
