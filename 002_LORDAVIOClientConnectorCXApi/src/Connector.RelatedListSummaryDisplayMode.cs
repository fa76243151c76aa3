namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    ///  Related List Summary Display Mode
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "RelatedListSummaryDisplayMode", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.FormEditor")]
    public enum RelatedListSummaryDisplayMode
    {

        [EnumMemberAttribute()]
        Latest = 1,

        [EnumMemberAttribute()]
        All = 2,
    }
}
