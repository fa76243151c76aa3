/*
 * Registers only the version 1 CREATE TABLE script for TblDs_AddressingSetting, with no migrations
 * or indexes. The table holds an integer SortType alongside seven BIT columns, all keyed by Id.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDs_AddressingSetting_Script : TableScript<TblDs_AddressingSetting>
    {        
        public TblDs_AddressingSetting_Script()
        {
            Schema();
        }
        
        private void Schema()
        {
            #region TblDs_AddressingSetting
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1d,
                Script = "CREATE TABLE TblDs_AddressingSetting ( [Id] INTEGER,[SortType] INTEGER,[ShowName] BIT,[ShowCompany] BIT,[ShowAddress] BIT,[ShowPostAddress] BIT,[ShowPhone] BIT,[ShowFax] BIT,[ShowMobile] BIT, PRIMARY KEY(Id));",
                Type = ScriptItemType.Table,
                Name = "TblDs_AddressingSetting"
            });
            #endregion
        }      
    }
}
