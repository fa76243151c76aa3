using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Database.Sqlite.OperationHelpers {
    /// <summary>
    /// Hands out unique parameter names per column name, so one column used twice in a
    /// statement does not bind two values to one name.
    /// </summary>
    public class ParameterCounter
    {
        private IList<ColumnCounter> _columnCounters = new List<ColumnCounter>();

        public string GetParameterName(ColumnDefinition column)
        {
            // Columns are matched by column name alone, not by reference or table, so two
            // ColumnDefinition objects with the same column name share one count.
            ColumnCounter counter = _columnCounters.FirstOrDefault(x => x.Column.Name == column.Name);

            if (counter == null)
            {
                _columnCounters.Add(new ColumnCounter()
                {
                    Column = column,
                    Count = 1
                });

                return string.Format("@{0}", column.Name);
            }
            else
            {
                // The first use is "@Qty", then "@Qty_1", "@Qty_2": Count starts at 1 and goes up
                // after each repeat use. Names carry no table name, so same-named columns from
                // different tables share one count and so still get distinct names.
                return string.Format("@{0}_{1}", column.Name, counter.Count++);
            }
        }
    }

    public class ColumnCounter
    {
        public ColumnDefinition Column { get; set; }

        public int Count { get; set; }
    }
}
