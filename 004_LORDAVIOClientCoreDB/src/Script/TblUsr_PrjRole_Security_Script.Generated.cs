/*
 * Declares TblUsr_PrjRole_Security, holding a per-user BIT IsViewable flag for each project role,
 * as a single version 1.00 CREATE script with no migrations.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblUsr_PrjRole_Security_Script : TableScript<TblUsr_PrjRole_Security>
    {
        public TblUsr_PrjRole_Security_Script() : base()
        {
            
            Schema();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
            Version = 1.00,
            Script = @"CREATE TABLE TblUsr_PrjRole_Security ( [Id] INTEGER,[PrjRoleId] INTEGER,[PrjUserId] INTEGER,[IsViewable] BIT, PRIMARY KEY(Id));",
            Type = ScriptItemType.TableScript,
            Name = "TblUsr_PrjRole_Security"
            });
        }

    }
}
