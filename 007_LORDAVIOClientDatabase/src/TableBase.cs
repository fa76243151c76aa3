using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LORDAVIO.Client.Database
{
    /// <summary>
    /// Base Table class
    /// </summary>
    public abstract class TableBase
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }


        /// <summary>
        /// Gets or sets the alias.
        /// </summary>
        /// <value>The alias.</value>
        public string Alias { get; set; }

        /// <summary>
        /// List of add columns
        /// </summary>
        protected IList<ColumnDefinition>  _columnList=new List<ColumnDefinition>(); 
      
        /// <summary>
        /// Gets the column list.
        /// </summary>
        /// <value>The column list.</value>
        public IList<ColumnDefinition> ColumnList
        {
            get
            {
                return _columnList;
            }
        }

        /// <summary>
        /// Gets the primary key.
        /// </summary>
        /// <value>The primary key.</value>
        public ColumnDefinition PrimaryKey { get; private set; }

        /// <summary>
        /// Adds the column.
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="columnType">Type of the column.</param>
        /// <param name="isAlterTable">if set to <c>true</c> [is alter table].</param>
        /// <param name="isPrimaryKey">if set to <c>true</c> [is primary key].</param>
        /// <param name="isIdentity">if set to <c>true</c> [is identity].</param>
        /// <param name="allowNulls">Allow Null true or false.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>ColumnDefinition</returns>
        protected ColumnDefinition AddColumn(string columnName, CXColumnType columnType, bool isAlterTable = false,
            bool isPrimaryKey = false, bool isIdentity=false, bool? allowNulls=null, string defaultValue=null,
            bool is_PK = false, bool isAutoIncrement = false, bool? is_NN = null, object default_value = null, string default_sql_value = null)
        {
            // The names 004's tables use for the same settings: is_NN is "not null"; default_value is the
            // value on the object side, default_sql_value the one the script takes.
            isPrimaryKey |= is_PK; isIdentity |= isAutoIncrement; allowNulls ??= !is_NN; defaultValue ??= default_sql_value;
            // Every added column is appended in call order, and that order becomes the column
            // order of the CREATE TABLE script.
            var col = new ColumnDefinition(this)
            {
                Name = columnName,
                ColumnType = columnType,
                IsAlterTable = isAlterTable,
                IsPrimaryKey = isPrimaryKey,
                IsIdentity=isIdentity,
                AllowNulls = allowNulls,
                DefaultValue=defaultValue
            };

            _columnList.Add(col);

            // If several columns are marked as primary key, PrimaryKey keeps only the last one;
            // the create script still uses all of them.
            if (isPrimaryKey)
            {
                PrimaryKey = col;
            }


            return col;
        }




        /// <summary>
        /// Creates new instance.
        /// </summary>
        /// <param name="alias">The alias.</param>
        /// <returns></returns>
        public TableBase NewInstance(string alias)
        {
            // Needs a public parameterless constructor on the concrete type; the new instance
            // rebuilds its own columns, bound to the new table, so their aliases follow the new
            // alias.
            var table = Activator.CreateInstance(this.GetType()) as TableBase;
            table.Alias = alias;

            return table;
        }

   
        /// <summary>
        /// Gets the column.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>ColumnDefinition</returns>
        public ColumnDefinition GetColumn(string name)
        {
            return _columnList.FirstOrDefault(x => x.Name == name);
        }


        /// <summary>
        /// Gets the create table script.
        /// </summary>
        /// <returns>string</returns>
        /// <exception cref="System.Exception">No primary key defined for table (" + Name + ")"</exception>
        public string GetCreateTableScript()
        {
            // A table with no primary key column cannot be scripted and throws here.
            var pkcols = _columnList.Where(x => x.IsPrimaryKey).ToList();
            if (pkcols.Count == 0)
                throw new Exception(string.Format("No primary key defined for table ({0})", Name));

            var query = new StringBuilder();

            query.AppendFormat("CREATE TABLE {0} ( ", Name);

            var comm = "";

            // Columns flagged IsAlterTable are left out of CREATE TABLE and are expected to be
            // added by later migration scripts.
            foreach (var column in _columnList.Where(x => !x.IsAlterTable).ToList())
            {
                query.AppendFormat("{0}[{1}] {2}", comm, column.Name, column.ColumnType.DbDataType);

                // Nullability and Identity are emitted only for SQL Server; for SQLite the column
                // carries just its name and type.
                if(CXDatabaseApplication.Current.IsSqlServer)
                {

                    // A null AllowNulls leaves nullability to the database default.
                    if (column.AllowNulls!=null)
                    {
                        query.Append(column.AllowNulls.Value ? " NULL " : " NOT NULL ");
                    }

               
                    if(column.IsPrimaryKey && column.IsIdentity)
                    {
                        query.Append("  Identity");
                    }

                }

                comm = ",";
            }

            // Composite keys are listed in column order, e.g. columns A and B give "PRIMARY
            // KEY(A,B)".
            query.AppendFormat(", PRIMARY KEY(");
            comm = "";
            foreach (var col in pkcols)
            {
                query.AppendFormat("{0}{1}", comm, col.Name);
                comm = ",";
            }

            query.Append(")");
            query.Append(");");


            //add DB Level Default Parameters
            foreach (var columnDef in _columnList.Where(x => !x.IsAlterTable && !string.IsNullOrEmpty(x.DefaultValue)))
            {
                // Default values are appended verbatim, so string defaults must already carry
                // their own quotes.
                query.AppendLine($"ALTER TABLE {Name} ADD DEFAULT {columnDef.DefaultValue} FOR {columnDef.Name};");

            }


            return query.ToString();
        }

    }
}
