namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CategoryType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Objects")]
    public enum CategoryType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Draft = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ForApproval = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Open = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Closed = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        WithdrawnOrCancelled = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GoodClose = Closed,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BadClose = WithdrawnOrCancelled,
    }
}
