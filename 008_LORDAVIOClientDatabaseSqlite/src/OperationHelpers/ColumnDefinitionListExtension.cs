/*
 * Adds a params overload of Add to IList<ColumnDefinition> that appends each definition in order
 * and returns the same list, so calls can be chained.
 */
using System.Collections.Generic;

namespace LORDAVIO.Client.Database.Sqlite.OperationHelpers
{
    public static class ColumnDefinitionListExtension
    {
        /// <summary>
        /// define addtion method for easy usage pattern
        /// </summary>
        public static IList<ColumnDefinition> Add(this IList<ColumnDefinition> columnDefinitionList, params ColumnDefinition[] columns)
        {
            foreach (var columnDefinition in columns)
            {
                columnDefinitionList.Add(columnDefinition);
            }

            return columnDefinitionList;
        }
    }
}
