/*
 * Adds conditions to a list while giving each one a parameter name from a shared ParameterCounter,
 * then turns the list into SQL fragments and SqliteParameters. Update lists keep one entry per
 * column. A later condition on a column already present only overwrites that entry's FirstValue. A
 * ConditionWrapper is added as one entry after its inner conditions have been named, and those
 * inner conditions are not added separately.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace LORDAVIO.Client.Database.Sqlite.OperationHelpers
{
    public static class ConditionListExtension
    {
        /// <summary>
        /// define addtion method for easy usage pattern
        /// </summary>
        public static IList<Condition> Add(this IList<Condition> conditionList, bool isUpdate, ParameterCounter paramCounter, params Condition[] conditions)
        {
            foreach (var condition in conditions)
            {
                AddCondition(false, conditionList, isUpdate, paramCounter, condition);
            }

            return conditionList;
        }

        private static void AddCondition(bool isConditionWrapper, IList<Condition> conditionList, bool isUpdate,
            ParameterCounter paramCounter, Condition condition)
        {
            // A wrapper is named and appended without the duplicate-column check, even when
            // isUpdate is true.
            if (condition is ConditionWrapper)
            {
                SetParameterName((ConditionWrapper)condition, paramCounter, isUpdate);
                conditionList.Add(condition);
                return;
            }

            // The existing entry keeps its parameter name; the incoming condition is dropped and
            // gets no name.
            if (isUpdate && conditionList.Any(t => t.Column == condition.Column))
            {
                conditionList.FirstOrDefault(t => t.Column == condition.Column).FirstValue = condition.FirstValue;
            }
            else
            {
                // Two-column conditions compare two columns, so they take no parameter name.
                if (!condition.IsTwoColumns)
                    condition.SetParameterName(paramCounter.GetParameterName(condition.Column));
                // Inner conditions of a wrapper are named here but kept out of the list, because
                // their wrapper represents them.
                if(!isConditionWrapper)
                conditionList.Add(condition);
            }
        }

        private static void SetParameterName(ConditionWrapper conditionWrapper, ParameterCounter paramCounter,
            bool isUpdate)
        {
            foreach (var condition in conditionWrapper.Conditions)
            {
                // A new empty list is used for each inner condition, so the update merge never
                // applies and every inner condition gets its own name from the counter.
                AddCondition(true, new List<Condition>(), isUpdate, paramCounter, condition);
            }
        }

        /// <summary>
        /// Transforms List of Condition to ColumnEqualSqliteParameter
        /// </summary>
        /// <param name="conditions">Condition List</param>
        /// <returns>String list</returns>
        public static string[] ToColumnEqualSqliteParameter(this IList<Condition> conditions)
        {
            return conditions.Select(x => x.ToSql()).ToArray();
        }

        /// <summary>
        /// Transforms List of Condition to Sqlite Parameter
        /// </summary>
        public static IList<SqliteParameter> GetSqliteParameters(this IList<Condition> conditions)
        {
            // Flattens the parameters of every condition, in list order, into one list.
            return conditions.SelectMany(t => t.GetSqliteParameters(), (t, m) => m).ToList();
        }
    }
}
