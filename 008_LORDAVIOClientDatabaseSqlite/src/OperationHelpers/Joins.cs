/*
 * Describes one joined table for SelectHelper. JoinWrapper collects column pairs that must be
 * equal plus extra conditions, SelectHelper's InnerJoin or LeftJoin sets Name to the join keyword,
 * and GetJoinSql renders the clause. Name is null until one of those calls sets it.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LORDAVIO.Client.Database.Sqlite.OperationHelpers {
    public class JoinCondition
    {
        public ColumnDefinition Left { get; set; }
        public ColumnDefinition Right { get; set; }
    }

    public class JoinWrapper
    {
        public TableBase JoinTable { get; private set; }
        public IList<JoinCondition> JoinConditions { get; private set; }
        public IList<Condition> SimpleConditions { get; private set; }
        public string Name { get; set; }

        public JoinWrapper(TableBase joinTable)
        {
            JoinTable = joinTable;

            JoinConditions = new List<JoinCondition>();

            SimpleConditions = new List<Condition>();
        }

        public JoinWrapper Add(ColumnDefinition left, ColumnDefinition right)
        {
            JoinConditions.Add(new JoinCondition()
            {
                Left = left,
                Right = right
            });

            return this;
        }

        public JoinWrapper Add(Condition simpleCon)
        {
            SimpleConditions.Add(simpleCon);

            return this;
        }
        private string GetJoinConditionSql(JoinCondition condition)
        {
            return string.Format("{0} = {1}", condition.Left.GetColumnExpression(), condition.Right.GetColumnExpression());
        }

        public string GetJoinSql()
        {
            string simpleConStr = string.Join(" AND ", SimpleConditions.Select(x => x.ToSql()).ToArray());

            // Column pairs are joined by AND after ON, and the extra conditions follow behind one
            // more AND only when there are any. With Name INNER JOIN, table Orders, alias o and
            // one pair, the text is " INNER JOIN Orders o ON x = y ", where x and y are the two
            // column expressions.
            return string.Format(" {0} {1} {2} ON {3} {4}", Name, JoinTable.Name, string.IsNullOrEmpty(JoinTable.Alias) ? "" : JoinTable.Alias, string.Join(" AND ", JoinConditions.Select(x => GetJoinConditionSql(x)).ToArray()), (string.IsNullOrEmpty(simpleConStr) ? string.Empty : " AND ") + simpleConStr);
        }
    }

}
