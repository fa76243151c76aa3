namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    ///  Enum to lst the available Mobile Change Type.
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "MobileChangeType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects.Common")]
    public enum MobileChangeType
    {

        [EnumMemberAttribute()]
        Unchanged = 0,

        [EnumMemberAttribute()]
        Disabled = 1,

        [EnumMemberAttribute()]
        Enabled = 2,
    }
}
