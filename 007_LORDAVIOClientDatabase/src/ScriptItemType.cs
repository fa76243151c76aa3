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
    }
}
