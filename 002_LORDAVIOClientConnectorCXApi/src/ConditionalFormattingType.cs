namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ConditionalFormattingType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects.Com" +
        "mon")]
    public enum ConditionalFormattingType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Result = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LabelAndResult = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DisplaySetColorAndLabel = 3,
    }
}
