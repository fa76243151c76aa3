namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CalculationFieldType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects.Com" +
        "mon")]
    public enum CalculationFieldType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Userfield = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normal = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserField = Userfield,
    }
}
