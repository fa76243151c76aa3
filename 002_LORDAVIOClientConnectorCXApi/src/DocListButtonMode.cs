namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "DocListButtonMode", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.FormEditor")]
    public enum DocListButtonMode : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ShowFullForm = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ShowOnlyForm = 2,
    }
}
