namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// Retention Type.
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "RetentionType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects")]
    public enum RetentionType
    {

        [EnumMemberAttribute()]
        NoRetention = 0,

        [EnumMemberAttribute()]
        OriginalContractSum = 1,

        [EnumMemberAttribute()]
        AdjustedContractSum = 2,
    }
}
