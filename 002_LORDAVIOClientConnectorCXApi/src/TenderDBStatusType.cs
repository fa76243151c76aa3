namespace LORDAVIO.Client.Connector.CXApi {
    /// <summary>
    /// Defines the Tender database status.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TenderDBStatusType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Tender.Objects.Common")]
    public enum TenderDBStatusType : int {
        
        /// <summary>
        /// Normal status.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normal = 1,
        
        /// <summary>
        /// Processing status.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Processing = 2,
        
        /// <summary>
        /// Retired status.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Retired = 3,
    }
}
