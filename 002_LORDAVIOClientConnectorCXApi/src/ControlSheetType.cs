namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ControlSheetType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects.ControlSheet")]
    public enum ControlSheetType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Contract = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delays = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Salaries = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Wages = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Supplier = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CashFlow = 6,
    }
}
