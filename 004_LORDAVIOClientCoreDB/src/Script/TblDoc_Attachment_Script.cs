/*
 * Collects the scripts for TblDoc_Attachment with the TableScript base. Schema adds the version-1
 * CREATE TABLE. Upgrade then appends a rename at 4.39, several single-column ALTER TABLE additions
 * from 4.55 to 5.18, and an index on DocumentId. Every added column takes its SQL type from the
 * column-type factory, so the text follows the active database.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDoc_Attachment_Script : TableScript<TblDoc_Attachment>
    {
        public TblDoc_Attachment_Script()
            : base()
        {
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            base.SchemaItems.Add(new TableScriptItem()
            {
                Version = 1,
                Script = "CREATE TABLE TblDoc_Attachment ( "
                + "[Id] INTEGER,"
                + "[DocumentId] INTEGER,"
                + "[FormatType] INTEGER,"
                + "[Name] TEXT,"
                + "[Description] TEXT,"
                + "[RealImagePath] TEXT,"
                + "[ThumbNailPath] TEXT,"
                + "[IsUpdated] INTEGER, PRIMARY KEY(Id));",
                Type = ScriptItemType.SCHEMA,
                Name = "TblDoc_Attachment",
            });
        }

        private void Upgrade()
        {
            // Obtained once and reused by every ALTER below. CXDatabaseApplication.Current must
            // already be set.
            var typeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            // The first migration step regenerates the table through GetRenameTableScript on the
            // inherited _tableDefinition.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.39,
                Script = this.GetRenameTableScript(_tableDefinition),
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });


            // This item and the next both carry version 4.55. They add the row index as Int32 and
            // the table name as String, as two separate entries.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.55,
                Script = "ALTER TABLE TblDoc_Attachment ADD [UFRowIndex] " + typeFactory.Int32().DbDataType,
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });

            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.55,
                Script = "ALTER TABLE TblDoc_Attachment ADD [UFTableName] " + typeFactory.String().DbDataType,
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });

            // The factory's Boolean type is used for IsIssuing, with no DEFAULT clause.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.66,
                Script = "ALTER TABLE TblDoc_Attachment ADD "
                + "[IsIssuing] " + typeFactory.Boolean().DbDataType,
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });

            // PrjDocSettingUserfieldId is stored as the factory's Int32 type.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.92,
                Script = "ALTER TABLE TblDoc_Attachment ADD "
                + "[PrjDocSettingUserfieldId] " + typeFactory.Int32().DbDataType,
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });

            // At 5.18 this is the highest versioned migration here. RowStatus uses the Boolean
            // type.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 5.18,
                Script = "ALTER TABLE TblDoc_Attachment ADD "
                + "[RowStatus] " + typeFactory.Boolean().DbDataType,
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });

            // The index item uses Int32.MaxValue as its version and indexes DocumentId.
            base.IndexItems.Add(new TableScriptItem()
            {
                Version = Int32.MaxValue,
                Script = "CREATE INDEX TblDoc_AttachmentIndex1 ON TblDoc_Attachment([DocumentId])",
                Type = ScriptItemType.INDEX,
                Name = "TblDoc_AttachmentIndex1"
            });
        }
    }
}
