using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDs_GPSUF : TableBase
    {
        public ColumnDefinition Id { get; private set; }
        public ColumnDefinition ColUserFieldBaseId { get; private set; }
        public ColumnDefinition ColColor { get; private set; }
        public ColumnDefinition ColDisplayMode { get; private set; }

        public TblDs_GPSUF()
        {
            this.Name = "TblDs_GPSUF";
            ICXColumnTypeFactory columnTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            this.Id = this.AddColumn("Id", columnTypeFactory.Int32(), false, true, false, null);
            this.ColUserFieldBaseId = this.AddColumn("UserFieldBaseId", columnTypeFactory.Int32(), false, false, false, null);
            this.ColColor = this.AddColumn("Color", columnTypeFactory.String(), false, false, false, null);
            this.ColDisplayMode = this.AddColumn("DisplayMode", columnTypeFactory.Int32(), false, false, false, null);
        }
    }
}
