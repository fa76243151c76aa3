/*
 * Registers scripts for TblDoc_Log with the TableScript base. Schema adds the version-1 CREATE
 * TABLE. Upgrade adds a 4.39 rename, a 4.57 SecurityType column and an index on DocumentId, and
 * the constructor runs them in that order.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDoc_Log_Script : TableScript<TblDoc_Log>
    {
        public TblDoc_Log_Script()
            : base()
        {
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            // AddedDate is stored as TEXT, like the other descriptive columns. LogType and
            // DocumentId are INTEGER, and Id is the primary key.
            base.SchemaItems.Add(new TableScriptItem()
            {
                Version = 1,
                Script = "CREATE TABLE TblDoc_Log ( "
                + "[Id] INTEGER,"
                + "[PrjUserCode] TEXT,"
                + "[StatusName] TEXT,"
                + "[AttachmentInfo] TEXT,"
                + "[ViewInfo] TEXT,"
                + "[Note] TEXT,"
                + "[LogType] INTEGER,"
                + "[AddedDate] TEXT,"
                + "[DocumentId] INTEGER,"
                + "[DisplayUserName] TEXT, PRIMARY KEY(Id));",
                Type = ScriptItemType.SCHEMA,
                Name = "TblDoc_Log",
            });
            
        }

        private void Upgrade()
        {
            // Requires CXDatabaseApplication.Current to be set and is used only for the
            // SecurityType column.
            var typeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;

            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.39,
                Script = this.GetRenameTableScript(_tableDefinition),
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });

            // SecurityType is added with the factory's Int32 SQL type and no DEFAULT clause.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.57,
                Script = "ALTER TABLE TblDoc_Log ADD [SecurityType] " + typeFactory.Int32().DbDataType,
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });

            // Int32.MaxValue as version puts the DocumentId index above both migration versions.
            base.IndexItems.Add(new TableScriptItem()
            {
                Version = Int32.MaxValue,
                Script = "CREATE INDEX TblDoc_LogIndex1 ON TblDoc_Log([DocumentId])",
                Type = ScriptItemType.INDEX,
                Name = "TblDoc_LogIndex1"
            });
		}
    }
}
