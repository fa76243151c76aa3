namespace LORDAVIO.Client.Connector.CXApi {
    /// <summary>
    /// The type of displayed signature.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SignatureFormatType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField" +
        ".Objects.Common")]
    public enum SignatureFormatType : int {
        
        /// <summary>
        /// Full signature image with username.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FullSignature = 1,
        
        /// <summary>
        /// Initials signature image with username.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InitialsSignature = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Standard = FullSignature,
    }
}
