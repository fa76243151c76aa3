/*
 * Defines the TblDoc_UserfieldValue table, the widest of the Doc tables here, with eighteen
 * columns added in its constructor through the column type factory of
 * CXDatabaseApplication.Current. Each row carries a DocumentId plus typed value columns (text,
 * decimal number, date-time, latitude and longitude, two Boolean flags) and several Int32
 * reference columns. Every column property has a private setter, so callers can read the
 * definitions but cannot swap them.
 */
using LORDAVIO.Client.Database;
namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDoc_UserfieldValue : TableBase
    {
        public ColumnDefinition ColId { get; private set; }
        
        public ColumnDefinition ColDocumentId { get; private set; }
        
        public ColumnDefinition ColPrjDocSettingUserFieldId { get; private set; }
        
        public ColumnDefinition ColTableName { get; private set; }
        
        public ColumnDefinition ColRowIndex { get; private set; }
        
        public ColumnDefinition ColTextValue { get; private set; }
        
        public ColumnDefinition ColNumberValue { get; private set; }
        
        public ColumnDefinition ColDateTimeValue { get; private set; }
        
        public ColumnDefinition ColLatitude { get; private set; }
        
        public ColumnDefinition ColLongitude { get; private set; }
        
        public ColumnDefinition ColHasValue { get; private set; }
        
        public ColumnDefinition ColIsInherited { get; private set; }
        
        public ColumnDefinition ColBigTextId { get; private set; }
        
        public ColumnDefinition ColUFValue { get; private set; }
        
        public ColumnDefinition ColRowStatus { get; private set; }
        
        public ColumnDefinition ColUserSignatureId { get; private set; }
                
        public ColumnDefinition ColUserfieldPinValueId { get; private set; }
                
        public ColumnDefinition ColUserfieldPolygonValueId { get; private set; }
        

        public TblDoc_UserfieldValue()
        {
            this.Name = "TblDoc_UserfieldValue";

            var tf = CXDatabaseApplication.Current.ColumnTypeFactory;

            this.ColId = AddColumn("Id", tf.Int32(), false, true);
            // DocumentId is Int64, unlike the Int32 Id of this table.
            this.ColDocumentId = AddColumn("DocumentId", tf.Int64(), false);
            this.ColPrjDocSettingUserFieldId = AddColumn("PrjDocSettingUserFieldId", tf.Int32(), false);
            // TableName passes 100 to tf.String, while TextValue and UFValue below pass 4000.
            this.ColTableName = AddColumn("TableName", tf.String(100), false);
            this.ColRowIndex = AddColumn("RowIndex", tf.Int32(), false);
            this.ColTextValue = AddColumn("TextValue", tf.String(4000), false);
            this.ColNumberValue = AddColumn("NumberValue", tf.Decimal(), false);
            this.ColDateTimeValue = AddColumn("DateTimeValue", tf.DateTime(), false);
            // Latitude and Longitude use tf.Decimal like NumberValue, not a floating-point type.
            this.ColLatitude = AddColumn("Latitude", tf.Decimal(), false);
            this.ColLongitude = AddColumn("Longitude", tf.Decimal(), false);
            this.ColHasValue = AddColumn("HasValue", tf.Boolean(), false);
            this.ColIsInherited = AddColumn("IsInherited", tf.Boolean(), false);
            // BigTextId is Int32, the same type as Id in TblDoc_UserfieldBigTextValue.
            this.ColBigTextId = AddColumn("BigTextId", tf.Int32(), false);
            this.ColUFValue = AddColumn("UFValue", tf.String(4000), false);
            this.ColRowStatus = AddColumn("RowStatus", tf.Int32(), false);
            this.ColUserSignatureId = AddColumn("UserSignatureId", tf.Int32(), false);
            // The last two columns use the seven-argument AddColumn form, passing false for the
            // three extra flags and the string "0" as the final argument; no other column in this
            // table does.
            this.ColUserfieldPinValueId = AddColumn("UserfieldPinValueId", tf.Int32(), false, false, false, false, "0");
            this.ColUserfieldPolygonValueId = AddColumn("UserfieldPolygonValueId", tf.Int32(), false, false, false, false, "0");
        }

    }
}
