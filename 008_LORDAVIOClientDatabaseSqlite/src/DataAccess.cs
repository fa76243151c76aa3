/*
 * Builds SQL text by chaining StringBuilder fragments, and reads the next free positive or
 * negative Id from a table through SqliteClient.Current. Each fragment begins with a space, so
 * calls such as Select(...).From(...).Where(...) can be appended in sequence without gluing words
 * together. Table names, columns, conditions and values are inserted verbatim, so callers must
 * pass finished SQL pieces.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;

namespace LORDAVIO.Client.Database.Sqlite
{
    public static class DataAccess
    {
        /// <summary>
        /// {0} is left in the text as a format slot that is later filled with a table name through
        /// string.Format. On an empty table MAX(Id) is null, so IFNULL turns the result into 0 + 1
        /// = 1.
        /// </summary>
        public static string SqlSelectNextId = Select(" IFNULL(MAX(Id),0) + 1 ").From("{0}").ToString();
        /// <summary>
        /// With MIN(Id) = -5 this gives -6, and on an empty table it gives 0 - 1 = -1.
        /// </summary>
        public static string SqlSelectNextNegativeId = Select(" IFNULL(MIN(Id),0) - 1 ").From("{0}").ToString();
        
        public static int RetrieveNextId(string tableName)
        {
            var result = SqliteClient.Current.ExecuteScalar(string.Format(SqlSelectNextId, tableName));
            // The cast assumes the scalar comes back boxed as a long, because unboxing must match
            // the boxed type before narrowing to int; a null result gives 1.
            var next = result != null ? (int) (long) result : (result != null ? (int) result : 1);
            return next;
        }

        public static long RetrieveNextLongId(string tableName)
        {
            var result = SqliteClient.Current.ExecuteScalar(string.Format(SqlSelectNextId, tableName));
            return result != null ? (long)result : (result != null ? (long)result : 1L);
        }

        public static int RetrieveNextNegativeId(string tableName)
        {
            // An empty table name returns 0 without running a query.
            if (tableName == string.Empty)
                return 0;
            var result = SqliteClient.Current.ExecuteScalar(string.Format(SqlSelectNextNegativeId, tableName));
            // Math.Min keeps the result at -1 or below. If the smallest Id is 3, the query returns
            // 2, and Min(2, -1) gives -1.
            return Math.Min((result == null ? -1 : int.Parse(result.ToString())), -1);
        }

        public static long RetrieveNextNegativeLongId(string tableName)
        {
            if (tableName == string.Empty)
                return 0L;
            var result = SqliteClient.Current.ExecuteScalar(string.Format(SqlSelectNextNegativeId, tableName));
            return Math.Min((result == null ? -1L : long.Parse(result.ToString())), -1L);
        }

        public static StringBuilder Delete(string tableName)
        {
            return new StringBuilder(" DELETE FROM " + tableName);
        }

        public static StringBuilder Insert(string tableName)
        {
            return new StringBuilder(" INSERT INTO " + tableName);
        }

        /// <summary>
        /// Wraps the names as " ( A,B ) ", so Insert("T").Columns("A","B") gives " INSERT INTO T (
        /// A,B ) ". A null or empty list leaves the builder unchanged.
        /// </summary>
        public static StringBuilder Columns(this StringBuilder sb, params string[] columnNames)
        {
            if (columnNames == null || columnNames.Length == 0)
                return sb;
            for (var i = 0; i < columnNames.Length; i++)
            {
                if (i > 0)
                {
                    sb.Append(",");
                }
                else
                {
                    sb.Append(" ( ");
                }
                sb.Append(columnNames[i]);
            }
            sb.Append(" ) ");
            return sb;
        }

        public static StringBuilder Select(this StringBuilder sb, params string[] columnNames)
        {
            // With no columns, only " * " is appended. The parameterless overload has already
            // seeded the builder with "SELECT", which yields "SELECT * ".
            if (columnNames == null || columnNames.Length == 0)
            {
                sb.Append(" * ");
                return sb;
            }

            sb.Append("SELECT ");
            for (var i = 0; i < columnNames.Length; i++)
            {
                if (i > 0)
                {
                    sb.Append(",");
                }
                sb.Append(columnNames[i]);
            }

            return sb;
        }

        public static StringBuilder SelectDistinct(params string[] columnNames)
        {
            // This relies on the text "SELECT " being present, which is true in both cases, so an
            // empty list gives "SELECT DISTINCT * ".
            return Select(columnNames).Replace("SELECT ", "SELECT DISTINCT ");
        }

        public static StringBuilder Select(params string[] columnNames)
        {
            return Select(new StringBuilder(columnNames == null || columnNames.Length == 0 ? "SELECT" : string.Empty), columnNames);
        }

        public static StringBuilder From(this StringBuilder stringBuilder, string tableName)
        {
            stringBuilder.Append(" FROM " + tableName);
            return stringBuilder;
        }

        public static StringBuilder InnerJoin(this StringBuilder stringBuilder, string tableName, string joinCondition)
        {
            stringBuilder.AppendFormat(" INNER JOIN {0} ON {1} ", tableName, joinCondition);
            return stringBuilder;
        }

        public static StringBuilder LeftOuterJoin(this StringBuilder stringBuilder, string tableName, string joinCondition)
        {
            stringBuilder.AppendFormat(" LEFT OUTER JOIN {0} ON {1} ", tableName, joinCondition);
            return stringBuilder;
        }

        public static StringBuilder Where(this StringBuilder stringBuilder, string whereCondition)
        {
            stringBuilder.Append(" WHERE " + whereCondition);
            return stringBuilder;
        }

        public static StringBuilder Update(string tableName)
        {
            var sb = new StringBuilder();
            // Assignments follow from UpdateColumn, which ends each one with " , ". The final
            // assignment must use UpdateColumnLast so that no comma is left before any WHERE
            // clause.
            return sb.AppendFormat(" UPDATE {0} SET ", tableName);
        }

        public static StringBuilder GroupBy(this StringBuilder stringBuilder, string columnName)
        {
            // The argument is inserted as given, so several columns can be passed as one
            // comma-separated string.
            return stringBuilder.AppendFormat(" GROUP BY {0} ", columnName);
        }

        public static StringBuilder OrderBy(this StringBuilder stringBuilder, bool isDescending, params string[] columnNames)
        {
            stringBuilder.Append(" ORDER BY ");
            for (var i = 0; i < columnNames.Length; i++)
            {
                if (i > 0)
                {
                    stringBuilder.Append(",");
                }
                stringBuilder.Append(columnNames[i]);
            }
            // DESC is appended once, after the last column, so OrderBy(true, "A", "B") gives "
            // ORDER BY A,B DESC".
            if(isDescending)
                stringBuilder.Append(" DESC");
            return stringBuilder;
        }

        public static StringBuilder UpdateColumn(this StringBuilder stringBuilder, string columnName, string newValue)
        {
            stringBuilder.AppendFormat(" {0} = {1} , ", columnName, newValue);
            return stringBuilder;
        }

        public static StringBuilder UpdateColumnLast(this StringBuilder stringBuilder, string columnName, string newValue)
        {
            stringBuilder.AppendFormat(" {0} = {1} ", columnName, newValue);
            return stringBuilder;
        }
    }
}
