/*
 * Storage contract behind DBVersionService, which forwards each of its calls to the matching
 * member here.
 */
using System;
using System.Collections.Generic;

namespace LORDAVIO.Client.Database.Version
{
    public interface IDBVersionRepository
    {
        /// <summary>
        /// DBVersionService checks this first: when false it returns 0.0 and skips calling
        /// GetLatestVersion.
        /// </summary>
        bool IsTableCreated();


        void ExecuteScript(string script);
        double GetLatestVersion();
        void SaveOrUpdateVersion(double version);

        bool IsTableExist(string tableName);
        bool IsIndexExist(string indexName);
        bool IsColumnExist(string tableName, string columnName);

        void ClearDatabase();

        void MaintainIndex(IList<string> indexNames);
    }
}
