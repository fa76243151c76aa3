namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ClaimableItemType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects")]
    public enum ClaimableItemType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContractLineItem = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContractVariation = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContractVariationTotal = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContractVariationOnAccount = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Retention = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContractVariatonLineItem = 6,
    }
}
