/*
 * Registers a single version 1 CREATE TABLE script for TblDs_DocumentType. The table has Code and
 * Description text, a ModuleId link, and integer ordering and option columns. The constructor adds
 * no migrations or indexes, so the table keeps the shape this script gives it.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDs_DocumentType_Script : TableScript<TblDs_DocumentType>
    {        
        public TblDs_DocumentType_Script() 
        {
            Schema();            
        }

        private void Schema()
        {
            #region TblDs_DocumentType            
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1d,
                Script = "CREATE TABLE TblDs_DocumentType ( [Id] INTEGER,[Code] TEXT,[Description] TEXT,[ModuleId] INTEGER,[CanCreateDocument] INTEGER,[DisplayOrder] INTEGER,[DefaultSearchLayoutType] INTEGER,[IsUserformRequired] INTEGER, PRIMARY KEY(Id));",
                Type = ScriptItemType.Table,
                Name = "TblDs_DocumentType"
            });            
            #endregion
        }       
    }
}
