namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    ///  Project Type
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "ProjectType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Projects.Objects.Common")]
    public enum ProjectType
    {

        [EnumMemberAttribute()]
        Normal = 1,

        [EnumMemberAttribute()]
        Lite = 2,

        [EnumMemberAttribute()]
        Master = 3,

        [EnumMemberAttribute()]
        LiteMaster = 4,
    }
}
