namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CalculationFieldDisplayType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects.Com" +
        "mon")]
    public enum CalculationFieldDisplayType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Count = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Percentage = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Average = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sum = 4,
    }
}
