/*
 * Defines TblDs_UserfieldDefaultValue as a TableBase whose four Int32 and String columns come from
 * the column-type factory. Each resulting ColumnDefinition is stored in a property that only this
 * class can set.
 */
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDs_UserfieldDefaultValue: TableBase
    {

        public ColumnDefinition ColId { get; private set; }
        public ColumnDefinition ColUserfieldBaseId { get; private set; }
        public ColumnDefinition ColRowIndex { get; private set; }
        public ColumnDefinition ColDefaultValue { get; private set; }

        public TblDs_UserfieldDefaultValue()
            : base()
        {
            base.Name = "TblDs_UserfieldDefaultValue";
            var typeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            // Id alone gets true as the second flag, the same pattern the other table classes use
            // for their Id.
            ColId = AddColumn("Id", typeFactory.Int32(), false, true, false);
            ColUserfieldBaseId = AddColumn("UserfieldBaseId", typeFactory.Int32(), false, false, false);
            ColRowIndex = AddColumn("RowIndex", typeFactory.Int32(), false, false, false);
            // DefaultValue uses String with no length argument.
            ColDefaultValue = AddColumn("DefaultValue", typeFactory.String(), false, false, false);
        }


    }
}
