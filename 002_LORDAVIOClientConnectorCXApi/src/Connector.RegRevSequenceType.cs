namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// Registry Revision Sequence Type
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "RegRevSequenceType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Projects.Objects")]
    public enum RegRevSequenceType
    {

        [EnumMemberAttribute()]
        NotEnabled = 0,

        [EnumMemberAttribute()]
        From0ToA = 1,

        [EnumMemberAttribute()]
        FromAto0 = 2,

        [EnumMemberAttribute()]
        FromA_1ToATo0_1To0 = 3,

        [EnumMemberAttribute()]
        FromA_1ToATo00_1To0To00_A_1To00_A = 4,
    }
}
