namespace LORDAVIO.Client.Connector.CXApi {
    /// <summary>
    /// The type of tender unlock box.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnlockBoxType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Tender.Objects.Common" +
        "")]
    public enum UnlockBoxType : int {
        
        /// <summary>
        /// Project Admin.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProjectAdmin = 0,
        
        /// <summary>
        /// Tender Admin.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TenderAdmin = 1,
        
        /// <summary>
        /// Custom Admin.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Custom = 2,
    }
}
