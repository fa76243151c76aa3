namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    ///  MatchingMode
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "MatchingMode", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Common")]
    public enum MatchingMode
    {

        [EnumMemberAttribute()]
        Positive = 1,
    }
}
