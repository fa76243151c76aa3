/*
 * Defines the schema of the TblDs_PrjDocSettingUF table: each row ties a UserFieldBaseId to a
 * PrjDocSettingId and ProjectId, with mobile and user-form flags, a sequence, a TableName string
 * with a ColumnIndex, and a required flag. All of these are registered in the constructor.
 */
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDs_PrjDocSettingUF : LORDAVIO.Client.Database.TableBase
        {
    
            public Database.ColumnDefinition ColId { get; private set; }
            public Database.ColumnDefinition ColUserFieldBaseId { get; private set; }
            public Database.ColumnDefinition ColIsDisabledOnMobile { get; private set; }
            /// <summary>
            /// The property is named ColIsIsUsedInUserForm, but the column registered for it is
            /// "IsUsedInUserForm", so SQL must use the latter name.
            /// </summary>
            public Database.ColumnDefinition ColIsIsUsedInUserForm { get; private set; }
            public Database.ColumnDefinition ColSequence { get; private set; }
            public Database.ColumnDefinition ColPrjDocSettingId { get; private set; }
            public Database.ColumnDefinition ColProjectId { get; private set; }
            public Database.ColumnDefinition ColTableName { get; private set; }
            public Database.ColumnDefinition ColColumnIndex { get; private set; }
            public Database.ColumnDefinition ColIsRequired { get; private set; }
    
            public TblDs_PrjDocSettingUF() 
            {
                    Name = "TblDs_PrjDocSettingUF";
                    var columnTypeFactory = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;
                    // Id is the primary key without isAutoIncrement, unlike
                    // TblDs_PrjDocSettingUF_Security.
                    ColId = AddColumn("Id", columnTypeFactory.Int32(), false, isPrimaryKey:true);
                ColUserFieldBaseId = AddColumn("UserFieldBaseId", columnTypeFactory.Int32(), false);
                ColIsDisabledOnMobile = AddColumn("IsDisabledOnMobile", columnTypeFactory.Boolean(), false);
                ColIsIsUsedInUserForm = AddColumn("IsUsedInUserForm", columnTypeFactory.Boolean(), false);
                ColSequence = AddColumn("Sequence", columnTypeFactory.Int32(), false);
                ColPrjDocSettingId = AddColumn("PrjDocSettingId", columnTypeFactory.Int32(), false);
                ColProjectId = AddColumn("ProjectId", columnTypeFactory.Int32(), false);
                // TableName is stored as a String and ColumnIndex as an Int32. Nothing in this
                // schema checks that they point to a real table or column.
                ColTableName = AddColumn("TableName", columnTypeFactory.String(), false);
                ColColumnIndex = AddColumn("ColumnIndex", columnTypeFactory.Int32(), false);
                ColIsRequired = AddColumn("IsRequired", columnTypeFactory.Boolean(), false);
            }
        }
}
