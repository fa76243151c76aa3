using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDoc_FormWorkflow : TableBase
    {
        public ColumnDefinition ColId { get; private set; }
        public ColumnDefinition ColName { get; private set; }
        public ColumnDefinition ColStatus { get; private set; }
        public ColumnDefinition ColPrjDocSettingId { get; set; }

        public TblDoc_FormWorkflow()
        {
            this.Name = "TblDoc_FormWorkflow";
            ICXColumnTypeFactory columnTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            this.ColId = this.AddColumn("Id", columnTypeFactory.Int32(), false, true, false, null);
            this.ColName = this.AddColumn("Name", columnTypeFactory.String(), false, false, false, null);
            this.ColStatus = this.AddColumn("Status", columnTypeFactory.Int32(), false, false, false, null);
            this.ColPrjDocSettingId = this.AddColumn("PrjDocSettingId", columnTypeFactory.Int32(), false, false, false, null);
        }
    }
}
