namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// SearchCriterionType
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "SearchCriterionType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Searching.Objects")]
    public enum SearchCriterionType
    {

        /// <summary>
        ///The value is normal.
        /// </summary>
        [EnumMemberAttribute()]
        Normal = 1,

        /// <summary>
        ///The value is userfield.
        /// </summary>
        [EnumMemberAttribute()]
        Userfield = 2,

        /// <summary>
        ///The value is property.
        /// </summary>
        [EnumMemberAttribute()]
        Property = 3,
    }
}
