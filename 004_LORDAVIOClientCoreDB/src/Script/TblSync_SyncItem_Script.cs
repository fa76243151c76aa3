/*
 * Declares the TblSync_SyncItem table through one version 1 CREATE statement, with Id as the
 * primary key.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Script
{
    /// <summary>
    /// Script the table [TblSync_SyncItem]
    /// </summary>
    public class TblSync_SyncItem_Script : TableScript<TblSync_SyncItem>
    {
        /// <summary>
        /// Calls only Schema, so this class adds nothing to MigrationItems.
        /// </summary>
        public TblSync_SyncItem_Script()
        {
            Schema();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1,
                Script = "CREATE TABLE TblSync_SyncItem ( [Id] INTEGER,[ObjectId] TEXT,[SyncTaskId] INTEGER,[ObjectTimestamp] NUMERIC, PRIMARY KEY(Id));",
                Name = "TblSync_SyncItem"
            });
        }
    }
}
