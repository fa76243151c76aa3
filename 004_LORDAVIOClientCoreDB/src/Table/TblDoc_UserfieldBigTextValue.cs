/*
 * Defines the TblDoc_UserfieldBigTextValue table: an Int32 Id and a single Value column, both
 * added in the constructor through the current application's column type factory.
 */
using LORDAVIO.Client.Database;
namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDoc_UserfieldBigTextValue : TableBase
    {
        public ColumnDefinition ColId { get; private set; }        
        public ColumnDefinition ColValue { get; private set; }


        public TblDoc_UserfieldBigTextValue()
        {
            this.Name = "TblDoc_UserfieldBigTextValue";

            var tf = CXDatabaseApplication.Current.ColumnTypeFactory;

            this.ColId = AddColumn("Id", tf.Int32(), false, true);
            // tf.StringMax is used here instead of the tf.String(4000) that TblDoc_UserfieldValue
            // uses for its TextValue column.
            this.ColValue = AddColumn("Value", tf.StringMax(), false);

        }

    }
}
