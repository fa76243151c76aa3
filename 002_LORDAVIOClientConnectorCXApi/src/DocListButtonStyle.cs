namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "DocListButtonStyle", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.FormEditor")]
    public enum DocListButtonStyle : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Standard = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Button = 2,
    }
}
