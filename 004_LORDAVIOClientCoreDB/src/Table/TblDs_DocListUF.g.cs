using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDs_DocListUF : TableBase
    {
        public ColumnDefinition ColUserFieldBaseId { get; private set; }
        public ColumnDefinition ColIsApplyToAllDocType { get; private set; }
        public ColumnDefinition Id { get; private set; }
        public ColumnDefinition ColDocListMode { get; private set; }
        public ColumnDefinition ColRestrictPrjDocSettingIdStr { get; private set; }

        public TblDs_DocListUF()
        {
            this.Name = "TblDs_DocListUF";
            ICXColumnTypeFactory columnTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            this.Id = this.AddColumn("Id", columnTypeFactory.Int32(), false, true, false, null);
            this.ColUserFieldBaseId = this.AddColumn("UserFieldBaseId", columnTypeFactory.Int32(), false, false, false, null);
            this.ColIsApplyToAllDocType = this.AddColumn("IsApplyToAllDocType", columnTypeFactory.Boolean(), false, false, false, null);
            this.ColDocListMode = this.AddColumn("DocListMode", columnTypeFactory.Int32(), false, false, false, null);
            this.ColRestrictPrjDocSettingIdStr = this.AddColumn("RestrictPrjDocSettingIdStr", columnTypeFactory.String(), false, false, false, null);
        }
    }
}
