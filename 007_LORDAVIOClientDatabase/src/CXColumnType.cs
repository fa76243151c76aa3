using System.Data;

namespace LORDAVIO.Client.Database
{
    /// <summary>
    /// CXColumnType defines the appropriate Type for desire materials
    /// </summary>
    public class CXColumnType
    {


        /// <summary>
        /// Gets or sets the type of the sq db.
        /// </summary>
        /// <value>The type of the sq db.</value>
        public DbType DotNetDbType { get; set; }

       /// <summary>
       /// Gets or sets the type of the db.
       /// </summary>
       /// <value>The type of the db.</value>
        public string DbDataType { get; set; }

    }
}
