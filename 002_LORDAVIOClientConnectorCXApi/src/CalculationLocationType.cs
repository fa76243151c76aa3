namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CalculationLocationType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects.Com" +
        "mon")]
    public enum CalculationLocationType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnList = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OutsideList = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PerRow = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TopInput = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BottomInput = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BottomLabel = 6,
    }
}
