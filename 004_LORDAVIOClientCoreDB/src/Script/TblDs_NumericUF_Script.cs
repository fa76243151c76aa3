/*
 * Registers only the version 1 CREATE TABLE script for TblDs_NumericUF. Its rows link to a user
 * field base through UserFieldBaseId and hold an integer DecimalPlaces count and a BIT separator
 * flag.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDs_NumericUF_Script : TableScript<TblDs_NumericUF>
    {        
        public TblDs_NumericUF_Script()
        {
            Schema();
        }       
     
        private void Schema()
        {
            #region TblDs_NumericUF
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1d,
                Script = "CREATE TABLE TblDs_NumericUF ( [Id] INTEGER, [UserFieldBaseId] INTEGER,[DecimalPlaces] INTEGER,[IsSeparatorUsed] BIT, PRIMARY KEY(Id));",
                Type = ScriptItemType.Table,
                Name = "TblDs_NumericUF"
            });
            #endregion
        } 
    }
}
