/*
 * Defines the TblDoc_UserfieldOptionValue table, adding four columns in its constructor and
 * holding each in a property that only the constructor sets. The factory comes from
 * CXDatabaseApplication.Current, which must be set before an instance is created.
 */
using LORDAVIO.Client.Database;
namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDoc_UserfieldOptionValue : TableBase
    {
        public ColumnDefinition ColId { get; private set; }
        
        public ColumnDefinition ColUserfieldOptionId { get; private set; }
        
        public ColumnDefinition ColUserfieldValueId { get; private set; }
        
        public ColumnDefinition ColUserfieldOptionCode { get; private set; }
        

        public TblDoc_UserfieldOptionValue()
        {
            this.Name = "TblDoc_UserfieldOptionValue";

            var tf = CXDatabaseApplication.Current.ColumnTypeFactory;

            this.ColId = AddColumn("Id", tf.Int32(), false, true);
            this.ColUserfieldOptionId = AddColumn("UserfieldOptionId", tf.Int32(), false);
            this.ColUserfieldValueId = AddColumn("UserfieldValueId", tf.Int32(), false);
            // Beside the Int32 UserfieldOptionId, a text UserfieldOptionCode column is kept; it is
            // the only string column in this table.
            this.ColUserfieldOptionCode = AddColumn("UserfieldOptionCode", tf.String(), false);
            
        }

    }
}
