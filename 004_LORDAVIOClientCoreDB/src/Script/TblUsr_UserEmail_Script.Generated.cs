/*
 * Declares TblUsr_UserEmail, a two-column table of an Id and an EmailAddress text, as a single
 * version 1.00 CREATE script with no migrations.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblUsr_UserEmail_Script : TableScript<TblUsr_UserEmail>
    {
        public TblUsr_UserEmail_Script() : base()
        {
            
            Schema();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
            Version = 1.00,
            Script = @"CREATE TABLE TblUsr_UserEmail ( [Id] INTEGER,[EmailAddress] TEXT, PRIMARY KEY(Id));",
            Type = ScriptItemType.TableScript,
            Name = "TblUsr_UserEmail"
            });
        }

    }
}
