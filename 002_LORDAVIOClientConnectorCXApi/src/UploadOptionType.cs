namespace LORDAVIO.Client.Connector.CXApi {
    /// <summary>
    /// Define the tender upload type.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UploadOptionType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Tender.Objects.Comm" +
        "on")]
    public enum UploadOptionType : int {
        
        /// <summary>
        /// Everybody.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Everybody = 1,
        
        /// <summary>
        /// Tender Admin.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TenderAdmin = 2,
        
        /// <summary>
        /// Nobody.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nobody = 3,
    }
}
