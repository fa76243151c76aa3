namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// progress bar group type
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "ProgressBarGroupType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects.Common")]
    public enum ProgressBarGroupType
    {

        [EnumMemberAttribute()]
        Standard = 1,

        [EnumMemberAttribute()]
        OpenAndClosed = 2,
    }
}
