namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;


    /// <summary>
    ///  LockedBoxOption Type
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "LockedBoxOptionType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Tender.Objects.Common")]
    public enum LockedBoxOptionType
    {

        [EnumMemberAttribute()]
        Disabled = 1,

        [EnumMemberAttribute()]
        Enabled = 2,

        [EnumMemberAttribute()]
        Forced = 3,

        [EnumMemberAttribute()]
        ManuallyUnlocked = 4,
    }
}
