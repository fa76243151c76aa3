using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDoc_UserfieldPinValue : TableBase
    {
        public ColumnDefinition ColId { get; private set; }
        public ColumnDefinition ColLatitude { get; private set; }
        public ColumnDefinition ColLongitude { get; private set; }

        public TblDoc_UserfieldPinValue()
        {
            this.Name = "TblDoc_UserfieldPinValue";
            ICXColumnTypeFactory columnTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            this.ColId = this.AddColumn("Id", columnTypeFactory.Int32(), false, true, false, null);
            this.ColLatitude = this.AddColumn("Latitude", columnTypeFactory.Decimal(), false, false, false, false, "0");
            this.ColLongitude = this.AddColumn("Longitude", columnTypeFactory.Decimal(), false, false, false, false, "0");
        }
    }
}
