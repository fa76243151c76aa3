/*
 * Describes TblDoc_DocumentSearch as a TableBase with three columns registered through AddColumn,
 * and keeps each ColumnDefinition in a property settable only inside the class.
 */
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDoc_DocumentSearch : TableBase
    {
        public ColumnDefinition ColId { get; private set; }
        public ColumnDefinition ColSearchContent { get; private set; }
        public ColumnDefinition ColTimestamp { get; private set; }

        public TblDoc_DocumentSearch() : base()
        {
            base.Name = "TblDoc_DocumentSearch";
            var typeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            // Id is the only column passed true as the second flag. Both Id and Timestamp use
            // Int64.
            ColId = AddColumn("Id", typeFactory.Int64(), false, true, false);
            // SearchContent passes a length of 2000 to the String type.
            ColSearchContent = AddColumn("SearchContent", typeFactory.String(2000), false, false, false);
            ColTimestamp = AddColumn("Timestamp", typeFactory.Int64(), false, false, false);
        }
      
    }
}
