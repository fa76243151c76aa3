namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CxTenderCommon.LineItemType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Tender.Objects")]
    public enum CxTenderCommonLineItemType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LumpSum = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ScheduleOfRates = 2,
    }
}
