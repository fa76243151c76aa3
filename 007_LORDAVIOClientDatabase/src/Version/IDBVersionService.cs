using System;
using System.Collections.Generic;

namespace LORDAVIO.Client.Database.Version
{
    /// <summary>
    /// Service used by migration code for existence checks and script execution.
    /// </summary>
    public interface IDBVersionService
    {
        /// <summary>
        /// Determines whether [is index exist] [the specified index name].
        /// </summary>
        /// <param name="indexName">Name of the index.</param>
        /// <returns>
        /// 	<c>true</c> if [is index exist] [the specified index name]; otherwise, <c>false</c>.
        /// </returns>
        bool IsIndexExist(string indexName);


        /// <summary>
        /// Determines whether [is table exist] [the specified table name].
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>
        /// 	<c>true</c> if [is table exist] [the specified table name]; otherwise, <c>false</c>.
        /// </returns>
        bool IsTableExist(string tableName);

        /// <summary>
        /// Runs one script text as given.
        /// </summary>
        void ExecuteScript(string script);




        /// <summary>
        /// Determines whether [is column exist] [the specified table name].
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <returns><c>true</c> if [is column exist] [the specified table name]; otherwise, <c>false</c></returns>
        bool IsColumnExist(string tableName, string columnName);


        /// <summary>
        /// Gets the latest version.
        /// </summary>
        /// <returns>double</returns>
        double GetLatestVersion();
        /// <summary>
        /// Saves the latest version.
        /// </summary>
        /// <param name="version">The version.</param>
        void SaveOrUpdateVersion(double version);

        /// <summary>
        /// Clears the local database's contents.
        /// </summary>
        void ClearDatabase();

        /// <summary>
        /// Called with all declared index names before existing indexes are filtered from the run.
        /// </summary>
        void MaintainIndex(IList<string> indexNames);


    }
}
