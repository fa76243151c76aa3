/*
 * Turns a LINQ predicate over mapped types into a flat array of Condition objects. ToConditions
 * walks the tree with ParseExpression, which descends through && and || and turns each comparison
 * into a SimpleCondition or TwoColumnsCondition and each Contains call into an InCondition,
 * appending them to _conditionList. Properties are resolved to columns through the list of joined
 * ClassMapTables, so a property of any joined type maps to that table's column. Operands that are
 * not columns are evaluated at once by compiling them, so the conditions hold values, not
 * expressions.
 */
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace LORDAVIO.Client.Database.Sqlite.Mapping
{
    public class ExpressionTreeParser
    {
        private Expression _predicate;
        private IList<ClassMapTable> _classMapTableList;
        /// <summary>
        /// Keeps its contents between calls, so each ToConditions call on the same instance appends
        /// the predicate's conditions again.
        /// </summary>
        private IList<Condition> _conditionList = new List<Condition>();

        /// <summary>
        /// Method names accepted in a Call node; any other method throws NotImplementedException.
        /// </summary>
        static string[] SupportMethod = new string[] { "Contains" };

        public ExpressionTreeParser(Expression predicate, IList<ClassMapTable> classMapTableList)
        {
            _predicate = predicate;
            _classMapTableList = classMapTableList;
        }

        private void ParseExpression(Expression expression)
        {
            switch (expression.NodeType)
            {
                // Both operands go into the same flat list, right before left; for a && b && c,
                // parsed as (a && b) && c, the list order is c, b, a.
                case ExpressionType.AndAlso:
                case ExpressionType.OrElse:
                    ParseExpression((expression as BinaryExpression).Right);
                    ParseExpression((expression as BinaryExpression).Left);
                    break;
                case ExpressionType.Equal:
                case ExpressionType.GreaterThan:
                case ExpressionType.GreaterThanOrEqual:
                case ExpressionType.LessThan:
                case ExpressionType.LessThanOrEqual:
                case ExpressionType.NotEqual:
                    ToCondition(expression as BinaryExpression);
                    break;
                case ExpressionType.Call:
                    // For example x.Name.StartsWith("A") is not in SupportMethod and throws.
                    if (SupportMethod.Contains((expression as MethodCallExpression).Method.Name) == true)
                    {
                        if ((expression as MethodCallExpression).Method.Name == "Contains")
                        {
                            ToInCondition(expression as MethodCallExpression);
                        }
                        else
                        {
                            throw new Exception(string.Format("Please implement the converter from {0} to {1}", expression.NodeType.ToString(), (typeof(Condition)).ToString()));
                        }
                    }
                    else
                    {
                        throw new NotImplementedException(string.Format("Please implement parser for {0}", (expression as MethodCallExpression).Method.Name));
                    }
                    break;
                default:
                    throw new NotImplementedException(string.Format("Please implement parser for {0}", expression.NodeType.ToString()));
            }
        }

        private ClassMapTable GetClassMapTable(PropertyInfo property)
        {
            // Finds the joined table by the property's declaring type; a property inherited from a
            // base class finds the joined table of the mapped type that derives from it.
            var classMapTable = _classMapTableList.FirstOrDefault(x => x.ClassMap.CXObjectType == property.DeclaringType)
                ?? _classMapTableList.FirstOrDefault(x => property.DeclaringType.IsAssignableFrom(x.ClassMap.CXObjectType));
            // Returns null when no joined table matches; callers throw in that case.
            return classMapTable;
        }

        private void ToInCondition(MethodCallExpression expression)
        {
            // For values.Contains(x.Prop) on a list the collection is the call's target and the
            // property its first argument; an array's Contains is a static call (Enumerable, or
            // MemoryExtensions over the array turned into a span) taking the collection, then the property.
            Expression values = expression.Object ?? expression.Arguments[0];
            // Strips the implicit array-to-span conversion so that the array itself is evaluated
            // below.
            if (values is MethodCallExpression conversion && conversion.Method.Name == "op_Implicit")
            {
                values = conversion.Arguments[0];
            }
            PropertyInfo propertyInfo = (expression.Arguments[expression.Object == null ? 1 : 0] as MemberExpression).Member as PropertyInfo;
            ClassMapTable classMapTable = GetClassMapTable(propertyInfo);
            if (classMapTable == null)
            {
                throw new Exception(string.Format("The property ({0}) is not joined", propertyInfo.ToString()));
            }

            // The mapped property is found by name within the joined table's class map.
            CXPropertyMap propertyMap = classMapTable.ClassMap.PropertyMapList.FirstOrDefault(x => x.PropertyInfo.Name == propertyInfo.Name);
            // The collection is evaluated now, and its items become the IN values.
            object val = Expression.Lambda(values).Compile().DynamicInvoke();

            Condition condition = null;
            var column = classMapTable.Table.GetColumn(propertyMap.Column.Name);
            // Each item of the evaluated collection becomes one IN value; for example new[] { 1,
            // 2, 3 } gives three boxed ints.
            condition = new InCondition(column,
                column.GetColumnExpression(),
                ((IEnumerable)val).Cast<object>().ToArray());

            _conditionList.Add(condition);
        }

        /// <summary>
        /// Resolves an operand to its column; a UnaryExpression, such as the Convert that wraps an
        /// enum property in a comparison, is unwrapped first. The operand must be a property
        /// access, so the column has to be on the left of a comparison.
        /// </summary>
        private ColumnDefinition GetColumnDefinition(Expression expression)
        {
            MemberExpression memberExpr = expression is UnaryExpression ? (expression as UnaryExpression).Operand as MemberExpression : expression as MemberExpression;

            PropertyInfo propertyInfo = memberExpr.Member as PropertyInfo;

            ClassMapTable classMapTable = GetClassMapTable(propertyInfo);
            if (classMapTable == null)
            {
                throw new Exception(string.Format("The property ({0}) is not joined", propertyInfo.ToString()));
            }

            CXPropertyMap propertyMap = classMapTable.ClassMap.PropertyMapList.FirstOrDefault(x => x.PropertyInfo.Name == propertyInfo.Name);
            return classMapTable.Table.GetColumn(propertyMap.Column.Name);
        }

        /// <summary>
        /// Gives the text of the member's instance expression, for example "x" for x.Age and
        /// "x.Owner" for x.Owner.Age.
        /// </summary>
        private string GetMemberPrefix(Expression expression)
        {
            MemberExpression memberExpr = expression as MemberExpression;

            // A static member, such as DateTime.Now, has no instance expression and so no prefix.
            var prefix = memberExpr.Expression?.ToString();
            return prefix;
        }

        /// <summary>
        /// Maps a comparison to its SQL operator and builds a condition that uses the left operand
        /// as the column.
        /// </summary>
        private void ToCondition(BinaryExpression expression)
        {
            ColumnDefinition columnDefinition = GetColumnDefinition(expression.Left);

            string conditionOp = string.Empty;

            switch (expression.NodeType)
            {
                case ExpressionType.Equal: conditionOp = "="; break;
                case ExpressionType.NotEqual: conditionOp = "!="; break;
                case ExpressionType.LessThan: conditionOp = "<"; break;
                case ExpressionType.LessThanOrEqual: conditionOp = "<="; break;
                case ExpressionType.GreaterThan: conditionOp = ">"; break;
                case ExpressionType.GreaterThanOrEqual: conditionOp = ">="; break;
                default: throw new Exception(string.Format("Please implement the converter from {0} to {1}", expression.NodeType.ToString(), (typeof(Condition)).ToString()));
            }

            Condition condition = null;

            // When both sides are members of the same instance expression, as in x.Start < x.End,
            // both are columns and a TwoColumnsCondition is made; a captured variable such as
            // limit.Value has a different prefix and is evaluated instead.
            if (expression.Right.NodeType == ExpressionType.MemberAccess &&
                GetMemberPrefix(expression.Left) == GetMemberPrefix(expression.Right))
            {
                ColumnDefinition rightColumnDefinition = GetColumnDefinition(expression.Right);

                condition = new TwoColumnsCondition(columnDefinition, conditionOp, rightColumnDefinition);
            }
            else
            {
                // The right side is evaluated once into a constant.
                object val = Expression.Lambda(expression.Right).Compile().DynamicInvoke();

                if (val == null)
                {
                    // In SQL = and != never match NULL, so a null value is compared with IS and IS NOT.
                    conditionOp = conditionOp == "=" ? "IS" : conditionOp == "!=" ? "IS NOT" : conditionOp;
                    val = DBNull.Value;
                }
                else if (val.GetType().IsEnum)
                {
                    // Enums are stored as their int value; for example a member with value 3 gives
                    // 3.
                    val = (int)val;
                }

                condition = new SimpleCondition(columnDefinition, conditionOp, val, "");
            }

            _conditionList.Add(condition);
        }

        /// <summary>
        /// Parses the whole predicate and returns the conditions in the order they were appended.
        /// </summary>
        public Condition[] ToConditions()
        {
            ParseExpression(_predicate);

            return _conditionList.ToArray();
        }
    }
}
