/*
 * Builds an UPDATE. Update names each assigned column's placeholder and Where adds filter
 * conditions, both from the same ParameterCounter. GetQuery joins the SET items with commas and
 * the WHERE items with AND. With no WHERE conditions the WHERE clause is left out and the
 * statement applies to every row.
 */
using Microsoft.Data.Sqlite;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LORDAVIO.Client.Database.Sqlite.OperationHelpers
{
    public class UpdateHelper : DbOperationHelper
    {
        private IList<Condition> _updateColumns;

        public UpdateHelper(TableBase mainTable) : base(mainTable)
        {
            _updateColumns = new List<Condition>();
        }

        public UpdateHelper Update(params SimpleCondition[] columns)
        {
            // Sharing the counter with Where means a column both set and filtered, such as Id,
            // gets two names in call order, @Id then @Id_1, so the two values stay apart.
            _updateColumns.Add(false, ParameterCounter, columns);

            return this;
        }


        public override string GetQuery()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("UPDATE {0} ", _mainTable.Name);
            sb.Append("SET ");

            string[] updateArray = _updateColumns.ToColumnEqualSqliteParameter();
            string updateColumns = string.Join(",", updateArray);

            sb.Append(updateColumns);

            if (_whereConditions.Count > 0)
            {
                sb.Append(" WHERE ");
                string[] whereArray = _whereConditions.ToColumnEqualSqliteParameter();
                string whereColumns = string.Join(" AND ", whereArray);

                sb.Append(whereColumns);
            }

            var value = sb.ToString();

            sb = null;

            return value;
        }

        public override IList<SqliteParameter> GetSqliteParameters()
        {
            // SET values come first, then WHERE values.
            return _updateColumns.GetSqliteParameters().Union(_whereConditions.GetSqliteParameters()).ToList();
        }
    }
}
