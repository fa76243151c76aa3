namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DelayType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ControlSheet.Objects")]
    public enum DelayType : int {
    }
}
