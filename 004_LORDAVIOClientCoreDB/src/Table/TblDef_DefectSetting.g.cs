using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDef_DefectSetting : TableBase
    {
        public ColumnDefinition ColId { get; private set; }
        public ColumnDefinition ColProjectName { get; private set; }
        public ColumnDefinition ColTimestamp { get; private set; }
        public ColumnDefinition ColSelectedUserFieldId { get; private set; }
        public ColumnDefinition ColIsAllowPinAnyPlan { get; private set; }

        public TblDef_DefectSetting()
        {
            this.Name = "TblDef_DefectSetting";
            ICXColumnTypeFactory columnTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            this.ColId = this.AddColumn("Id", columnTypeFactory.Int32(), false, true, false, null);
            this.ColProjectName = this.AddColumn("ProjectName", columnTypeFactory.String(), false, false, false, null);
            this.ColTimestamp = this.AddColumn("Timestamp", columnTypeFactory.Int64(), false, false, false, null);
            this.ColSelectedUserFieldId = this.AddColumn("SelectedUserFieldId", columnTypeFactory.Int32(), false, false, false, null);
            this.ColIsAllowPinAnyPlan = this.AddColumn("IsAllowPinAnyPlan", columnTypeFactory.Boolean(), false, false, false, null);
        }
    }
}
