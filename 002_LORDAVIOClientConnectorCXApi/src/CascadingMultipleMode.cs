namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CascadingMultipleMode", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects.Com" +
        "mon")]
    public enum CascadingMultipleMode : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Simple = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Advanced = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 2,
    }
}
