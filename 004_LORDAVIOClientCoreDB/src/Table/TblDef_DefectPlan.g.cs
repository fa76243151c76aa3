using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDef_DefectPlan : TableBase
    {
        public ColumnDefinition ColId { get; private set; }
        public ColumnDefinition ColRevisionId { get; private set; }
        public ColumnDefinition ColOrderIndex { get; private set; }
        public ColumnDefinition ColCategoryId { get; private set; }
        public ColumnDefinition ColSettingId { get; private set; }
        public ColumnDefinition ColTimestamp { get; private set; }

        public TblDef_DefectPlan()
        {
            this.Name = "TblDef_DefectPlan";
            ICXColumnTypeFactory columnTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            this.ColId = this.AddColumn("Id", columnTypeFactory.Int32(), false, true, false, null);
            this.ColRevisionId = this.AddColumn("RevisionId", columnTypeFactory.Int32(), false, false, false, null);
            this.ColOrderIndex = this.AddColumn("OrderIndex", columnTypeFactory.Int32(), false, false, false, null);
            this.ColCategoryId = this.AddColumn("CategoryId", columnTypeFactory.Int32(), false, false, false, null);
            this.ColSettingId = this.AddColumn("SettingId", columnTypeFactory.Int32(), false, false, false, null);
            this.ColTimestamp = this.AddColumn("Timestamp", columnTypeFactory.Int64(), false, false, false, null);
        }
    }
}
