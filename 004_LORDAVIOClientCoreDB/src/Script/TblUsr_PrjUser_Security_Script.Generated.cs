/*
 * Declares TblUsr_PrjUser_Security, an IsViewable flag stored as INTEGER for each pair of
 * UsrPrjUserId and PrjUserId, as a single version 1.00 CREATE script.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblUsr_PrjUser_Security_Script : TableScript<TblUsr_PrjUser_Security>
    {
        public TblUsr_PrjUser_Security_Script() : base()
        {
            
            Schema();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
            Version = 1.00,
            Script = @"CREATE TABLE TblUsr_PrjUser_Security ( [Id] INTEGER,[UsrPrjUserId] INTEGER,[PrjUserId] INTEGER,[IsViewable] INTEGER, PRIMARY KEY(Id));",
            Type = ScriptItemType.TableScript,
            Name = "TblUsr_PrjUser_Security"
            });
        }

    }
}
