using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblUsr_PrjEntity : TableBase
    {
        public ColumnDefinition ColId { get; private set; }
        public ColumnDefinition ColProjectId { get; private set; }
        public ColumnDefinition ColName { get; private set; }
        public ColumnDefinition ColCode { get; private set; }
        public ColumnDefinition ColDescription { get; private set; }
        public ColumnDefinition ColType { get; private set; }
        public ColumnDefinition ColStatus { get; private set; }
        public ColumnDefinition ColMembersCode { get; private set; }

        public TblUsr_PrjEntity()
        {
            this.Name = "TblUsr_PrjEntity";
            ICXColumnTypeFactory columnTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            this.ColId = this.AddColumn("Id", columnTypeFactory.Int32(), false, true, false, null);
            this.ColProjectId = this.AddColumn("ProjectId", columnTypeFactory.Int32(), false, false, false, null);
            this.ColName = this.AddColumn("Name", columnTypeFactory.String(), false, false, false, null);
            this.ColCode = this.AddColumn("Code", columnTypeFactory.String(), false, false, false, null);
            this.ColDescription = this.AddColumn("Description", columnTypeFactory.String(), false, false, false, null);
            this.ColType = this.AddColumn("Type", columnTypeFactory.Int32(), false, false, false, null);
            this.ColStatus = this.AddColumn("Status", columnTypeFactory.Int32(), false, false, false, null);
            this.ColMembersCode = this.AddColumn("MembersCode", columnTypeFactory.String(), false, false, false, null);
        }
    }
}
