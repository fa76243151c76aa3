/*
 * Defines the TblSync_SyncTaskObjectId table, with an Int32 Id, an Int32 SyncRequestId and two
 * Int64 columns for an object id and its timestamp, each added once in the constructor.
 */
using LORDAVIO.Client.Database;
namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblSync_SyncTaskObjectId : TableBase
    {       
                
        public ColumnDefinition ColId { get; private set; }
                
        public ColumnDefinition ColSyncRequestId { get; private set; }
                
        public ColumnDefinition ColObjectId { get; private set; }
                
        public ColumnDefinition ColObjectTimestamp { get; private set; }      

        public TblSync_SyncTaskObjectId()
        {
            this.Name = "TblSync_SyncTaskObjectId";

            var tf = CXDatabaseApplication.Current.ColumnTypeFactory;

            // Id is passed true for both the fourth and fifth arguments, as in
            // TblDs_StatusApprover.
            this.ColId = AddColumn("Id", tf.Int32(), false, true, true);
            this.ColSyncRequestId = AddColumn("SyncRequestId", tf.Int32(), false);
            this.ColObjectId = AddColumn("ObjectId", tf.Int64(), false);
            this.ColObjectTimestamp = AddColumn("ObjectTimestamp", tf.Int64(), false);

        }
    }
}
