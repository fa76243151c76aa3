/*
 * Builds a SQLite SELECT through chained calls and renders it in GetQuery in clause order:
 * columns, FROM, joins, WHERE with optional EXISTS sub-queries, GROUP BY, HAVING, ORDER BY, LIMIT
 * and OFFSET. Conditions added through Where and Having get their placeholder names from the
 * shared ParameterCounter when they are added. GetSqliteParameters collects the values for every
 * placeholder the text can contain, including those of joins and sub-queries. A helper built with
 * isExistsSql renders SELECT 1 and serves as an EXISTS sub-query.
 */
using Microsoft.Data.Sqlite;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LORDAVIO.Client.Database.Sqlite.OperationHelpers {
    public class SelectHelper : DbOperationHelper
    {
        private IList<ColumnDefinition> _selectColumns;
        private IList<OrderByItem> _orderByItems;
        /// <summary>
        /// Each entry is rendered as EXISTS (...) in this WHERE clause, and its parameters are
        /// merged into this helper's.
        /// </summary>
        private IList<SelectHelper> _subExistsSelectHelperList;
        /// <summary>
        /// Zero or less means the clause is left out.
        /// </summary>
        private int _limit = 0;
        private int _offset = 0;
        private ColumnDefinition _groupByColumn;
        private Condition _havingCondition;

        public IList<JoinWrapper> JoinWrappers { get; private set; }

        public bool IsExistsSql { get; private set; }

        private string _distinct = string.Empty;

        /// <summary>
        /// For a sub-query, pass the outer helper's ParameterCounter so both draw from one name
        /// sequence and their merged parameters do not share a name.
        /// </summary>
        public SelectHelper(TableBase mainTable, ParameterCounter parameterCounter = null, bool isExistsSql = false) : base(mainTable, parameterCounter)
        {
            _selectColumns = new List<ColumnDefinition>();
            JoinWrappers = new List<JoinWrapper>();

            _orderByItems = new List<OrderByItem>();

            _subExistsSelectHelperList = new List<SelectHelper>();

            IsExistsSql = isExistsSql;
        }

        public SelectHelper Distinct()
        {
            _distinct = " DISTINCT";

            return this;
        }

        public SelectHelper Select(params ColumnDefinition[] columns)
        {
            _selectColumns.Add(columns);

            return this;
        }

        public SelectHelper InnerJoin(JoinWrapper joinWrapper)
        {
            joinWrapper.Name = "INNER JOIN";

            JoinWrappers.Add(joinWrapper);

            return this;
        }

        public SelectHelper LeftJoin(JoinWrapper joinWrapper)
        {
            // SQLite reads keywords without regard to case, so the mixed case still yields a LEFT
            // JOIN.
            joinWrapper.Name = "Left JOIN";

            JoinWrappers.Add(joinWrapper);

            return this;
        }

        public SelectHelper GroupBy(ColumnDefinition groupByColumn)
        {
            _groupByColumn = groupByColumn;

            return this;
        }

        public SelectHelper Having(Condition condition)
        {
            // Its parameters are named from this helper's counter, as Where names its conditions.
            new List<Condition>().Add(false, ParameterCounter, condition);
            _havingCondition = condition;

            return this;
        }

        public SelectHelper OrderBy(ColumnDefinition column, bool IsDescending)
        {
            _orderByItems.Add(new OrderByItem()
            {
                Column = column,
                IsDescending = IsDescending
            });

            return this;
        }

        public SelectHelper Limit(int limitRows)
        {
            _limit = limitRows;

            return this;
        }

        public SelectHelper Offset(int offset)
        {
            _offset = offset;

            return this;
        }

        public SelectHelper AddExistsSqlSelectHelper(SelectHelper selectHelper)
        {
            _subExistsSelectHelperList.Add(selectHelper);

            return this;
        }

        private string GetSelectColumn(ColumnDefinition column)
        {
            string alias = string.Empty;

            if (!string.IsNullOrEmpty(column.Alias))
            {
                alias = string.Format(" as {0}", column.Alias);
            }

            return string.Format("{0}{1}", column.GetColumnExpression(), alias);
        }

        private string GetOrderByColumn(OrderByItem orderByItem)
        {
            return string.Format("{0}{1}", orderByItem.Column.GetColumnExpression(), orderByItem.IsDescending ? " DESC" : "");
        }

        public override string GetQuery()
        {
            StringBuilder sb = new StringBuilder();
            // Gives "SELECT " or "SELECT DISTINCT ".
            sb.AppendFormat("SELECT{0} ", _distinct);

            if (IsExistsSql)
            {
                // Under EXISTS only whether a row exists counts, so the selected columns are
                // ignored.
                sb.Append(" 1 ");
            }
            else
            {
                string[] selectColumnArray = _selectColumns.Select(x => GetSelectColumn(x)).ToArray();

                string selectColumns = string.Join(", ", selectColumnArray);

                sb.Append(selectColumns);
            }

            sb.AppendFormat(" FROM {0} {1} ", _mainTable.Name, string.IsNullOrEmpty(_mainTable.Alias) ? "" : _mainTable.Alias);

            foreach (JoinWrapper wrapper in JoinWrappers)
            {
                // AppendLine puts each join clause, as built by JoinWrapper.GetJoinSql, on its own
                // line.
                sb.AppendLine(wrapper.GetJoinSql());
            }

            if (_whereConditions.Any() || _subExistsSelectHelperList.Any())
            {
                sb.Append(" WHERE ");

                // Stays empty until plain conditions are written, so with no plain conditions no
                // AND precedes the first EXISTS, and each later EXISTS is joined with AND.
                string strOperand = "";

                if (_whereConditions.Any())
                {
                    strOperand = "AND";

                    string[] selectColumnArray = _whereConditions.ToColumnEqualSqliteParameter();

                    string whereColumns = string.Join(" AND ", selectColumnArray);

                    sb.Append(whereColumns);
                }

                foreach (SelectHelper helper in _subExistsSelectHelperList)
                {
                    sb.AppendFormat(" {0} EXISTS ({1}) ", strOperand, helper.GetQuery());

                    strOperand = "AND";
                }
            }

            if (_groupByColumn != null)
            {
                // Only one grouping column is kept; a later GroupBy call replaces it.
                sb.AppendFormat(" GROUP BY {0} ", _groupByColumn.GetColumnExpression());
            }

            if (_havingCondition != null)
            {
                // The HAVING condition was named by Having, so its placeholder matches the value
                // GetSqliteParameters adds for it.
                sb.AppendFormat(" HAVING {0} ", _havingCondition.ToSql());
            }

            if (_orderByItems.Count > 0)
            {
                string[] selectColumnArray = _orderByItems.Select(x => GetOrderByColumn(x)).ToArray();

                string selectColumns = string.Join(",", selectColumnArray);

                sb.AppendFormat(" ORDER BY {0}", selectColumns);
            }

            // SQLite accepts OFFSET only after LIMIT, and a negative LIMIT means no limit. So
            // Offset(20) without Limit gives " LIMIT -1 OFFSET 20", and Limit(10).Offset(20) gives
            // " LIMIT 10 OFFSET 20".
            if (_limit > 0)
            {
                sb.AppendFormat(" LIMIT {0}", _limit);
            }
            else if (_offset > 0)
            {
                sb.Append(" LIMIT -1");
            }

            if (_offset > 0)
            {
                sb.AppendFormat(" OFFSET {0}", _offset);
            }

            var value = sb.ToString();

            sb = null;

            return value;
        }

        /// <summary>
        /// Gathers values in this order: join conditions, WHERE conditions, HAVING, then each
        /// EXISTS sub-query, which covers every placeholder GetQuery can emit. The Union calls drop
        /// a Condition object added twice, since no Condition type overrides Equals.
        /// </summary>
        public override IList<SqliteParameter> GetSqliteParameters()
        {
            IList<Condition> whereConditions = new List<Condition>();

            foreach (JoinWrapper wrapper in JoinWrappers)
            {
                whereConditions = whereConditions.Union(wrapper.SimpleConditions).ToList();
            }

            whereConditions = whereConditions.Union(_whereConditions).ToList();

            if (_havingCondition != null)
            {
                whereConditions.Add(_havingCondition);
            }

            var selectParameters = whereConditions.GetSqliteParameters();

            foreach (SelectHelper helper in _subExistsSelectHelperList)
            {
                selectParameters = selectParameters.Union(helper.GetSqliteParameters()).ToList();
            }

            return selectParameters;
        }
    }
}
