namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CalculationFactorOperatorType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects.Com" +
        "mon")]
    public enum CalculationFactorOperatorType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Add = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Subtract = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Multiply = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Divide = 4,
    }
}
