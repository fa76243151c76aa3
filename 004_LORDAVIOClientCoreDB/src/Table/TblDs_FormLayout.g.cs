using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDs_FormLayout : TableBase
    {
        public ColumnDefinition ColId { get; private set; }
        public ColumnDefinition ColPrjDocSettingId { get; private set; }
        public ColumnDefinition ColPrjUserId { get; private set; }
        public ColumnDefinition ColIsViewable { get; private set; }
        public ColumnDefinition ColTimestamp { get; private set; }
        public ColumnDefinition ColLayoutFormat { get; private set; }
        public ColumnDefinition ColRowStatus { get; private set; }

        public TblDs_FormLayout()
        {
            this.Name = "TblDs_FormLayout";
            ICXColumnTypeFactory columnTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            this.ColId = this.AddColumn("Id", columnTypeFactory.Int32(), false, true, true, null);
            this.ColPrjDocSettingId = this.AddColumn("PrjDocSettingId", columnTypeFactory.Int32(), false, false, false, null);
            this.ColPrjUserId = this.AddColumn("PrjUserId", columnTypeFactory.Int32(), false, false, false, null);
            this.ColIsViewable = this.AddColumn("IsViewable", columnTypeFactory.Boolean(), false, false, false, null);
            this.ColTimestamp = this.AddColumn("Timestamp", columnTypeFactory.Int64(), false, false, false, null);
            this.ColLayoutFormat = this.AddColumn("LayoutFormat", columnTypeFactory.String(), false, false, false, null);
            this.ColRowStatus = this.AddColumn("RowStatus", columnTypeFactory.Int32(), false, false, false, null);
        }
    }
}
