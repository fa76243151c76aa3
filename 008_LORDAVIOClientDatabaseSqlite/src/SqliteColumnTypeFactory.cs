/*
 * Maps abstract column kinds to a pair made of a .NET DbType and a SQLite declared type name, used
 * when defining or binding columns.
 */
using System;
using System.Data;

namespace LORDAVIO.Client.Database.Sqlite
{
    public class SqliteColumnTypeFactory : ICXColumnTypeFactory
    {
        public CXColumnType String()
        {
            return new CXColumnType { DotNetDbType = DbType.String, DbDataType = "TEXT"};
        }

        /// <summary>
        /// The length is not used; the result is the same as String().
        /// </summary>
        public CXColumnType String(int length)
        {
            return new CXColumnType { DotNetDbType = DbType.String, DbDataType = "TEXT" };
        }

        public CXColumnType StringMax()
        {
            return new CXColumnType { DotNetDbType = DbType.String, DbDataType = "TEXT" };
        }

        public CXColumnType Int32()
        {
            return new CXColumnType { DotNetDbType = DbType.Int32, DbDataType = "INTEGER" };
        }

        public CXColumnType Int64()
        {
            // Int64 is declared as NUMERIC, while Int32 is declared as INTEGER.
            return new CXColumnType { DotNetDbType = DbType.Int64, DbDataType = "NUMERIC" };
        }

        public CXColumnType Double()
        {
            // The .NET type is DbType.String even though the declared storage type is REAL.
            return new CXColumnType { DotNetDbType = DbType.String, DbDataType = "REAL" };
        }

        public CXColumnType DateTime()
        {
            // Date values are declared as TEXT and bound as strings.
            return new CXColumnType { DotNetDbType = DbType.String, DbDataType = "TEXT" };
        }

        public CXColumnType Boolean()
        {
            return new CXColumnType { DotNetDbType = DbType.Boolean, DbDataType = "INTEGER" };
        }

        /// <summary>
        /// Int16 and Int32 share one mapping.
        /// </summary>
        public CXColumnType Int16()
        {
            return Int32();
        }

        /// <summary>
        /// Decimal reuses the Double mapping, so it is declared REAL and bound as a string.
        /// </summary>
        public CXColumnType Decimal()
        {
            return Double();
        }
    }
}
