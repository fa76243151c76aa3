namespace LORDAVIO.Client.Database
{
    /// <summary>
    /// Represents a column definition inside a table
    /// </summary>
    public class ColumnDefinition
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the type of the column.
        /// </summary>
        /// <value>The type of the column.</value>
        public CXColumnType ColumnType { get; set; }

        /// <summary>
        /// Gets the alias.
        /// </summary>
        /// <value>The alias.</value>
        public string Alias
        {
            // Alias combines table alias and column name, e.g. alias "t" with column "Id" gives
            // "t_Id". With no table alias it yields an empty string, not the bare name.
            get
            {
                if (!string.IsNullOrEmpty(this.Table.Alias))
                {
                    return string.Format("{0}_{1}", this.Table.Alias, this.Name);
                }
                return string.Empty;
            }
        }        

                /// <summary>
        /// Gets or sets a value indicating whether this instance is primary key.
        /// </summary>
        /// <value><c>true</c> if this instance is primary key; otherwise, <c>false</c>.</value>
        public bool IsPrimaryKey { get; set; }

        /// <summary>
        /// if Identity then value will create automatically when we create new row
        /// </summary>
        public bool IsIdentity { get; set; }

                /// <summary>
        /// Gets or sets a value indicating whether this instance is saperated table
        /// </summary>
        /// <value><c>true</c> if this instance is saperated table; otherwise, <c>false</c>.</value>
        public bool IsAlterTable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [allow nulls].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [allow nulls]; otherwise, <c>false</c>.
        /// </value>
        public bool? AllowNulls { get; set; }

        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        /// <value>The default value.</value>
        public string DefaultValue { get; set; }

            /// <summary>
        /// Gets the table.
        /// </summary>
        /// <value>The table.</value>
        public TableBase Table { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnDefinition"/> class.
        /// </summary>
        /// <param name="belongedTable">The belonged table.</param>
        public ColumnDefinition(TableBase belongedTable)
        {
            // Table is fixed at construction; Alias and GetColumnExpression read it, so a null
            // table makes both throw.
            this.Table = belongedTable;
        }

        /// <summary>
        /// Gets the column expression.
        /// </summary>
        /// <returns></returns>
        public string GetColumnExpression()
        {
            // Produces a qualified reference such as "t.Id" when the table has an alias, otherwise
            // just the column name.
            if (!string.IsNullOrEmpty(this.Table.Alias))
            {
                return string.Format("{0}.{1}", this.Table.Alias, this.Name);
            }
            return this.Name;
        }



    }
}
