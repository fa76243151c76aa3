/*
 * Defines TblReg_Revision with a version 1 CREATE and a long run of migration items, mostly
 * single-column ALTER TABLE ADD statements. A generated 4.39 item sits mid-way. The 4.68 pair adds
 * DownloadFileType and then fills it from TblReg_Revision_Security. The early items write TEXT,
 * BIT and INTEGER directly, while later ones take type names from the column type factory.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;


namespace LORDAVIO.Client.Core.DB.Script
{
    /// <summary>
    /// Script the table [TblReg_Revision]
    /// </summary>
    public class TblReg_Revision_Script : TableScript<TblReg_Revision>
    {
        public TblReg_Revision_Script()
        {
            Schema();
            Upgrade();
        }

        /// <summary>
        /// Create Table base schema 
        /// </summary>
        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1,
                Script = "CREATE TABLE TblReg_Revision ( [Id] INTEGER,[Value] TEXT,[Description] TEXT,[Type] INTEGER,[RevisionTime] TEXT,[Timestamp] NUMERIC,[FileInfoId] INTEGER,[RevisionStatusId] INTEGER,[TransmittalDocId] INTEGER,[RegisterDocId] INTEGER,[ParentRevisionId] INTEGER, PRIMARY KEY(Id));",
                Name = "TblReg_Revision"
            });
        }
        /// <summary>
        /// Upgrade Table For Success
        /// </summary>
        private void Upgrade()
        {
            // Only the items from 4.49 on use the factory. The earlier ones hard-code TEXT, BIT
            // and INTEGER.
            ICXColumnTypeFactory db = CXDatabaseApplication.Current.ColumnTypeFactory;
            //v4.19
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.19,
                Script = "ALTER TABLE TblReg_Revision ADD [DocRevisionTypeName] TEXT",
                Name = "TblReg_Revision"
            });
            //v4.19
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.19,
                Script = "ALTER TABLE TblReg_Revision ADD [DisciplineName] TEXT",
                Name = "TblReg_Revision"
            });
            // Versions are doubles, so 4.2 is above 4.19 and below 4.21. The whole run climbs from
            // 4.19 to 4.73 in the order it is added.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.2,
                Script = "ALTER TABLE TblReg_Revision ADD [IsMarkUp] BIT",
                Name = "TblReg_Revision"
            });
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.21,
                Script = "ALTER TABLE TblReg_Revision ADD [IsCanEdit] BIT",
                Name = "TblReg_Revision"
            });
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.24,
                Script = "ALTER TABLE TblReg_Revision ADD [UpLoadFinish] BIT",
                Name = "TblReg_Revision"
            });
            //Register Mode
            MigrationItems.Add(new TableScriptItem { Version = 4.39, Script = this.GetRenameTableScript(_tableDefinition), Name = TableName });
            //4.46
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.46,
                Script = "ALTER TABLE TblReg_Revision ADD [DocRevisionTypeId] INTEGER",
                Name = "TblReg_Revision"
            });
            // DisciplineId and DocRevisionTypeId are INTEGER columns that sit alongside the 4.19
            // text columns DisciplineName and DocRevisionTypeName. Both pairs stay in the table.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.46,
                Script = "ALTER TABLE TblReg_Revision ADD [DisciplineId] INTEGER",
                Name = "TblReg_Revision"
            });

            // UploadedBy and UploadedDate come in separate versions, 4.49 and 4.53, using the
            // factory's String and DateTime mappings.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.49,
                Script = "ALTER TABLE TblReg_Revision ADD [UploadedBy] " + db.String().DbDataType,
                Name = "TblReg_Revision"
            });

            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.53,
                Script = "ALTER TABLE TblReg_Revision ADD [UploadedDate] " + db.DateTime().DbDataType,
                Name = "TblReg_Revision"
            });

            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.59,
                Script = $"ALTER TABLE TblReg_Revision ADD [LockedType] {db.Int32().DbDataType}",
                Name = "TblReg_Revision"
            });

            // Adds DownloadFileType with DEFAULT 0, so existing revisions start at 0 before the
            // next item marks some of them as 1.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.68,
                Script = "Alter table TblReg_Revision Add " + "[DownloadFileType] " + db.Int32().DbDataType + " Default 0",
                Name = TableName
            });
            // Sets DownloadFileType to 1 for any revision with at least one security row where
            // IsOfflineAvailable = 1. A revision with one such row ends at 1; one with none keeps
            // 0. This needs IsOfflineAvailable, added to TblReg_Revision_Security at 4.48, and the
            // column added just above.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.68,
                Script = "update TblReg_Revision set DownloadFileType=1 where Id in " + "(select RevisionId from TblReg_Revision_Security where IsOfflineAvailable=1)",
                Name = TableName
            });
            // SourceRevisionId uses the factory's Int32 type and has no default, so existing rows
            // get NULL.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.73,
                Script = "Alter table TblReg_Revision Add " + "[SourceRevisionId] " + db.Int32().DbDataType,
                Name = TableName
            });
        }
    }
}
