namespace LORDAVIO.Client.Connector.CXApi {
    /// <summary>
    /// Who To Who Mode Type
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WhoToWhoModeType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Projects.Objects" +
        ".Common")]
    public enum WhoToWhoModeType : int {
        
        /// <summary>
        /// By Company Role
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CompanyRole = 1,
        
        /// <summary>
        /// By Company
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Company = 2,
    }
}
