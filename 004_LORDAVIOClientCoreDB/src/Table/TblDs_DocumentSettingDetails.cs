/*
 * Defines the schema of the TblDs_DocumentSettingDetails table: the constructor sets the table
 * name, takes the column type factory from the current database application and registers each
 * column through the inherited AddColumn. Each ColumnDefinition that AddColumn returns is kept in
 * a property with a private setter, so only the constructor assigns these handles and other code
 * only reads them. The factory comes from CXDatabaseApplication.Current, so that object must exist
 * before this table is constructed.
 */
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDs_DocumentSettingDetails : LORDAVIO.Client.Database.TableBase
        {
    
            /// <summary>
            /// Each Col property holds the ColumnDefinition that AddColumn returned for one column
            /// and stays unchanged after the constructor finishes.
            /// </summary>
            public Database.ColumnDefinition ColId { get; private set; }
            public Database.ColumnDefinition ColLayoutType { get; private set; }
            public Database.ColumnDefinition ColForceStatusOnSubmit { get; private set; }
            public Database.ColumnDefinition ColAttentionType { get; private set; }
            public Database.ColumnDefinition ColAddressingType { get; private set; }
            public Database.ColumnDefinition ColDisplayAttachAsThumbnail { get; private set; }
            public Database.ColumnDefinition ColPrefix { get; private set; }
            public Database.ColumnDefinition ColAlternatePrefix { get; private set; }
            public Database.ColumnDefinition ColDueDays { get; private set; }
            public Database.ColumnDefinition ColExcludeWeekend { get; private set; }
            public Database.ColumnDefinition ColDisableDueDateInThePast { get; private set; }
            public Database.ColumnDefinition ColCanNotReplyButSplit { get; private set; }
            public Database.ColumnDefinition ColOnlyAuthorCanChangeAddressing { get; private set; }
            public Database.ColumnDefinition ColPutSplitIntoTitle { get; private set; }
            public Database.ColumnDefinition ColAddOriginalMessageToTheBody { get; private set; }
            public Database.ColumnDefinition ColArchivingEmail { get; private set; }
            public Database.ColumnDefinition ColAllowInternalComments { get; private set; }
            public Database.ColumnDefinition ColShowSplitButton { get; private set; }
    
            public TblDs_DocumentSettingDetails() 
            {
                    // The name passed to the base class is the same as the class name.
                    Name = "TblDs_DocumentSettingDetails";
                    // The factory is read once and used for every column below. If Current is
                    // null, this line throws a NullReferenceException before any column is added.
                    var columnTypeFactory = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;
                    // Id is the only column flagged as primary key. isAutoIncrement is not passed
                    // here, unlike in the two _Security tables.
                    ColId = AddColumn("Id", columnTypeFactory.Int32(), false, isPrimaryKey:true);
                ColLayoutType = AddColumn("LayoutType", columnTypeFactory.Int32(), false);
                ColForceStatusOnSubmit = AddColumn("ForceStatusOnSubmit", columnTypeFactory.Boolean(), false);
                ColAttentionType = AddColumn("AttentionType", columnTypeFactory.Int32(), false);
                ColAddressingType = AddColumn("AddressingType", columnTypeFactory.Int32(), false);
                ColDisplayAttachAsThumbnail = AddColumn("DisplayAttachAsThumbnail", columnTypeFactory.Boolean(), false);
                // Prefix, AlternatePrefix and ArchivingEmail are the only String columns. The rest
                // are Int32 or Boolean.
                ColPrefix = AddColumn("Prefix", columnTypeFactory.String(), false);
                ColAlternatePrefix = AddColumn("AlternatePrefix", columnTypeFactory.String(), false);
                // DueDays is a plain Int32. ExcludeWeekend and DisableDueDateInThePast are stored
                // as separate Boolean columns, and nothing in this schema links the three.
                ColDueDays = AddColumn("DueDays", columnTypeFactory.Int32(), false);
                ColExcludeWeekend = AddColumn("ExcludeWeekend", columnTypeFactory.Boolean(), false);
                ColDisableDueDateInThePast = AddColumn("DisableDueDateInThePast", columnTypeFactory.Boolean(), false);
                ColCanNotReplyButSplit = AddColumn("CanNotReplyButSplit", columnTypeFactory.Boolean(), false);
                ColOnlyAuthorCanChangeAddressing = AddColumn("OnlyAuthorCanChangeAddressing", columnTypeFactory.Boolean(), false);
                ColPutSplitIntoTitle = AddColumn("PutSplitIntoTitle", columnTypeFactory.Boolean(), false);
                ColAddOriginalMessageToTheBody = AddColumn("AddOriginalMessageToTheBody", columnTypeFactory.Boolean(), false);
                ColArchivingEmail = AddColumn("ArchivingEmail", columnTypeFactory.String(), false);
                ColAllowInternalComments = AddColumn("AllowInternalComments", columnTypeFactory.Boolean(), false);
                // This is the only column here that uses the longer AddColumn form: three more
                // false arguments and the string "0" after the usual third argument. Their meaning
                // is set by TableBase.AddColumn, so copy the same argument order if another column
                // needs the same treatment.
                ColShowSplitButton = AddColumn("ShowSplitButton", columnTypeFactory.Boolean(), false, false, false, false, "0");
            }
        }
}
