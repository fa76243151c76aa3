/*
 * Defines TblUsr_ExternalUser as a TableBase with fourteen columns registered in the constructor.
 * Column types come from the factory on CXDatabaseApplication.Current, which must be set before
 * the class is instantiated. Each ColumnDefinition is kept in a property that only this class can
 * set. The AddColumn calls run in a different order from the property declarations.
 */
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblUsr_ExternalUser : TableBase
    {
        public ColumnDefinition ColId { get; private set; }      
        public ColumnDefinition ColExternalUserCode { get; private set; }
        public ColumnDefinition ColFirstName { get; private set; }
        public ColumnDefinition ColLastName { get; private set; }
        public ColumnDefinition ColDisplayName { get; private set; }
        public ColumnDefinition ColStatus { get; private set; }
        public ColumnDefinition ColContactId { get; private set; }
        public ColumnDefinition ColPrjCompanyId { get; private set; }
        public ColumnDefinition ColEmailAddress { get; private set; }
        public ColumnDefinition ColUserInitial { get; private set; }
        public ColumnDefinition ColTitle { get; private set; }
        public ColumnDefinition ColTimestamp { get; private set; }
        public ColumnDefinition ColType { get; private set; }
        public ColumnDefinition ColProjectId { get; private set; }
        public TblUsr_ExternalUser()
            : base()
        {
            base.Name = "TblUsr_ExternalUser";
            var typeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            // Id is the only column passed true in the second flag position.
            ColId = AddColumn("Id", typeFactory.Int32(), false, true, false);
            // Timestamp is registered second, right after Id, although its property is declared
            // near the end. It is an Int64, wider than the Int32 ids.
            ColTimestamp = AddColumn("Timestamp", typeFactory.Int64(), false, false, false);
            ColExternalUserCode = AddColumn("ExternalUserCode", typeFactory.String(), false, false, false);
            ColFirstName = AddColumn("FirstName", typeFactory.String(), false, false, false);
            ColLastName = AddColumn("LastName", typeFactory.String(), false, false, false);
            ColDisplayName = AddColumn("DisplayName", typeFactory.String(), false, false, false);
            // Status, ContactId and PrjCompanyId all use Int32.
            ColStatus = AddColumn("Status", typeFactory.Int32(), false, false, false);
            ColContactId = AddColumn("ContactId", typeFactory.Int32(), false, false, false);
            ColPrjCompanyId = AddColumn("PrjCompanyId", typeFactory.Int32(), false, false, false);
            // EmailAddress, UserInitial and Title follow as String columns with no length given.
            ColEmailAddress = AddColumn("EmailAddress", typeFactory.String(), false, false, false);
            ColUserInitial = AddColumn("UserInitial", typeFactory.String(), false, false, false);
            ColTitle = AddColumn("Title", typeFactory.String(), false, false, false);
            // Type is the only column in this table that uses the factory's Int16 type.
            ColType = AddColumn("Type", typeFactory.Int16(), false, false, false);
            // ProjectId is registered last, as an Int32.
            ColProjectId = AddColumn("ProjectId", typeFactory.Int32(), false, false, false);
        }
    }
}
