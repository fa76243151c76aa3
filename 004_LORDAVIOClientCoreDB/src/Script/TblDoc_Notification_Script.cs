/*
 * Registers the database scripts for the TblDoc_Notification table. A CREATE TABLE item tagged
 * version 1 goes into the inherited SchemaItems list. Three later changes, tagged 2.2, 2.6 and
 * 4.39, go into MigrationItems. All of this happens in the constructor, and the class itself
 * executes no SQL.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDoc_Notification_Script : TableScript<TblDoc_Notification> 
    { 
        public TblDoc_Notification_Script() 
        {
            Schema();
            Upgrade();            
        }
     
        private void Schema()
        {
            #region TblDoc_Notification            
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1d,
                Script = "CREATE TABLE TblDoc_Notification ( [Id] INTEGER,[PrjUserId] INTEGER,[DocumentId] INTEGER,[AddedDate] TEXT,[DoneDate] TEXT,[DueDate] TEXT,[Description] TEXT,[AttnList] TEXT,[CCList] TEXT,[Reference] TEXT,[StatusName] TEXT,[DocTypeDescription] TEXT,[Type] INTEGER, PRIMARY KEY(Id));",
                Type = ScriptItemType.Table,
                Name = "TblDoc_Notification"
            });            
            #endregion
        }

        private void Upgrade()
        {
            // Adds Timestamp as a NUMERIC column. The 2.6 item after it adds DocOption, so the
            // migration list holds the items in ascending version order.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 2.2,
                Script = "ALTER TABLE TblDoc_Notification ADD [Timestamp] NUMERIC",
                Type = ScriptItemType.Table,
                Name = "TblDoc_Notification"
            });
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 2.6,
                Script = "ALTER TABLE TblDoc_Notification ADD [DocOption] INTEGER",
                Type = ScriptItemType.Table,
                Name = "TblDoc_Notification"
            });
            // Unlike the literal scripts above, this script text is generated from the inherited
            // _tableDefinition. Name comes from the inherited TableName rather than a string
            // literal.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.39,
                Script = this.GetRenameTableScript<TblDoc_Notification>(_tableDefinition),
                Type = ScriptItemType.Table,
                Name = TableName
            });
        }
    }
}
