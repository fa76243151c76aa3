namespace LORDAVIO.Client.Connector.CXApi {
    /// <summary>
    /// Update Database file Show in status
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ShowInStatus", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Objects" +
        "")]
    public enum ShowInStatus : int {
        
        /// <summary>
        /// All file type
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 1,
        
        /// <summary>
        /// Specific file type
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Specific = 2,
    }
}
