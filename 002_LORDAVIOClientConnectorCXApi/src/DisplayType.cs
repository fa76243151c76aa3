namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Flags()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "DisplayType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects.Com" +
        "mon")]
    public enum DisplayType : short
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Code = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Description = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CodeDescription = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Graphical = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CodeGraphical = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DescriptionGraphical = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CodeDescriptionGraphical = 7,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LastItemOnly = 8,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CodeLastItemOnly = 9,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DescriptionLastItemOnly = 10,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CodeDescriptionLastItemOnly = 11,
    }
}
