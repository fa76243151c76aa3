namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// Retention Security Type.
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "RetentionSecurityType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects")]
    public enum RetentionSecurityType
    {

        [EnumMemberAttribute()]
        None = 0,

        [EnumMemberAttribute()]
        BankGuarantee = 1,

        [EnumMemberAttribute()]
        RetentionFund = 2,

        [EnumMemberAttribute()]
        BothBankGuaranteeAndRetFund = 3,
    }
}
