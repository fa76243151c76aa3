using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDs_StatusAction_Security : TableBase
    {
        public ColumnDefinition ColId { get; private set; }
        public ColumnDefinition ColStatusActionId { get; private set; }
        public ColumnDefinition ColPrjUserId { get; private set; }
        public ColumnDefinition ColIsViewable { get; private set; }
        public ColumnDefinition ColCanViewAuthor { get; private set; }
        public ColumnDefinition ColCanViewNotAuthor { get; private set; }

        public TblDs_StatusAction_Security()
        {
            this.Name = "TblDs_StatusAction_Security";
            ICXColumnTypeFactory columnTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            this.ColId = this.AddColumn("Id", columnTypeFactory.Int32(), false, true, true, null);
            this.ColStatusActionId = this.AddColumn("StatusActionId", columnTypeFactory.Int32(), false, false, false, null);
            this.ColPrjUserId = this.AddColumn("PrjUserId", columnTypeFactory.Int32(), false, false, false, null);
            this.ColIsViewable = this.AddColumn("IsViewable", columnTypeFactory.Boolean(), false, false, false, null);
            this.ColCanViewAuthor = this.AddColumn("CanViewAuthor", columnTypeFactory.Boolean(), false, false, false, null);
            this.ColCanViewNotAuthor = this.AddColumn("CanViewNotAuthor", columnTypeFactory.Boolean(), false, false, false, null);
        }
    }
}
