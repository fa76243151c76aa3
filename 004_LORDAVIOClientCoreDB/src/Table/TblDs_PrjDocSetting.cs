/*
 * Defines the schema of the TblDs_PrjDocSetting table: the constructor names it, takes the column
 * type factory from CXDatabaseApplication.Current and registers each column, storing the returned
 * definitions in properties that only the constructor sets. The columns hold the Int32 ids of a
 * document setting, project and folder; a status and an Int64 timestamp; who may change closed and
 * non-closed statuses; and several String columns whose names end in Str or People.
 */
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDs_PrjDocSetting : LORDAVIO.Client.Database.TableBase
        {
    
            public Database.ColumnDefinition ColId { get; private set; }
            public Database.ColumnDefinition ColStatus { get; private set; }
            public Database.ColumnDefinition ColIsReadOnly { get; private set; }
            public Database.ColumnDefinition ColFolderPath { get; private set; }
            public Database.ColumnDefinition ColTimestamp { get; private set; }
            public Database.ColumnDefinition ColDocumentSettingId { get; private set; }
            public Database.ColumnDefinition ColProjectId { get; private set; }
            public Database.ColumnDefinition ColFolderId { get; private set; }
            public Database.ColumnDefinition ColIsAttCanChangeClosedStatus { get; private set; }
            public Database.ColumnDefinition ColIsAuthorCanChangeClosedStatus { get; private set; }
            public Database.ColumnDefinition ColIsCcCanChangeClosedStatus { get; private set; }
            public Database.ColumnDefinition ColIsAttCanChangeNonClosedStatus { get; private set; }
            public Database.ColumnDefinition ColIsAuthorCanChangeNonClosedStatus { get; private set; }
            public Database.ColumnDefinition ColIsCcCanChangeNonClosedStatus { get; private set; }
            public Database.ColumnDefinition ColPrjDocSettingCustomSplitIdStr { get; private set; }
            public Database.ColumnDefinition ColNonClosedStatusPeople { get; private set; }
            public Database.ColumnDefinition ColClosedStatusPeople { get; private set; }
            public Database.ColumnDefinition ColPrjDocSettingDocListSplitIdStr { get; private set; }
    
            public TblDs_PrjDocSetting() 
            {
                    // The table name matches the class name.
                    Name = "TblDs_PrjDocSetting";
                    var columnTypeFactory = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;
                    ColId = AddColumn("Id", columnTypeFactory.Int32(), false, isPrimaryKey:true);
                // Status is a plain Int32 on this row. It is kept apart from the per-status rows
                // in TblDs_PrjDocSettingDocStatus, which have their own RowStatus.
                ColStatus = AddColumn("Status", columnTypeFactory.Int32(), false);
                ColIsReadOnly = AddColumn("IsReadOnly", columnTypeFactory.Boolean(), false);
                ColFolderPath = AddColumn("FolderPath", columnTypeFactory.String(), false);
                // Timestamp is an Int64, the same type as the Timestamp in
                // TblDs_PrjDocSettingDocStatus.
                ColTimestamp = AddColumn("Timestamp", columnTypeFactory.Int64(), false);
                // DocumentSettingId, ProjectId and FolderId are plain Int32 columns. This schema
                // declares no relation on them.
                ColDocumentSettingId = AddColumn("DocumentSettingId", columnTypeFactory.Int32(), false);
                ColProjectId = AddColumn("ProjectId", columnTypeFactory.Int32(), false);
                ColFolderId = AddColumn("FolderId", columnTypeFactory.Int32(), false);
                // Six Boolean columns cover three roles (Att, Author, Cc), each for closed and
                // non-closed statuses, so every role has two independent flags.
                ColIsAttCanChangeClosedStatus = AddColumn("IsAttCanChangeClosedStatus", columnTypeFactory.Boolean(), false);
                ColIsAuthorCanChangeClosedStatus = AddColumn("IsAuthorCanChangeClosedStatus", columnTypeFactory.Boolean(), false);
                ColIsCcCanChangeClosedStatus = AddColumn("IsCcCanChangeClosedStatus", columnTypeFactory.Boolean(), false);
                ColIsAttCanChangeNonClosedStatus = AddColumn("IsAttCanChangeNonClosedStatus", columnTypeFactory.Boolean(), false);
                ColIsAuthorCanChangeNonClosedStatus = AddColumn("IsAuthorCanChangeNonClosedStatus", columnTypeFactory.Boolean(), false);
                ColIsCcCanChangeNonClosedStatus = AddColumn("IsCcCanChangeNonClosedStatus", columnTypeFactory.Boolean(), false);
                // PrjDocSettingCustomSplitIdStr and PrjDocSettingDocListSplitIdStr are String
                // columns. Any list of ids kept in them is stored as text, so the database does
                // not check it.
                ColPrjDocSettingCustomSplitIdStr = AddColumn("PrjDocSettingCustomSplitIdStr", columnTypeFactory.String(), false);
                // NonClosedStatusPeople and ClosedStatusPeople are String columns stored next to
                // the per-role flags above.
                ColNonClosedStatusPeople = AddColumn("NonClosedStatusPeople", columnTypeFactory.String(), false);
                ColClosedStatusPeople = AddColumn("ClosedStatusPeople", columnTypeFactory.String(), false);
                ColPrjDocSettingDocListSplitIdStr = AddColumn("PrjDocSettingDocListSplitIdStr", columnTypeFactory.String(), false);
            }
        }
}
