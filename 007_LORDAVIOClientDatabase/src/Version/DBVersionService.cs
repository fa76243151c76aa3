using System;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Database.Version
{
    // This class is the service layer that received the version changes from UI and return back the 
    // Database Version value as well
    public class DBVersionService : IDBVersionService
    {
        IDBVersionRepository _dbVersionRepository;

        public DBVersionService(IDBVersionRepository dbVersionRepository)
        {
            this._dbVersionRepository = dbVersionRepository;
        }



        public void ExecuteScript(string script)
        {
            _dbVersionRepository.ExecuteScript(script);
        }

        /// <summary>
        /// Gets the latest version.
        /// </summary>
        /// <returns>double</returns>
        public double GetLatestVersion()
        {
            if (_dbVersionRepository.IsTableCreated())
            {
                return _dbVersionRepository.GetLatestVersion();
            }
            // With no version table the database reads as version 0, so every migration is newer.
            return 0.0;
        }



        /// <summary>
        /// Saves the latest version.
        /// </summary>
        /// <param name="version">The version.</param>
        public void SaveOrUpdateVersion(double version)
        {

            _dbVersionRepository.SaveOrUpdateVersion(version);
        }

        public bool IsTableExist(string tableName)
        {
            return _dbVersionRepository.IsTableExist(tableName);
        }

        public bool IsIndexExist(string indexName)
        {
            return _dbVersionRepository.IsIndexExist(indexName);
        }

        public bool IsColumnExist(string tableName, string columnName)
        {
            return _dbVersionRepository.IsColumnExist(tableName, columnName);

        }

        public void ClearDatabase()
        {
            _dbVersionRepository.ClearDatabase();
        }

        public void MaintainIndex(IList<string> indexNames)
        {
            _dbVersionRepository.MaintainIndex(indexNames);
        }
    }
}
