/*
 * Registers only the version 1 CREATE TABLE script for TblDs_DateUF. The table is keyed by Id,
 * links to a user field base through UserFieldBaseId and stores the date format as TEXT.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDs_DateUF_Script : TableScript<TblDs_DateUF>
    {
        public TblDs_DateUF_Script()
        {
            Schema();
        }
      
        private void Schema()
        {
            #region TblDs_DateUF
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1d,
                Script = "CREATE TABLE TblDs_DateUF ( [Id] INTEGER, [UserFieldBaseId] INTEGER,[DateFormat] TEXT, PRIMARY KEY(Id));",
                Type = ScriptItemType.Table,
                Name = "TblDs_DateUF"
            });
            #endregion
        }       
    }
}
