/*
 * One ORDER BY entry: the column and whether it sorts descending.
 */
namespace LORDAVIO.Client.Database.Sqlite.OperationHelpers {
    public class OrderByItem
    {
        public ColumnDefinition Column { get; set; }

        public bool IsDescending { get; set; }
    }

}
