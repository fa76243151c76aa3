namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// search criterion compare type
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "SearchCriterionCompareType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Searching.Objects")]
    public enum SearchCriterionCompareType
    {

        /// <summary>
        ///The value is from.
        /// </summary>
        [EnumMemberAttribute()]
        From = 1,

        /// <summary>
        ///The value is to.
        /// </summary>
        [EnumMemberAttribute()]
        To = 2,

        /// <summary>
        ///The value is none.
        /// </summary>
        [EnumMemberAttribute()]
        None = 99,
    }
}
