/*
 * Declares the global company table as a single version 1.00 CREATE script with nine columns,
 * including a ContactId reference and an integer HasLetterHead flag. No migrations are registered.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblUsr_GlobalCompany_Script : TableScript<TblUsr_GlobalCompany>
    {
        public TblUsr_GlobalCompany_Script() : base()
        {
            
            Schema();
        }

        private void Schema()
        {
            // Both Script and Name use the table name TblUsr_GlobalComapny as written, so any
            // change to one must be matched in the other.
            SchemaItems.Add(new TableScriptItem()
            {
            Version = 1.00,
            Script = @"CREATE TABLE TblUsr_GlobalComapny ( [Id] INTEGER,[PreferCode] TEXT,[CompanyName] TEXT,[BusinessNo] TEXT,[Description] TEXT,[Title] TEXT,[ContactId] INTEGER,[EmailAddress] TEXT,[HasLetterHead] INTEGER, PRIMARY KEY(Id));",
            Type = ScriptItemType.TableScript,
            Name = "TblUsr_GlobalComapny"
            });
        }

    }
}
