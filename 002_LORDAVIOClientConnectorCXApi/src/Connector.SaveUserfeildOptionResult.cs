namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// save userfeild option result
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "SaveUserfeildOptionResult", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects.Common")]
    public enum SaveUserfeildOptionResult
    {

        [EnumMemberAttribute()]
        Succeeded = 1,

        [EnumMemberAttribute()]
        PrjDocSettingNotFound = 2,

        [EnumMemberAttribute()]
        UserfieldNotFound = 3,

        [EnumMemberAttribute()]
        OptionCodeExists = 4,

        [EnumMemberAttribute()]
        InvalidOptionCode = 5,

        [EnumMemberAttribute()]
        NoEditPermission = 6,
    }
}
