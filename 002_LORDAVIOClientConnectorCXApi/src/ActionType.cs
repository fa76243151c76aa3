namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActionType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Objects")]
    public enum ActionType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ButtonCriterion = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SelectCriterion = 2,
    }
}
