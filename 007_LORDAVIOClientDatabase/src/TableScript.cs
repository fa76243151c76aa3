using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Database.Version;

namespace LORDAVIO.Client.Database
{
    /// <summary>
    /// TableScriptBase which contains
    /// 1.TableDefinition
    /// 2.Scripts with versions
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class TableScript<T> where T : TableBase
    {
        protected TableBase _tableDefinition;


        /// <summary>
        /// Gets the script items.
        /// </summary>
        /// <value>The script items.</value>
        internal IList<TableScriptItem> ScriptItems { get; private set; }



        /// <summary>
        /// Gets the schema items.
        /// </summary>
        /// <value>The schema items.</value>
        public IList<TableScriptItem> SchemaItems { get; private set; }

        /// <summary>
        /// Gets the migration items.
        /// </summary>
        /// <value>The migration items.</value>
        public IList<TableScriptItem> MigrationItems { get; private set; }


        /// <summary>
        /// Gets the index items.
        /// </summary>
        /// <value>The index items.</value>
        public IList<TableScriptItem> IndexItems { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TableScript{T}"/> class.
        /// </summary>        
        public TableScript()
        {
            // T needs a public parameterless constructor; building it reads
            // CXDatabaseApplication.Current, so StartUp must run first.
            _tableDefinition = (TableBase)Activator.CreateInstance(typeof(T));

            ScriptItems = new List<TableScriptItem>();

            SchemaItems = new List<TableScriptItem>();
            MigrationItems = new List<TableScriptItem>();
            IndexItems = new List<TableScriptItem>();
        }


        /// <summary>
        /// Gets the name of the table.
        /// </summary>
        /// <value>The name of the table.</value>
        public string TableName
        {
            get
            {
                return _tableDefinition.Name;
            }
        }

        /// <summary>
        /// Gets the name of the backup table.
        /// </summary>
        /// <value>The name of the backup table.</value>
        public string BackupTableName
        {
            get
            {
                // Backup name is the table name with "_old" appended, e.g. "Orders" becomes
                // "Orders_old".
                return string.Format("{0}_old", _tableDefinition.Name);
            }
        }

        /// <summary>
        /// Backups the table.
        /// </summary>
        /// <returns>string</returns>
        public string BackupTable()
        {
            return string.Format("ALTER TABLE {0} RENAME  TO {1};", TableName, BackupTableName);
        }

        /// <summary>
        /// Drops the backup table.
        /// </summary>
        /// <returns>string</returns>
        public string DropBackupTable()
        {
            return string.Format("DROP TABLE {0};", BackupTableName);
        }

        /// <summary>
        /// Prepares the script.
        /// </summary>
        /// <param name="currentVersion">The current version.</param>
        protected internal void PrepareScript(double currentVersion)
        {
            // For an existing table only migrations newer than the stored version run; a missing
            // table is created in full and its migrations are skipped, since the create script
            // already reflects the current shape.
            if (VersionManager.Service.IsTableExist(_tableDefinition.Name))
            {
                //table exist so apply the migrations newer than the current version
                foreach (var item in this.MigrationItems.Where(t => t.Version > currentVersion))
                {
                    ScriptItems.Add(item);
                }




            }
            else
            {
                //table not exist so create it

                ScriptItems.Add(new TableScriptItem
                {
                    Version = int.MaxValue,
                    Script = _tableDefinition.GetCreateTableScript()
                });

            }

            // Index scripts are queued on every run, whether or not the table existed.
            foreach (var scriptitem in IndexItems)
            {
                ScriptItems.Add(scriptitem);
            }

        }

        /// <summary>
        /// Adds the column if not exists.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="columnType">Type of the column.</param>
        /// <param name="isNullable">if set to <c>true</c> [allow nulls].</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>Columnname type,default value</returns>
        protected string AddColumnIfNotExists(string tableName, string columnName, CXColumnType columnType, bool isNullable = true, string defaultValue = null)
        {
            // With isNullable false no constraint is emitted, leaving the database default.
            var nulalbe = isNullable ? "NULL" : "";
            var defaultValueStr = (defaultValue != null) ? "DEFAULT " + defaultValue : "";

            // Returns an empty script when the column exists, so callers must tolerate empty
            // entries in the script list.
            if (VersionManager.Service.IsColumnExist(tableName, columnName))
            {
                return string.Empty;
            }

            return $"  ALTER TABLE {tableName} Add   {columnName} {columnType.DbDataType} {nulalbe} {defaultValueStr}";

        }

        /// <summary>
        /// These helpers always return an empty script as shown.
        /// </summary>
        protected string DropColumnIfExists(string tableName, string columnName)
        {
            return string.Empty;

        }
        protected string AlterColumnNullable(string tableName, string columnName, CXColumnType columnType, bool allowNulls)
        {
            return string.Empty;

        }
        protected string AlterColumnDefault(string tableName, string columnName, string defaultValue)
        {
            return string.Empty;

        }
        protected string AlterColumnType(string tableName, string columnName, CXColumnType columnType)
        {
            return string.Empty;

        }



        /// <summary>
        /// Determines whether [is table exist] [the specified table name].
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>
        /// 	<c>true</c> if [is table exist] [the specified table name]; otherwise, <c>false</c>.
        /// </returns>
        protected bool IsTableExist(string tableName)
        {
            return VersionManager.Service.IsTableExist(tableName);
        }



    }
}
