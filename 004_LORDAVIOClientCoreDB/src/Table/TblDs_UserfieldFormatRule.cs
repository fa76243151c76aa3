/*
 * Defines TblDs_UserfieldFormatRule as a TableBase with eight columns registered in the
 * constructor through AddColumn, with types taken from CXDatabaseApplication.Current's factory.
 * Each ColumnDefinition is kept in a property settable only inside this class.
 */
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDs_UserfieldFormatRule : TableBase
    {

        public ColumnDefinition ColId { get; private set; }
        public ColumnDefinition ColUserfieldBaseId { get; private set; }
        public ColumnDefinition ColOrderIndex { get; private set; }
        public ColumnDefinition ColOperatorType { get; private set; }
        public ColumnDefinition ColMinValue { get; private set; }
        public ColumnDefinition ColMaxValue { get; private set; }
        public ColumnDefinition ColDescription { get; private set; }
        public ColumnDefinition ColColor { get; private set; }
        public TblDs_UserfieldFormatRule()
            : base()
        {
            base.Name = "TblDs_UserfieldFormatRule";
            var typeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            // Id is the only column with true in the second flag position.
            ColId = AddColumn("Id", typeFactory.Int32(), false, true, false);
            ColUserfieldBaseId = AddColumn("UserfieldBaseId", typeFactory.Int32(), false, false, false);
            // OrderIndex and OperatorType are plain Int32 columns.
            ColOrderIndex = AddColumn("OrderIndex", typeFactory.Int32(), false, false, false);
            ColOperatorType = AddColumn("OperatorType", typeFactory.Int32(), false, false, false);
            // MinValue and MaxValue are the only columns here that use the factory's Decimal type.
            ColMinValue = AddColumn("MinValue", typeFactory.Decimal(), false, false, false);
            ColMaxValue = AddColumn("MaxValue", typeFactory.Decimal(), false, false, false);
            ColDescription = AddColumn("Description", typeFactory.String(), false, false, false);
            // Color is kept as a String column, like Description.
            ColColor = AddColumn("Color", typeFactory.String(), false, false, false);

        }


    }
}
