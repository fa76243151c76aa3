/*
 * Declares TblUsr_ClientError, a table for reported client errors, as a version 1.00 CREATE
 * script. The constructor also calls Upgrade, which currently adds nothing.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblUsr_ClientError_Script : TableScript<TblUsr_ClientError>
    {
        public TblUsr_ClientError_Script() : base()
        {
            
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            // ReportedDate is stored as TEXT, and every other column apart from Id and PrjUserId
            // is TEXT too.
            SchemaItems.Add(new TableScriptItem()
            {
            Version = 1.00,
            Script = @"CREATE TABLE TblUsr_ClientError ( [Id] INTEGER,[ReportedDate] TEXT,[PrjUserId] INTEGER,[MethodPath] TEXT,[MethodParameters] TEXT,[ErrorMessage] TEXT,[ErrorIn] TEXT,[ErrorSource] TEXT,[ErrorStackTrace] TEXT,[Type] TEXT, PRIMARY KEY(Id));",
            Type = ScriptItemType.TableScript,
            Name = "TblUsr_ClientError"
            });
        }

        private void Upgrade()
        {
            
        }
    }
}
