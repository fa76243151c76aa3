/*
 * Defines the TblUsr_TransmittalDoc table with two Int64 columns, Id and DocumentId, added in the
 * constructor.
 */
using LORDAVIO.Client.Database;
namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblUsr_TransmittalDoc : TableBase
    {

        public ColumnDefinition ColId { get; private set; }
        public ColumnDefinition ColDocumentId { get; private set; }
        

        public TblUsr_TransmittalDoc()
        {
            this.Name = "TblUsr_TransmittalDoc";

            var tf = CXDatabaseApplication.Current.ColumnTypeFactory;

            // Id is Int64 here, unlike the Int32 Id of the other tables in this set.
            this.ColId = AddColumn("Id", tf.Int64(), false, true);
            this.ColDocumentId = AddColumn("DocumentId", tf.Int64(), false);
            
        }

    }
}
