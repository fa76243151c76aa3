namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CommonChangeType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects.Com" +
        "mon")]
    public enum CommonChangeType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unchanged = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Included = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Excluded = 2,
    }
}
