using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class Tblusr_UserSignature : TableBase
    {
        public ColumnDefinition ColId { get; private set; }
        public ColumnDefinition ColGlobalUserId { get; private set; }
        public ColumnDefinition ColSignatureType { get; private set; }
        public ColumnDefinition ColStatus { get; private set; }

        public Tblusr_UserSignature()
        {
            this.Name = "Tblusr_UserSignature";
            ICXColumnTypeFactory columnTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            this.ColId = this.AddColumn("Id", columnTypeFactory.Int32(), false, true, false, null);
            this.ColGlobalUserId = this.AddColumn("GlobalUserId", columnTypeFactory.Int32(), false, false, false, null);
            this.ColSignatureType = this.AddColumn("SignatureType", columnTypeFactory.Int32(), false, false, false, null);
            this.ColStatus = this.AddColumn("Status", columnTypeFactory.Int32(), false, false, false, null);
        }
    }
}
