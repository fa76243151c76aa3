namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// query builder criterion type
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "QueryBuilderCriterionType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.QueryBuilder.Objects.Common")]
    public enum QueryBuilderCriterionType
    {

        /// <summary>
        ///Normal query builder criterion.
        /// </summary>
        [EnumMemberAttribute()]
        Normal = 1,

        /// <summary>
        ///User field query builder criterion.
        /// </summary>
        [EnumMemberAttribute()]
        UserField = 2,

        /// <summary>
        ///user field code query builder criterion
        /// </summary>
        [EnumMemberAttribute()]
        UserFieldCode = 3,
        
        [EnumMemberAttribute()]
        Option = 4,
        
        [EnumMemberAttribute()]
        Fixed = 5,
        
        [EnumMemberAttribute()]
        Value = 6,
    }
}
