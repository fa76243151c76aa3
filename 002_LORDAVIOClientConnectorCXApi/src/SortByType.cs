namespace LORDAVIO.Client.Connector.CXApi {
    /// <summary>
    /// Sort order of select items.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SortByType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField" +
        ".Objects.Common")]
    public enum SortByType : int {
        
        /// <summary>
        /// Select items are not sorted.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        /// <summary>
        /// Select items are sorted alphabetically by code.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Code = 1,
        
        /// <summary>
        /// Select items are sorted alphabetically by description.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Description = 2,
    }
}
