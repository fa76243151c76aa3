namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    ///  Define Type for Tender Information Number
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "NumberInfoType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects")]
    public enum NumberInfoType
    {

        [EnumMemberAttribute()]
        Budget = 1,

        [EnumMemberAttribute()]
        BudgetLineItem = 2,
    }
}
