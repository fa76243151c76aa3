namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Flags()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ContactDisplayType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects.Com" +
        "mon")]
    public enum ContactDisplayType : short
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserId = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Name = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Both = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContactCode = UserId,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CodeAndContact = Both,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CodeAndName = Both,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normal = Name,
    }
}
