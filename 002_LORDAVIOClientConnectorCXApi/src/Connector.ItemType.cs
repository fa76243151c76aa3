namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;


    /// <summary>
    ///  Define Type for ControlSheet
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "ItemType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects.ControlSheet")]
    public enum ItemType
    {

        [EnumMemberAttribute()]
        Forecast = 0,

        [EnumMemberAttribute()]
        Actual = 1,

        [EnumMemberAttribute()]
        ForecastTotal = 2,

        [EnumMemberAttribute()]
        ActualTotal = 3,
    }
}
