namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// enum to list the available required level type
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "RequiredLevelType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects.Common")]
    public enum RequiredLevelType
    {

        [EnumMemberAttribute()]
        Undefined = 0,

        /// <summary>
        ///All level
        /// </summary>
        [EnumMemberAttribute()]
        AllLevel = 1,

        [EnumMemberAttribute()]
        CumstomLevel = 2,
        
        [EnumMemberAttribute()]
        All = AllLevel,
        
        [EnumMemberAttribute()]
        Level = CumstomLevel,
        
        [EnumMemberAttribute()]
        Count = 3,
    }
}
