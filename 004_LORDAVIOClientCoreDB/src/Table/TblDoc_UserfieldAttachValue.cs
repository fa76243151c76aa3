/*
 * Defines the TblDoc_UserfieldAttachValue table with three Int32 columns. The constructor names
 * the table, reads the column type factory from CXDatabaseApplication.Current and keeps each added
 * column in a privately set property.
 */
using LORDAVIO.Client.Database;
namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDoc_UserfieldAttachValue : TableBase
    {
        public ColumnDefinition ColId { get; private set; }
        
        public ColumnDefinition ColAttachmentId { get; private set; }
        
        public ColumnDefinition ColUserfieldValueId { get; private set; }
        

        public TblDoc_UserfieldAttachValue()
        {
            this.Name = "TblDoc_UserfieldAttachValue";

            var tf = CXDatabaseApplication.Current.ColumnTypeFactory;

            // Only Id is passed a trailing true; the other two columns pass false alone.
            this.ColId = AddColumn("Id", tf.Int32(), false, true);
            this.ColAttachmentId = AddColumn("AttachmentId", tf.Int32(), false);
            this.ColUserfieldValueId = AddColumn("UserfieldValueId", tf.Int32(), false);
            
        }

    }
}
