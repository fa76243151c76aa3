namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "DocListButtonTitleType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.FormEditor")]
    public enum DocListButtonTitleType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Reference = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Title = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Status = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReferenceTitle = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReferenceStatus = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TitleStatus = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReferenceTitleStatus = 7,
    }
}
