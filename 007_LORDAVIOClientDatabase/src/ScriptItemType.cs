using System;

namespace LORDAVIO.Client.Database
{
    /// <summary>
    /// Scripts type
    /// </summary>
    public enum ScriptItemType
    {

        /// <summary>
        /// Table
        /// </summary>
        Table,
        
        /// <summary>
        /// Index
        /// </summary>

        Index,

        // Names the scripts of 004 use: table scripts and migrations are Table, index scripts are Index.
        TableScript = Table,
        Schema = Table,
        SCHEMA = Table,
        Create = Table,
        Upgrade = Table,
        INDEX = Index,
        IndexScript = Index,
    }
}
