namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// Revision Type
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "RevisionType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Objects")]
    public enum RevisionType
    {

        [EnumMemberAttribute()]
        Upload = 1,

        [EnumMemberAttribute()]
        Copy = 2,

        [EnumMemberAttribute()]
        Markup = 3,

        [EnumMemberAttribute()]
        Consolidate = 4,

        [EnumMemberAttribute()]
        Temp = 5,
        
        [EnumMemberAttribute()]
        Source = 6,
        
        [EnumMemberAttribute()]
        Compare = 7,
        
        [EnumMemberAttribute()]
        Issued = 8,
        
        [EnumMemberAttribute()]
        IssuedNoComment = 9,
    }
}
