using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblReg_Annotation : TableBase
    {
        public ColumnDefinition ColId { get; private set; }
        public ColumnDefinition Colpx { get; private set; }
        public ColumnDefinition Colpy { get; private set; }
        public ColumnDefinition ColDocumentId { get; private set; }
        public ColumnDefinition ColRevisionId { get; private set; }

        public TblReg_Annotation()
        {
            this.Name = "TblReg_Annotation";
            ICXColumnTypeFactory columnTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            this.ColId = this.AddColumn("Id", columnTypeFactory.Int32(), false, true, false, null);
            this.Colpx = this.AddColumn("px", columnTypeFactory.Double(), false, false, false, null);
            this.Colpy = this.AddColumn("py", columnTypeFactory.Double(), false, false, false, null);
            this.ColDocumentId = this.AddColumn("DocumentId", columnTypeFactory.Int64(), false, false, false, null);
            this.ColRevisionId = this.AddColumn("RevisionId", columnTypeFactory.Int32(), false, false, false, null);
        }
    }
}
