namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// Project Entity Type
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "PrjEntityType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Users.Objects")]
    public enum PrjEntityType
    {

        /// <summary>
        ///Role
        /// </summary>
        [EnumMemberAttribute()]
        PrjRole = 1,

        /// <summary>
        ///Company
        /// </summary>
        [EnumMemberAttribute()]
        PrjCompany = 2,

        /// <summary>
        ///User
        /// </summary>
        [EnumMemberAttribute()]
        PrjUser = 3,

        /// <summary>
        ///External User
        /// </summary>
        [EnumMemberAttribute()]
        ExternalUser = 4,

        /// <summary>
        ///Module Admin(Project type)
        /// </summary>
        [EnumMemberAttribute()]
        ModuleAdmin = 5,

        /// <summary>
        ///Department user list
        /// </summary>
        [EnumMemberAttribute()]
        Department = 6,

        /// <summary>
        ///Group user list
        /// </summary>
        [EnumMemberAttribute()]
        Group = 7,

        /// <summary>
        ///reserved for customized recipient type
        /// </summary>
        [EnumMemberAttribute()]
        Reserved = 8,

        /// <summary>
        ///PrjCompanyAdmin
        /// </summary>
        [EnumMemberAttribute()]
        PrjCompanyAdmin = 9,

        /// <summary>
        ///PrjBidderUser
        /// </summary>
        [EnumMemberAttribute()]
        PrjBidderUser = 10,

        /// <summary>
        ///distribution list
        /// </summary>
        [EnumMemberAttribute()]
        DistributionList = 11,

        /// <summary>
        ///None
        /// </summary>
        [EnumMemberAttribute()]
        None = 99,
        
        [EnumMemberAttribute()]
        UserGroup = Group,
    }
}
