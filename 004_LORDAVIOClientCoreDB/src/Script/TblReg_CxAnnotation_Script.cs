/*
 * Creates TblReg_CxAnnotation at schema version 4.71 and registers its later column additions. Its
 * 4.72 items also reset data in TblReg_Revision, TblReg_Revision_Security and TblDef_DefectPlan,
 * each tagged with that table's name. Those resets are guarded by an EXISTS check on
 * tbldb_version, so they change rows only where that table holds some version below 4.72.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Script
{
    /// <summary>
    /// Script the table [TblReg_CxAnnotation]
    /// </summary>
    public class TblReg_CxAnnotation_Script : TableScript<TblReg_CxAnnotation>
    {
        public TblReg_CxAnnotation_Script()
        {
            Schema();
            Migration();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
                Name = TableName,
                Version = 4.71,//改为4.71，是因为之前的4.70 没有下载以及删除离线锚备注包
                Script = "CREATE TABLE TblReg_CxAnnotation ([Id] INTEGER,[DocumentId] NUMERIC,[RevisionId] INTEGER,[PageNumber] INTEGER,[ContainerHeight] REAL,[ContainerWidth] REAL,[PointsString] TEXT,[Color] TEXT,[StrokeWidth] INTEGER,[Type] INTEGER,[CreatedType] INTEGER, PRIMARY KEY(Id))"
            });
        }

        private void Migration()
        {
            ICXColumnTypeFactory db = CXDatabaseApplication.Current.ColumnTypeFactory;
            // For example, a revision with DownloadFileType 2 is set to 0 when tbldb_version has a
            // row such as 4.71. If every stored version is 4.72 or higher, the EXISTS is false and
            // nothing changes. DownloadFileType comes from the TblReg_Revision script's 4.68 item,
            // so this relies on that column existing.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.72,
                Script = $"update TblReg_Revision set DownloadFileType=0 where Id in " + $"(select Id from TblReg_Revision where DownloadFileType=2) and " + $"exists (select * from tbldb_version where version < 4.72)",
                Name = "TblReg_Revision"
            });
            // Clears IsDLAnnotation on every security row under the same version guard. That
            // column comes from the TblReg_Revision_Security script at 4.67.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.72,
                Script = $"update TblReg_Revision_Security set IsDLAnnotation=0 where " + $"exists (select * from tbldb_version where version < 4.72)",
                Name = "TblReg_Revision_Security"
            });
            // Zeroes Timestamp on every TblDef_DefectPlan row, again only when the version guard
            // holds.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.72,
                Script = $"update TblDef_DefectPlan set Timestamp=0 where " + $"exists (select * from tbldb_version where version < 4.72)",
                Name = "TblDef_DefectPlan"
            });
            // Adds TextContent with the factory's String type and no default, so existing
            // annotations get NULL.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.72,
                Script = "ALTER TABLE TblReg_CxAnnotation ADD [TextContent] " + db.String().DbDataType,
                Name = TableName
            });

            // PrjUserId and Timestamp arrive as separate versions, 4.76 and 4.77. Timestamp uses
            // the Int64 mapping.
            MigrationItems.Add(new TableScriptItem() { Version = 4.76, Script = "ALTER TABLE TblReg_CxAnnotation ADD [PrjUserId] " + db.Int32().DbDataType, Name = TableName});
            MigrationItems.Add(new TableScriptItem() { Version = 4.77, Script = "ALTER TABLE TblReg_CxAnnotation ADD [Timestamp] " + db.Int64().DbDataType, Name = TableName });

        }
    }
}
