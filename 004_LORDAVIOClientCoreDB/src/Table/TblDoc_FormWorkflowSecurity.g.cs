using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDoc_FormWorkflowSecurity : TableBase
    {
        public ColumnDefinition ColId { get; private set; }
        public ColumnDefinition ColFormWorkflowId { get; private set; }
        public ColumnDefinition ColPrjUserId { get; private set; }
        public ColumnDefinition ColIsViewable { get; set; }
        public ColumnDefinition ColPrjDocSettingId { get; set; }

        public TblDoc_FormWorkflowSecurity()
        {
            this.Name = "TblDoc_FormWorkflowSecurity";
            ICXColumnTypeFactory columnTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            this.ColId = this.AddColumn("Id", columnTypeFactory.Int32(), false, true, true, null);
            this.ColFormWorkflowId = this.AddColumn("FormWorkflowId", columnTypeFactory.Int32(), false, false, false, null);
            this.ColPrjUserId = this.AddColumn("PrjUserId", columnTypeFactory.Int32(), false, false, false, null);
            this.ColPrjDocSettingId = this.AddColumn("PrjDocSettingId", columnTypeFactory.Int32(), false, false, false, null);
            this.ColIsViewable = this.AddColumn("IsViewable", columnTypeFactory.Boolean(), false, false, false, null);
        }
    }
}
