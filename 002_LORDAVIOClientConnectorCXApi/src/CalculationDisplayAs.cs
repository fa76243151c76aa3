namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CalculationDisplayAs", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects.Com" +
        "mon")]
    public enum CalculationDisplayAs : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Number = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Currency = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Percentage = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DateCalculation = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tenure = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CalendarDate = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Decimal = 7,
    }
}
