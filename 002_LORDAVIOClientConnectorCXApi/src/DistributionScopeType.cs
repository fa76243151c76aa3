namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "DistributionScopeType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Objects")]
    public enum DistributionScopeType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Creation = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Replies = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CreationAndReplies = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Manual = 4,
    }
}
