/*
 * Registers a single version 1 CREATE TABLE script for TblDs_ContactUF. Its rows point to a user
 * field base through UserFieldBaseId and carry a BIT flag and a SMALLINT display type. No
 * migrations or indexes are added.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDs_ContactUF_Script : TableScript<TblDs_ContactUF>
    {        
        public TblDs_ContactUF_Script() 
        {
            Schema();
        }

        private void Schema()
        {
            #region TblDs_ContactUF
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1d,
                Script = "CREATE TABLE TblDs_ContactUF ( [Id] INTEGER, [UserFieldBaseId] INTEGER,[IsMultipleAllowed] BIT,[ContactDisplayType] SMALLINT, PRIMARY KEY(Id));",
                Type = ScriptItemType.Table,
                Name = "TblDs_ContactUF"
            });
            #endregion            
        }      

    }
}
