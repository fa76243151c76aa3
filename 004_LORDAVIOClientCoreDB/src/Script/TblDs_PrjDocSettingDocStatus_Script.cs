/*
 * Registers only the version 1 CREATE TABLE script for TblDs_PrjDocSettingDocStatus, with no
 * migrations following. The table pairs a PrjDocSettingId with a DocumentStatusId and carries a
 * RowStatus and a NUMERIC Timestamp.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDs_PrjDocSettingDocStatus_Script : TableScript<TblDs_PrjDocSettingDocStatus>
    {
        public TblDs_PrjDocSettingDocStatus_Script() 
        {
            Schema();
        }
        
        private void Schema()
        {
            #region TblDs_PrjDocSettingDocStatus
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1d,
                Script = "CREATE TABLE TblDs_PrjDocSettingDocStatus ( [Id] INTEGER,[PrjDocSettingId] INTEGER,[DocumentStatusId] INTEGER,[RowStatus] INTEGER,[Timestamp] NUMERIC, PRIMARY KEY(Id));",
                Type = ScriptItemType.Table,
                Name = "TblDs_PrjDocSettingDocStatus"
            });
            #endregion
        }        
    }
}
