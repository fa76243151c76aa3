using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDs_SignatureUF : TableBase
    {
        public ColumnDefinition ColUserFieldBaseId { get; private set; }
        public ColumnDefinition ColSignatureType { get; private set; }
        public ColumnDefinition Id { get; private set; }

        public TblDs_SignatureUF()
        {
            this.Name = "TblDs_SignatureUF";
            ICXColumnTypeFactory columnTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            this.Id = this.AddColumn("Id", columnTypeFactory.Int32(), false, true, false, null);
            this.ColUserFieldBaseId = this.AddColumn("UserFieldBaseId", columnTypeFactory.Int32(), false, false, false, null);
            this.ColSignatureType = this.AddColumn("SignatureType", columnTypeFactory.Int32(), false, false, false, null);
        }
    }
}
