/*
 * Models SQL conditions for the statement builders. Each Condition renders a fragment through
 * ToSql and returns the values its placeholders need through GetSqliteParameters;
 * placeholder-based kinds get their ParameterName through SetParameterName before either call.
 * Simple, LIKE and custom conditions bind values as parameters, IN and NOT IN lists write their
 * values into the SQL text, and two-column conditions compare expressions without values. A
 * sub-query condition renders another SelectHelper, and ConditionWrapper nests conditions under
 * one operator.
 */
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace LORDAVIO.Client.Database.Sqlite.OperationHelpers {
    public abstract class Condition
    {
        public object FirstValue { get; set; }

        public ColumnDefinition Column { get; private set; }

        protected bool _isColumnUpper;

        /// <summary>
        /// Null until SetParameterName runs. SimpleCondition and LikeCondition both print and bind
        /// this name, so it must be set first.
        /// </summary>
        public string ParameterName { get; private set; }

        /// <summary>
        /// Left-hand text of the condition: an explicit name when one is given, else the column's
        /// expression.
        /// </summary>
        protected string ConditionName { get; private set; }

        public bool IsTwoColumns { get; private set; }

        protected string RightColumnExpression { get; private set; }

        public bool IsColumnUpper
        {
            set
            {
                _isColumnUpper = value;
            }
        }

        public virtual void SetParameterName(string paramenterName)
        {
            this.ParameterName = paramenterName;
        }

        protected Condition(ColumnDefinition column, object firstValue, string conditionname="")
        {
            IsTwoColumns = false;
            this.Column = column;
            this.FirstValue = firstValue;

            // An empty conditionname with a column uses the column's expression. With a null
            // column the given name is kept, even when it is empty.
            if (string.IsNullOrEmpty(conditionname) && Column != null)
            {
                this.ConditionName = column.GetColumnExpression();
            }
            else
            {
                this.ConditionName = conditionname;
            }
        }

        /// <summary>
        /// Column and FirstValue stay null here, so these conditions carry no bound value. If
        /// either column is null, both expressions stay null.
        /// </summary>
        protected Condition(ColumnDefinition column, ColumnDefinition rightColumn)
        {
            IsTwoColumns = true;

            if (column != null && rightColumn != null)
            {
                this.ConditionName = column.GetColumnExpression();
                this.RightColumnExpression = rightColumn.GetColumnExpression();
            }
        }

        public abstract string ToSql();

        public abstract IList<SqliteParameter> GetSqliteParameters();
    }

    public class ConditionWrapper : Condition
    {
        public IList<Condition> Conditions { get; set; }

        private string _operand = string.Empty;

        /// <summary>
        /// With null, null the call binds to the two-column constructor, since ColumnDefinition is
        /// more specific than object, so Column stays null and ConditionName is not used.
        /// </summary>
        public ConditionWrapper(string operand) : base(null, null)
        {
            _operand = operand;

            Conditions = new List<Condition>();
        }

        public void Add(Condition condition)
        {
            Conditions.Add(condition);
        }

        public override string ToSql()
        {
            StringBuilder sb = new StringBuilder();

            if (Conditions.Any())
            {
                sb.Append("(");
                // Children are joined by the operand inside parentheses: with "OR" and children a
                // = @a and b = @b the result is "(a = @a OR b = @b)". With no children it is an
                // empty string.
                sb.Append(string.Join(string.Format(" {0} ", _operand), Conditions.Select(x => x.ToSql()).ToArray()));
                sb.Append(")");
            }

            var value = sb.ToString();

            sb = null;

            return value;
        }

        public override IList<SqliteParameter> GetSqliteParameters()
        {
            List<SqliteParameter> parameters = new List<SqliteParameter>();

            // Values come in child order, so nested wrappers flatten into one list.
            foreach (Condition condition in Conditions)
            {
                foreach (SqliteParameter para in condition.GetSqliteParameters())
                {
                    parameters.Add(para);
                }
            }

            return parameters;
        }
    }

    public class CustomCondition : Condition
    {
        /// <summary>
        /// Maps each generated name to its value; SetParameterName fills it.
        /// </summary>
        protected Dictionary<string, object> _paras = new Dictionary<string, object>();

        private string _conditionExpression;

        private object[] _values;

        public CustomCondition(ColumnDefinition column, string conditionName, string conditionExpression, params object[] values) : base(column, null, conditionName)
        {
            _conditionExpression = conditionExpression;

            _values = values;
        }

        public override void SetParameterName(string paramenterName)
        {
            base.SetParameterName(paramenterName);

            int j = 0;

            if (_values != null)
            {
                foreach (var value in _values)
                {
                    _paras.Add($"{paramenterName}_{j}", value);

                    j++;
                }
            }
        }

        public override string ToSql()
        {
            IList<string> names = new List<string> { ConditionName };

            Utilities.ForEach(_paras.Keys, new Action<string>(x => names.Add(x)));

            // The expression is a format string: {0} gets ConditionName, and {1}, {2} and so on
            // get the generated names in the order the dictionary lists its keys. So "{0} BETWEEN
            // {1} AND {2}" can give "Qty BETWEEN @Qty_0 AND @Qty_1".
            return string.Format(_conditionExpression, names.ToArray());
        }

        public override IList<SqliteParameter> GetSqliteParameters()
        {
            // Only the generated names are bound, not ParameterName itself, each typed by the
            // column's DotNetDbType, so the column must not be null.
            return _paras.Select(para => new SqliteParameter(para.Key, Column.ColumnType.DotNetDbType) { Value = para.Value }).ToList();
        }
    }

    /// <summary>
    /// Writes its values straight into the SQL as literals, so it binds no parameters.
    /// </summary>
    public class InCondition : Condition
    {
        private object[] _values;

        public InCondition(ColumnDefinition column, string conditionName, params object[] values) : base(column, null, conditionName)
        {
            _values = values;
        }

        public override string ToSql()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("{0} IN (", ConditionName);

            // The first value's type decides quoting for the whole list, so an empty array throws
            // IndexOutOfRangeException. Strings get single quotes with inner quotes doubled, so
            // "O'Brien" and "Lee" give Name IN ('O''Brien', 'Lee'), and a null element becomes ''.
            if (_values[0] is string)
            {
                string value = string.Join("', '", _values.Select(x => x == null ? null : x.ToString().Replace("'", "''")));

                sb.Append(string.Format("'{0}'", value));
            }
            else
            {
                // Other values use the invariant culture, so 1.5 is written as 1.5 whatever the
                // current culture.
                string value = string.Join(", ", _values.Select(x => Convert.ToString(x, CultureInfo.InvariantCulture)));

                sb.Append(value);
            }

            sb.Append(")");

            var value1 = sb.ToString();

            sb = null;

            return value1;
        }

        public override IList<SqliteParameter> GetSqliteParameters()
        {
            return new List<SqliteParameter>();
        }
    }

    public class InSubQueryCondition : Condition
    {
        private SelectHelper _selectHelper;

        private bool _isNotIn;

        public InSubQueryCondition(ColumnDefinition column, string conditionName, SelectHelper selectHelper, bool isNotIn) : base(column, null, conditionName)
        {
            _selectHelper = selectHelper;

            _isNotIn = isNotIn;
        }

        public override string ToSql()
        {
            // Renders "col IN (inner query)" or, with isNotIn, "col NOT IN (inner query)".
            return string.Format("{0} {2}IN ({1})", ConditionName, _selectHelper.GetQuery(), _isNotIn ? "NOT " : "");
        }

        /// <summary>
        /// The inner helper's placeholders appear in this condition's text, so its values are the
        /// ones to bind.
        /// </summary>
        public override IList<SqliteParameter> GetSqliteParameters()
        {
            return _selectHelper.GetSqliteParameters();
        }
    }

    public class LikeCondition : Condition
    {
        public LikeCondition(ColumnDefinition column, string conditionName, object firstValue) : base(column, firstValue, conditionName)
        {
        }

        public override string ToSql()
        {
            // Prefix match: the bound value is followed by a % wildcard, so "ab" matches "abc". A
            // % or _ inside the value still acts as a wildcard.
            return string.Format("{0} LIKE {1} || '%' ", ConditionName, ParameterName);
        }

        public override IList<SqliteParameter> GetSqliteParameters()
        {
            List<SqliteParameter> parameters = new List<SqliteParameter>
            {
                new SqliteParameter(ParameterName, Column.ColumnType.DotNetDbType){ Value = FirstValue }
            };

            return parameters;
        }
    }

    public class SimpleCondition : Condition
    {
        private string _operand;

        public SimpleCondition(ColumnDefinition column, string operand, object firstValue, string conditionName = "") : base(column, firstValue, conditionName)
        {
            _operand = operand;
        }

        public override string ToSql()
        {
            // For example "Qty >= @Qty", with the value bound to @Qty by GetSqliteParameters.
            return string.Format("{0} {1} {2}", ConditionName, _operand, ParameterName);
        }

        public override IList<SqliteParameter> GetSqliteParameters()
        {
            List<SqliteParameter> parameters = new List<SqliteParameter>
            {
                new SqliteParameter(ParameterName, Column.ColumnType.DotNetDbType){ Value = FirstValue }
            };

            return parameters;
        }

        /// <summary>
        /// Each factory only fixes the operator string passed to the constructor.
        /// </summary>
        public static SimpleCondition Equal(ColumnDefinition column, object firstValue, string conditionName = "")
        {
            return new SimpleCondition(column, "=", firstValue, conditionName);
        }

        public static SimpleCondition LessThan(ColumnDefinition column, object firstValue, string conditionName = "")
        {
            return new SimpleCondition(column, "<", firstValue, conditionName);
        }

        public static SimpleCondition GreatThan(ColumnDefinition column, object firstValue, string conditionName = "")
        {
            return new SimpleCondition(column, ">", firstValue, conditionName);
        }

        public static SimpleCondition NotEqual(ColumnDefinition column, object firstValue, string conditionName = "")
        {
            return new SimpleCondition(column, "!=", firstValue, conditionName);
        }

        public static SimpleCondition LessThanOrEqual(ColumnDefinition column, object firstValue, string conditionName = "")
        {
            return new SimpleCondition(column, "<=", firstValue, conditionName);
        }

        public static SimpleCondition GreaterThanOrEqual(ColumnDefinition column, object firstValue, string conditionName = "")
        {
            return new SimpleCondition(column, ">=", firstValue, conditionName);
        }
    }

    public class TwoColumnsCondition : Condition
    {
        private string _operand;

        public TwoColumnsCondition(ColumnDefinition column, string operand, ColumnDefinition rightColumn) : base(column, rightColumn)
        {
            _operand = operand;
        }

        public override string ToSql()
        {
            // Both sides are column expressions, so nothing is bound.
            return string.Format("{0} {1} {2}", ConditionName, _operand, RightColumnExpression);
        }

        public override IList<SqliteParameter> GetSqliteParameters()
        {
            return new List<SqliteParameter>();
        }

        public static SimpleCondition Equal(ColumnDefinition column, object firstValue, string conditionName = "")
        {
            return new SimpleCondition(column, "=", firstValue, conditionName);
        }

        public static SimpleCondition LessThan(ColumnDefinition column, object firstValue, string conditionName = "")
        {
            return new SimpleCondition(column, "<", firstValue, conditionName);
        }

        public static SimpleCondition GreatThan(ColumnDefinition column, object firstValue, string conditionName = "")
        {
            return new SimpleCondition(column, ">", firstValue, conditionName);
        }

        public static SimpleCondition NotEqual(ColumnDefinition column, object firstValue, string conditionName = "")
        {
            return new SimpleCondition(column, "!=", firstValue, conditionName);
        }

        public static SimpleCondition LessThanOrEqual(ColumnDefinition column, object firstValue, string conditionName = "")
        {
            return new SimpleCondition(column, "<=", firstValue, conditionName);
        }

        public static SimpleCondition GreaterThanOrEqual(ColumnDefinition column, object firstValue, string conditionName = "")
        {
            return new SimpleCondition(column, ">=", firstValue, conditionName);
        }
    }

    /// <summary>
    /// Same as InCondition, but renders NOT IN.
    /// </summary>
    public class NotInCondition : Condition
    {
        private object[] _values;

        public NotInCondition(ColumnDefinition column, string conditionName, params object[] values) : base(column, null, conditionName)
        {
            _values = values;
        }

        public override string ToSql()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("{0} NOT IN (", ConditionName);

            // Quoting follows the first value's type, as in InCondition, and an empty array throws
            // here as well.
            if (_values[0] is string)
            {
                string value = string.Join("', '", _values.Select(x => x == null ? null : x.ToString().Replace("'", "''")));
                sb.Append(string.Format("'{0}'", value));
            }
            else
            {
                string value = string.Join(", ", _values.Select(x => Convert.ToString(x, CultureInfo.InvariantCulture)));
                sb.Append(value);
            }

            sb.Append(")");

            var value1 = sb.ToString();

            sb = null;

            return value1;
        }

        public override IList<SqliteParameter> GetSqliteParameters()
        {
            return new List<SqliteParameter>();
        }
    }
}
