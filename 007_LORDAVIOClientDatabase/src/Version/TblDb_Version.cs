using System;

namespace LORDAVIO.Client.Database.Version
{
    /// <summary>
    /// Table that keep track of database version
    /// </summary>
    public class TblDb_Version : TableBase
    {
        /// <summary>
        /// Reads CXDatabaseApplication.Current, so StartUp must run before this table is built.
        /// </summary>
        public TblDb_Version()
        {
            Name = "TblDb_Version";

           // Version is the single primary key column, a double.
           this.ColVersion = AddColumn("Version", CXDatabaseApplication.Current.ColumnTypeFactory.Double(), false, true);
        }

        public ColumnDefinition ColVersion { get; private set; }
      
    }
}
