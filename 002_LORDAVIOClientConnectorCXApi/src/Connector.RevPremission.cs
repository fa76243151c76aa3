namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// Revsion premission
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "RevPremission", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Objects")]
    public enum RevPremission
    {

        [EnumMemberAttribute()]
        None = 0,

        [EnumMemberAttribute()]
        CanSee = 1,

        [EnumMemberAttribute()]
        CanSupersede = 2,

        [EnumMemberAttribute()]
        Distributed = 3,
    }
}
