/*
 * Defines the TblDoc_ContactPrjEntityValue table: the constructor sets its name and adds four
 * columns. Each ColumnDefinition is kept in a property whose setter is private, so the set of
 * columns is fixed once construction ends.
 */
using LORDAVIO.Client.Database;
namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDoc_ContactPrjEntityValue : TableBase
    {

        public ColumnDefinition ColId { get; private set; }

        public ColumnDefinition ColPrjEntityId { get; private set; }

        public ColumnDefinition ColPrjEntityCode { get; private set; }

        public ColumnDefinition ColUserfieldValueId { get; private set; }


        public TblDoc_ContactPrjEntityValue()
        {
            this.Name = "TblDoc_ContactPrjEntityValue";

            var tf = CXDatabaseApplication.Current.ColumnTypeFactory;

            this.ColId = AddColumn("Id", tf.Int32(), false, true);
            this.ColPrjEntityId = AddColumn("PrjEntityId", tf.Int32(), false);
            // PrjEntityCode is the only text column here, stored beside the numeric PrjEntityId.
            this.ColPrjEntityCode = AddColumn("PrjEntityCode", tf.String(), false);
            this.ColUserfieldValueId = AddColumn("UserfieldValueId", tf.Int32(), false);

        }

    }
}
