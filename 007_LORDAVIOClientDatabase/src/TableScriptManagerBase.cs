using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LORDAVIO.Client.Database.Version;

namespace LORDAVIO.Client.Database
{
    /// <summary>
    /// TableScriptManagerBase
    /// </summary>
    public abstract class TableScriptManagerBase
    {
        /// <summary>
        /// script list save all script for table in different version 
        /// </summary>
        private IList<object> _scriptList = new List<object>();


        /// <summary>
        /// Adds the scripts.
        /// </summary>
        protected abstract void AddScripts();

        //Method that created the scripts of all of the tables in different versions
        private void LoadScriptLists()
        {
            // Clearing first lets GetScriptsByVersion be called again without duplicating tables;
            // the version table is always registered first.
            _scriptList.Clear();
            // Sampe Holder For database Versioning:
            // Should always defined
            _scriptList.Add(new TableScript<TblDb_Version>());


            AddScripts();
        }

        /// <summary>
        /// Adds the specified script.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="script">The script.</param>
        protected void Add<T>(TableScript<T> script) where T : TableBase
        {
            _scriptList.Add(script);
        }

        /// <summary>
        /// Gets the scripts by version.
        /// </summary>
        /// <param name="currentVersion">The current version.</param>
        /// <returns>IList</returns>
        public IList<string> GetScriptsByVersion(double currentVersion)
        {
            LoadScriptLists();

            var scripts = new List<TableScriptItem>();
            //Iterates over all the scripts of all tables
            foreach (var item in _scriptList)
            {
                var type = item.GetType();

                // PrepareScript and ScriptItems are non-public, so they are reached by reflection
                // on the closed generic type; a renamed member would make this throw a
                // NullReferenceException.
                MethodInfo pre = type.GetMethod("PrepareScript", BindingFlags.NonPublic | BindingFlags.Instance);

                pre.Invoke(item, new object[] { currentVersion });

                // so that we get the script for the table on whose class this item object is actually built.
                IList<TableScriptItem> data
                    = (type.GetProperty("ScriptItems", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(item, null))
                    as IList<TableScriptItem>;

                if (data != null)
                {
                    // Union removes duplicates by reference, so a shared item instance is kept
                    // once.
                    scripts = scripts.Union(data).ToList();
                }
            }

            var indexScripts = scripts.Where(x => x.Type == ScriptItemType.Index);

            // Index names are passed to the repository before the existence check below.
            VersionManager.Service.MaintainIndex(indexScripts.Select(x => x.Name).ToList());

            // Index scripts whose index already exists are removed so they are not run again.
            var scriptTobeExecuted = indexScripts.Where(t => VersionManager.Service.IsIndexExist(t.Name));

            // OrderBy is stable: equal versions keep registration order, and create scripts at
            // int.MaxValue come last.
            var result =
                scripts
                .Except(scriptTobeExecuted)
                .OrderBy(t => t.Version)
                .Select(x => x.Script)
                .ToList();


            return result;
        }

    }
}
