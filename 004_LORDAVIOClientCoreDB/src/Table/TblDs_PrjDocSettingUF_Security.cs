/*
 * Defines the schema of the TblDs_PrjDocSettingUF_Security table: per PrjDocSettingUFId and
 * PrjUserId it stores view and edit flags, a string of status ids, and separate view and edit
 * flags for the author and for others. All of these are registered in the constructor.
 */
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDs_PrjDocSettingUF_Security : LORDAVIO.Client.Database.TableBase
        {
    
            public Database.ColumnDefinition ColId { get; private set; }
            public Database.ColumnDefinition ColPrjDocSettingUFId { get; private set; }
            public Database.ColumnDefinition ColPrjUserId { get; private set; }
            public Database.ColumnDefinition ColIsViewable { get; private set; }
            public Database.ColumnDefinition ColIsEditable { get; private set; }
            /// <summary>
            /// The property and its column keep the spelling SercurityStatusIds. Queries must use
            /// it exactly as written.
            /// </summary>
            public Database.ColumnDefinition ColSercurityStatusIds { get; private set; }
            public Database.ColumnDefinition ColCanViewAuthor { get; private set; }
            public Database.ColumnDefinition ColCanViewNotAuthor { get; private set; }
            public Database.ColumnDefinition ColCanEditAuthor { get; private set; }
            public Database.ColumnDefinition ColCanEditNotAuthor { get; private set; }
    
            public TblDs_PrjDocSettingUF_Security() 
            {
                    Name = "TblDs_PrjDocSettingUF_Security";
                    var columnTypeFactory = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;
                    // Id is primary key and auto-increment, as in
                    // TblDs_PrjDocSettingDocStatus_Security.
                    ColId = AddColumn("Id", columnTypeFactory.Int32(), false, isPrimaryKey:true, isAutoIncrement:true);
                ColPrjDocSettingUFId = AddColumn("PrjDocSettingUFId", columnTypeFactory.Int32(), false);
                ColPrjUserId = AddColumn("PrjUserId", columnTypeFactory.Int32(), false);
                ColIsViewable = AddColumn("IsViewable", columnTypeFactory.Boolean(), false);
                // IsViewable and IsEditable use the short AddColumn form, while the four
                // author-specific flags below use the longer form.
                ColIsEditable = AddColumn("IsEditable", columnTypeFactory.Boolean(), false);
                ColSercurityStatusIds = AddColumn("SercurityStatusIds", columnTypeFactory.String(), false);
                // Each of the four author/non-author flags passes the same extra arguments ending
                // in "0".
                ColCanViewAuthor = AddColumn("CanViewAuthor", columnTypeFactory.Boolean(), false, false, false, false, "0");
                ColCanViewNotAuthor = AddColumn("CanViewNotAuthor", columnTypeFactory.Boolean(), false, false, false, false, "0");
                ColCanEditAuthor = AddColumn("CanEditAuthor", columnTypeFactory.Boolean(), false, false, false, false, "0");
                ColCanEditNotAuthor = AddColumn("CanEditNotAuthor", columnTypeFactory.Boolean(), false, false, false, false, "0");
            }
        }
}
