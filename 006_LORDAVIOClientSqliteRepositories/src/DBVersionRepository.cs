using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Database.Sqlite;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;
using LORDAVIO.Client.Database.Version;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    public class DBVersionRepository : IDBVersionRepository
    {
        #region public methods

        public void ExecuteScript(string script)
        {
            // Every exception from the script is silently ignored.
            try
            {
                SqliteClient.Current.ExecuteNonQuery(script);
            }
            catch
            {
            }
        }

        public bool IsTableCreated()
        {
            var table = TableFactory.Get<TblDb_Version>();
            return IsTableExist(table.Name);
        }

        public bool IsIndexExist(string indexName)
        {
            // Single quotes are doubled so the name fits inside the SQL string literal.
            string sql = string.Format(
                    "SELECT name FROM sqlite_master where name='{0}' and type='index'", indexName?.Replace("'", "''"));
            object count = SqliteClient.Current.ExecuteScalar(sql);

            // The scalar is the first matching name, or null when nothing matches. A non-empty
            // name means the object exists; IsTableExist uses the same test.
            return count != null && count.ToString() != string.Empty;
        }

        public bool IsTableExist(string tableName)
        {
            string sql = string.Format(
                    "SELECT name FROM sqlite_master where name='{0}' and type='table'", tableName?.Replace("'", "''"));
            object count = SqliteClient.Current.ExecuteScalar(sql);

            return count != null && count.ToString() != string.Empty;
        }

        public bool IsColumnExist(string tableName, string columnName)
        {
            bool isColumnExist = false;
            try
            {
                string sql = string.Format("PRAGMA table_info('{0}')", tableName?.Replace("'", "''"));
                isColumnExist = SqliteClient.Current.ExecuteGetColumn(sql, "name").Contains(columnName);
            }
            catch
            {
            }
            // A failed query also reports false.
            return isColumnExist;
        }

        public double GetLatestVersion()
        {
            try
            {
                string sql = string.Format("select * from TblDb_Version");
                return Convert.ToDouble(SqliteClient.Current.ExecuteScalar(sql));
            }
            catch
            {
                return 0;
            }
        }

        private void SaveVersion(double version)
        {
            try
            {
                var tbl = TableFactory.Get<TblDb_Version>();
                // Insert and update failures are logged with the version and swallowed;
                // UpdateVersion works the same way.
                var sql = DbOperationFactory.Insert(tbl);
                sql.Insert(SimpleCondition.Equal(tbl.ColVersion, version));
                SqliteClient.Current.ExecuteNonQuery(sql);
            }
            catch (Exception exp)
            {
                LORDAVIO.Client.Core.LogHelper.Error(this, exp, new object[] { version });
            }
        }

        private void UpdateVersion(double version)
        {
            try
            {
                var tbl = TableFactory.Get<TblDb_Version>();
                var sql = DbOperationFactory.Update(tbl);
                sql.Update(SimpleCondition.Equal(tbl.ColVersion, version));
                SqliteClient.Current.ExecuteNonQuery(sql);
            }
            catch (Exception exp)
            {
                LORDAVIO.Client.Core.LogHelper.Error(this, exp, new object[] { version });
            }
        }

        public void SaveOrUpdateVersion(double version)
        {
            var tbl = TableFactory.Get<TblDb_Version>();
            var sql = DbOperationFactory.Select(tbl);
            sql.Select(tbl.ColVersion);
            // Only the version column is read. Its value is cast straight to double by the column
            // mapper.
            var dbVersion =
                SqliteClient.Current.ExecuteReader(sql, ColumnDef<DBVersion>.Build(
                    new ColumnDef<DBVersion>(System.Data.DbType.Double, (mod, obj) =>
                    {
                        mod.Version = (double)obj;
                    }))).FirstOrDefault();
            // An insert happens only when no row exists, so this method never adds a second
            // version row.
            if (dbVersion == null)
            {
                SaveVersion(version);
                return;
            }
            UpdateVersion(version);
        }

        public void ClearDatabase()
        {
            IList<string> dropTableScripts = new List<string>();
            // The extra format argument has no placeholder, so the query text is used unchanged.
            string sql = string.Format(
                    "SELECT name FROM sqlite_master where type='table'", "");
            Utilities.ForEach(SqliteClient.Current.ExecuteReader(sql), (table) =>
            {
                dropTableScripts.Add(string.Format("DROP TABLE {0}", table));
            });
            // All DROP TABLE statements are joined with semicolons and run as one batch.
            SqliteClient.Current.ExecuteNonQuery(string.Join(";", dropTableScripts));
        }
        public void MaintainIndex(IList<string> indexNames)
        {
            // The sql<>'' filter leaves out SQLite's automatic indexes, whose sql is NULL, so
            // indexes built for constraints are never dropped.
            var sql = "SELECT name FROM sqlite_master where type='index' and sql<>''";
            IList<string> dbIndexNames = new List<string>();
            IList<string> dropIndexScripts = new List<string>();
            Utilities.ForEach(SqliteClient.Current.ExecuteReader(sql), (table) =>
            {
                dbIndexNames.Add(table);
            });
            // Except drops every database index not listed in indexNames, and it also removes
            // duplicate names.
            foreach (var item in dbIndexNames.Except(indexNames))
            {
                dropIndexScripts.Add(string.Format("DROP Index {0}", item));
            }
            // The batch runs only when at least one index needs dropping.
            if (dropIndexScripts.Any())
            {
                SqliteClient.Current.ExecuteNonQuery(string.Join(";", dropIndexScripts));
            }
        }

        #endregion
    }
}
