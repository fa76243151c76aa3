/*
 * Creates TblUsr_PrjEntity at Version 1 from a literal CREATE TABLE statement; the constructor
 * runs Schema, its only step.
 */
using LORDAVIO.Client.Core.DB.Table;

namespace LORDAVIO.Client.Core.DB.Script;

using LORDAVIO.Client.Database;

public class TblUsr_PrjEntity_Script : TableScript<TblUsr_PrjEntity>
{
    public TblUsr_PrjEntity_Script()
    {
        Schema();
    }

    private void Schema()
    {
        // Unlike the sibling TblUsr tables, Id is declared INTEGER PRIMARY KEY inline rather than
        // through a trailing PRIMARY KEY(Id) clause.
        SchemaItems.Add(new TableScriptItem
        {
            Version = 1,
            Script = "CREATE TABLE TblUsr_PrjEntity (" +
                     " [Id] INTEGER PRIMARY KEY," +
                     "[ProjectId] INTEGER," +
                     "[Name] TEXT," +
                     "[Code] TEXT," +
                     "[Description] TEXT" +
                     ",[Type] INTEGER," +
                     "[Status] INTEGER" +
                     ",[MembersCode] TEXT);",
            Type = ScriptItemType.Create,
            Name = TableName
        });
    }
}
