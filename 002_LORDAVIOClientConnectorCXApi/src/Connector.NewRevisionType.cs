namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    ///  New Revision Type
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "NewRevisionType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Creator")]
    public enum NewRevisionType
    {

        [EnumMemberAttribute()]
        NewRevision = 1,

        [EnumMemberAttribute()]
        NewDocument = 2,

        [EnumMemberAttribute()]
        NeverDistributedRevision = 3,
    }
}
