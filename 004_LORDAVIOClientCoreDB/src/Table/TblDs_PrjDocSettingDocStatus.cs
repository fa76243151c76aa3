/*
 * Defines the schema of the TblDs_PrjDocSettingDocStatus table: each row pairs a PrjDocSettingId
 * with a DocumentStatusId and carries a RowStatus and an Int64 Timestamp, all registered in the
 * constructor.
 */
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDs_PrjDocSettingDocStatus : LORDAVIO.Client.Database.TableBase
        {
    
            public Database.ColumnDefinition ColId { get; private set; }
            public Database.ColumnDefinition ColPrjDocSettingId { get; private set; }
            public Database.ColumnDefinition ColDocumentStatusId { get; private set; }
            public Database.ColumnDefinition ColRowStatus { get; private set; }
            public Database.ColumnDefinition ColTimestamp { get; private set; }
    
            public TblDs_PrjDocSettingDocStatus() 
            {
                    Name = "TblDs_PrjDocSettingDocStatus";
                    var columnTypeFactory = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;
                    // Id alone is the primary key, so the same pair of setting and status ids is
                    // not kept unique by this schema.
                    ColId = AddColumn("Id", columnTypeFactory.Int32(), false, isPrimaryKey:true);
                ColPrjDocSettingId = AddColumn("PrjDocSettingId", columnTypeFactory.Int32(), false);
                ColDocumentStatusId = AddColumn("DocumentStatusId", columnTypeFactory.Int32(), false);
                // RowStatus is an Int32 code, and Timestamp is an Int64 like the one in
                // TblDs_PrjDocSetting.
                ColRowStatus = AddColumn("RowStatus", columnTypeFactory.Int32(), false);
                ColTimestamp = AddColumn("Timestamp", columnTypeFactory.Int64(), false);
            }
        }
}
