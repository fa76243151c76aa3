using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDs_DocumentStatusGroup : TableBase
    {
        public ColumnDefinition ColId { get; private set; }
        public ColumnDefinition ColName { get; private set; }
        public ColumnDefinition ColColor { get; private set; }
        public ColumnDefinition ColCategoryType { get; private set; }
        public ColumnDefinition ColLateColor { get; private set; }
        public ColumnDefinition ColDueInDayColor { get; private set; }
        public ColumnDefinition ColDueInDays { get; private set; }
        public ColumnDefinition ColRowStatus { get; private set; }

        public TblDs_DocumentStatusGroup()
        {
            this.Name = "TblDs_DocumentStatusGroup";
            ICXColumnTypeFactory columnTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            this.ColId = this.AddColumn("Id", columnTypeFactory.Int64(), false, true, false, null);
            this.ColName = this.AddColumn("Name", columnTypeFactory.String(), false, false, false, null);
            this.ColColor = this.AddColumn("Color", columnTypeFactory.String(), false, false, false, null);
            this.ColCategoryType = this.AddColumn("CategoryType", columnTypeFactory.Int32(), false, false, false, null);
            this.ColLateColor = this.AddColumn("LateColor", columnTypeFactory.String(), false, false, false, null);
            this.ColDueInDayColor = this.AddColumn("DueInDayColor", columnTypeFactory.String(), false, false, false, null);
            this.ColDueInDays = this.AddColumn("DueInDays", columnTypeFactory.Int32(), false, false, false, null);
            this.ColRowStatus = this.AddColumn("RowStatus", columnTypeFactory.Int32(), false, false, false, null);
        }
    }
}
