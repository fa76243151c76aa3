namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// package status type
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "PackageStatusType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Objects")]
    public enum PackageStatusType
    {

        [EnumMemberAttribute()]
        Added = 1,

        [EnumMemberAttribute()]
        Updated = 2,

        [EnumMemberAttribute()]
        Deleted = 3,
    }
}
