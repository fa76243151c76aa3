using System;
using System.Collections.Generic;

namespace LORDAVIO.Client.Database
{
    /// <summary>
    /// TableScriptBase
    /// </summary>
    public abstract class TableScriptBase
    {
        /// <summary>
        /// The _table definition
        /// </summary>
        protected TableBase _tableDefinition;

        /// <summary>
        /// Initializes a new instance of the <see cref="TableScriptBase"/> class.
        /// </summary>
        /// <param name="tableDefinition">The table definition.</param>
        /// <param name="versionToCreateTable">The version to create table.</param>
        public TableScriptBase(TableBase tableDefinition, double versionToCreateTable)
        {
            // The create script is added before AddScripts runs, so it is the first script item.
            _tableDefinition = tableDefinition;
            this._versionToCreateTable = versionToCreateTable;
            this.ScriptItems = new List<TableScriptItem>();
            // AddCreateTableScript and the abstract AddScripts run inside the constructor, before
            // any derived constructor body, so derived fields set there are not yet available.
            AddCreateTableScript();
            AddScripts();
        }


        /// <summary>
        /// Adds the create table script.
        /// </summary>
        private void AddCreateTableScript()
        {
            ScriptItems.Add(new TableScriptItem
            {
                Version = this._versionToCreateTable,
                Script = _tableDefinition.GetCreateTableScript()
            });
        }

        /// <summary>
        /// Adds the scripts.
        /// </summary>
        public abstract void AddScripts();





        /// <summary>
        /// Gets the script items.
        /// </summary>
        /// <value>The script items.</value>
        public IList<TableScriptItem> ScriptItems { get; private set; }


        private double _versionToCreateTable = 0;


    }
}
