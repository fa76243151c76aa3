/*
 * Builds an INSERT whose values come from a SELECT of placeholders. Insert names each column's
 * parameter from the helper's counter, GetQuery writes the column list and the placeholder list
 * from the same ordered list, and GetSqliteParameters returns the bound values.
 */
using Microsoft.Data.Sqlite;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LORDAVIO.Client.Database.Sqlite.OperationHelpers
{
    public class InsertHelper : DbOperationHelper
    {
        private IList<Condition> _insertColumns;

        public InsertHelper(TableBase mainTable) : base(mainTable)
        {
            _insertColumns = new List<Condition>();
        }

        public InsertHelper Insert(params SimpleCondition[] columns)
        {
            _insertColumns.Add( false, ParameterCounter, columns);

            return this;
        }

        public override string GetQuery()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("INSERT INTO {0} ", _mainTable.Name);
            sb.Append("(");

            string[] insertArray = _insertColumns.Select(x => x.Column.Name).ToArray();
            string insertColumns = string.Join(",", insertArray);

            sb.Append(insertColumns);
            sb.Append(") ");

            // For columns Qty and Name this gives "INSERT INTO T (Qty,Name) SELECT " plus a line
            // break and "@Qty,@Name". Both lists project _insertColumns in order, so position n of
            // each belongs to the same column.
            sb.AppendLine("SELECT ");
            string[] parameterArray = _insertColumns.Select(x => x.ParameterName).ToArray();
            string insertParameters = string.Join(",", parameterArray);

            sb.Append(insertParameters);

            return sb.ToString();
        }

        public override IList<SqliteParameter> GetSqliteParameters()
        {
            return _insertColumns.GetSqliteParameters();
        }
    }
}
