namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;


    /// <summary>
    ///  Layout Type
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "LayoutType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Objects")]
    public enum LayoutType
    {

        [EnumMemberAttribute()]
        Correspondence = 1,

        [EnumMemberAttribute()]
        Form = 2,

        [EnumMemberAttribute()]
        Letter = 3,

        [EnumMemberAttribute()]
        Custom = 4,
    }
}
