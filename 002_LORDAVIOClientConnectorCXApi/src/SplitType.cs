namespace LORDAVIO.Client.Connector.CXApi {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SplitType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField" +
        ".Objects.Common")]
    public enum SplitType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CopyAndCheckSecurity = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotCopy = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CopyByPassSecurity = 3,
    }
}
