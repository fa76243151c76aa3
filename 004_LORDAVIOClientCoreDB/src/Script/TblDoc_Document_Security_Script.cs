/*
 * Registers scripts for TblDoc_Document_Security with the TableScript base. Schema adds the
 * version-1 CREATE TABLE. Upgrade appends a 4.39 rename, a 4.67 ProjectId column and an index on
 * PrjUserId.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDoc_Document_Security_Script : TableScript<TblDoc_Document_Security>
    {
        public TblDoc_Document_Security_Script()
            : base()
        {
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            // IsViewable is declared INTEGER here, and Id is the primary key.
            base.SchemaItems.Add(new TableScriptItem()
            {
                Version = 1,
                Script = "CREATE TABLE TblDoc_Document_Security ( "
                + "[Id] INTEGER,"
                + "[DocumentId] INTEGER,"
                + "[PrjUserId] INTEGER,"
                + "[IsViewable] INTEGER, PRIMARY KEY(Id));",
                Type = ScriptItemType.SCHEMA,
                Name = "TblDoc_Document_Security",
            });
         

        }

        private void Upgrade()
        {
            // Declared with the ICXColumnTypeFactory interface type rather than var. Only the 4.67
            // step uses it.
            LORDAVIO.Client.Database.ICXColumnTypeFactory typeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.39,
                Script = this.GetRenameTableScript(_tableDefinition),
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });

            // The leading space in the SQL string is part of the statement text. ProjectId takes
            // the factory's Int32 type.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.67,
                Type = ScriptItemType.SCHEMA,
                Script = " ALTER TABLE TblDoc_Document_Security ADD [ProjectId] " + typeFactory.Int32().DbDataType,
                Name = TableName
            });
         
            // The index is on PrjUserId, and Int32.MaxValue sits above every migration version
            // here.
            base.IndexItems.Add(new TableScriptItem()
            {
                Version = Int32.MaxValue,
                Script = "CREATE INDEX TblDoc_Document_SecurityIndex1 ON TblDoc_Document_Security( [PrjUserId])",
                Type = ScriptItemType.INDEX,
                Name = "TblDoc_Document_SecurityIndex1"
            });
		}
    }
}
