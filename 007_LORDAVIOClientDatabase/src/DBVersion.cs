using System;
namespace LORDAVIO.Client.Database
{
    /// <summary>
    /// Database Version class helps to track database versioning and upgrade 
    /// </summary>
    public class DBVersion
    {
        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>The version.</value>
        public double Version { get; set; }      
    }
}
