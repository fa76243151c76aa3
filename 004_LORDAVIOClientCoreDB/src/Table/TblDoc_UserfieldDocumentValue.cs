/*
 * Defines the TblDoc_UserfieldDocumentValue table, whose constructor names it and adds Id,
 * DocumentId and UserfieldValueId through the column type factory of
 * CXDatabaseApplication.Current.
 */
using LORDAVIO.Client.Database;
namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDoc_UserfieldDocumentValue : TableBase
    {
        public ColumnDefinition ColId { get; private set; }
        
        public ColumnDefinition ColDocumentId { get; private set; }
        
        public ColumnDefinition ColUserfieldValueId { get; private set; }
        

        public TblDoc_UserfieldDocumentValue()
        {
            this.Name = "TblDoc_UserfieldDocumentValue";

            var tf = CXDatabaseApplication.Current.ColumnTypeFactory;

            this.ColId = AddColumn("Id", tf.Int32(), false, true);
            // DocumentId is Int64 while the two other columns are Int32, matching the type of
            // DocumentId in TblDoc_UserfieldValue.
            this.ColDocumentId = AddColumn("DocumentId", tf.Int64(), false);
            this.ColUserfieldValueId = AddColumn("UserfieldValueId", tf.Int32(), false);
            
        }

    }
}
