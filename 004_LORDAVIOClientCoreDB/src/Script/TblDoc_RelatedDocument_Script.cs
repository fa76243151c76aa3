/*
 * Registers the scripts for TblDoc_RelatedDocument: a CREATE TABLE item tagged 1.1, one migration
 * item tagged 4.39 whose text comes from GetRenameTableScript, and an index on DocumentId. The
 * index goes into the separate IndexItems list rather than MigrationItems.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDoc_RelatedDocument_Script : TableScript<TblDoc_RelatedDocument>
    {
        public TblDoc_RelatedDocument_Script() 
        {
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            #region TblDoc_RelatedDocument
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1.1,
                Script = "CREATE TABLE TblDoc_RelatedDocument ( [Id] INTEGER,[Code] TEXT,[DocumentId] INTEGER,[RelatedDocumentId] INTEGER, PRIMARY KEY(Id));",
                Type = ScriptItemType.Table,
                Name = "TblDoc_RelatedDocument"
            });            
            #endregion
        }        

        private void Upgrade()
        {
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.39,
                Script = this.GetRenameTableScript<TblDoc_RelatedDocument>(_tableDefinition),
                Type = ScriptItemType.Table,
                Name = TableName
            });            
            // int.MaxValue converts implicitly to the Version value and sits above every other
            // version number in these scripts. The index serves lookups filtered by DocumentId.
            IndexItems.Add(new TableScriptItem()
            {
                Version = int.MaxValue,
                Script = "CREATE INDEX TblDoc_RelatedDocumentIndex1 ON TblDoc_RelatedDocument([DocumentId])",
                Type = ScriptItemType.Index,
                Name = "TblDoc_RelatedDocumentIndex1"
            });         
        }
    }
}
