/*
 * Defines the schema of the TblDs_PrjDocSettingDocStatus_Security table: per
 * PrjDocSettingDocStatusId and PrjUserId it stores whether the status is viewable and whether it
 * is viewable for the author and for others. All of these are registered in the constructor.
 */
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDs_PrjDocSettingDocStatus_Security : LORDAVIO.Client.Database.TableBase
        {
    
            public Database.ColumnDefinition ColId { get; private set; }
            public Database.ColumnDefinition ColPrjDocSettingDocStatusId { get; private set; }
            public Database.ColumnDefinition ColPrjUserId { get; private set; }
            public Database.ColumnDefinition ColIsViewable { get; private set; }
            public Database.ColumnDefinition ColCanViewAuthor { get; private set; }
            public Database.ColumnDefinition ColCanViewNotAuthor { get; private set; }
    
            public TblDs_PrjDocSettingDocStatus_Security() 
            {
                    Name = "TblDs_PrjDocSettingDocStatus_Security";
                    var columnTypeFactory = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;
                    // Unlike most tables here, Id is both primary key and auto-increment.
                    ColId = AddColumn("Id", columnTypeFactory.Int32(), false, isPrimaryKey:true, isAutoIncrement:true);
                // PrjDocSettingDocStatusId and PrjUserId are plain Int32 columns. This schema
                // declares no link to another table.
                ColPrjDocSettingDocStatusId = AddColumn("PrjDocSettingDocStatusId", columnTypeFactory.Int32(), false);
                ColPrjUserId = AddColumn("PrjUserId", columnTypeFactory.Int32(), false);
                ColIsViewable = AddColumn("IsViewable", columnTypeFactory.Boolean(), false);
                // CanViewAuthor and CanViewNotAuthor use the longer AddColumn form ending in "0",
                // while IsViewable uses the short form.
                ColCanViewAuthor = AddColumn("CanViewAuthor", columnTypeFactory.Boolean(), false, false, false, false, "0");
                ColCanViewNotAuthor = AddColumn("CanViewNotAuthor", columnTypeFactory.Boolean(), false, false, false, false, "0");
            }
        }
}
