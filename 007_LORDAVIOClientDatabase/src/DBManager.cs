/*
 * Abstract base for a database manager: subclasses supply DropDB and GetConnectionString, and
 * NewDbIfRequired calls DropDB only when the private _newDbRequired flag is true.
 */
#pragma warning disable 1591
using LORDAVIO.Client.Database.Version;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Database
{
    public abstract class DBManager
    {
        /// <summary>
        /// Database file name, left for subclasses to use or replace.
        /// </summary>
        protected string _dbName = "itwocx2.db";
       
        private bool _newDbRequired = false;

        protected DBManager()
        {

        }

        public abstract void DropDB();
        
        public void NewDbIfRequired()
        {
            if (_newDbRequired)
            {
                DropDB();
            }
        }
        public abstract string GetConnectionString();

    }    
}
#pragma warning restore 1591
