/*
 * Supplies migration and index items for TblDoc_Document through the TableScript base, and adds no
 * CREATE TABLE item. The constructor calls only Migration. Migration starts with a rename at 4.39,
 * then appends column additions. Earlier additions are plain ALTER TABLE statements. Later ones go
 * through AddColumnIfNotExists with a factory column type. An index on PrjDocSettingId closes the
 * list.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDoc_Document_Script : TableScript<TblDoc_Document>
    {
        public TblDoc_Document_Script()
            : base()
        {
            Migration();
        }

        private void Schema()
        {

        }

        private void Migration()
        {
            // Supplies the database-specific type objects passed to the ALTER strings and to
            // AddColumnIfNotExists. This requires CXDatabaseApplication.Current to be set.
            var typeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            // The rename script is built from the inherited _tableDefinition.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.39,
                Script = this.GetRenameTableScript(_tableDefinition),
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });

            // DeleteAttachments is added as the factory's String type.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.52,
                Script = "ALTER TABLE TblDoc_Document ADD [DeleteAttachments] " + typeFactory.String().DbDataType ,
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });
            // This item and the next share version 4.53, each adding one String column.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.53,
                Script = "ALTER TABLE TblDoc_Document ADD [PostCode] " + typeFactory.String().DbDataType ,
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.53,
                Script = "ALTER TABLE TblDoc_Document ADD [LocationAddress] " + typeFactory.String().DbDataType ,
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });
            // IsGetLocation uses the Boolean type with no DEFAULT clause.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.54,
                Script = "ALTER TABLE TblDoc_Document ADD [IsGetLocation] " + typeFactory.Boolean().DbDataType,
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });
            // LastClosedDate is added with the factory's DateTime type through a plain ALTER.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 5.15,
                Script = "ALTER TABLE TblDoc_Document ADD [LastClosedDate] " + typeFactory.DateTime().DbDataType,
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });
            // Passes two extra arguments, false and "0", to AddColumnIfNotExists. The 5.48 item
            // passes the same pair, while the other calls pass only table, column and type.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 5.41,
                Script = AddColumnIfNotExists("TblDoc_Document", "FormWorkflowId", typeFactory.Int32(),false, "0"),
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });


            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 2304.2,
                Script = AddColumnIfNotExists("TblDoc_Document", "LastClosedDate", typeFactory.DateTime()),
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });

            // SplitFromDocumentId uses Int64, wider than the Int32 used for FormWorkflowId.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 5.48,
                Script = AddColumnIfNotExists("TblDoc_Document", "SplitFromDocumentId", typeFactory.Int64(), false, "0"),
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });
            // UpdAttachmentIds is added as a String through the same helper, without the extra
            // arguments.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 5.49,
                Script = AddColumnIfNotExists("TblDoc_Document", "UpdAttachmentIds", typeFactory.String()),
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });

            // Int32.MaxValue places this index above every version used in the migration list.
            base.IndexItems.Add(new TableScriptItem()
            {
                Version = Int32.MaxValue,
                Script = "CREATE INDEX TblDoc_DocumentIndex1 ON TblDoc_Document( [PrjDocSettingId])",
                Type = ScriptItemType.INDEX,
                Name = "TblDoc_DocumentIndex1"
            });
        }
    }
}
