namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    ///  Query Builder Operator Type
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "OperatorType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.QueryBuilder.Objects.Common")]
    public enum OperatorType
    {

        [EnumMemberAttribute()]
        NullValue = 1,

        [EnumMemberAttribute()]
        Equal = 2,

        [EnumMemberAttribute()]
        NotEqual = 3,

        [EnumMemberAttribute()]
        Contain = 4,

        [EnumMemberAttribute()]
        NotContain = 5,

        [EnumMemberAttribute()]
        Greater = 6,

        [EnumMemberAttribute()]
        GreaterOrEqual = 7,

        [EnumMemberAttribute()]
        Less = 8,

        [EnumMemberAttribute()]
        LessOrEqual = 9,

        [EnumMemberAttribute()]
        Range = 10,

        [EnumMemberAttribute()]
        Keyword = 11,

        [EnumMemberAttribute()]
        LoggedInUser = 12,

        [EnumMemberAttribute()]
        LoggedInCompany = 13,

        [EnumMemberAttribute()]
        Late = 14,

        [EnumMemberAttribute()]
        Today = 15,

        [EnumMemberAttribute()]
        Yesterday = 16,

        [EnumMemberAttribute()]
        Tomorrow = 17,

        [EnumMemberAttribute()]
        ThisWeek = 18,

        [EnumMemberAttribute()]
        LastWeek = 19,

        [EnumMemberAttribute()]
        NextWeek = 20,

        [EnumMemberAttribute()]
        ThisFortnight = 21,

        [EnumMemberAttribute()]
        LastFortnight = 22,

        [EnumMemberAttribute()]
        NextFortnight = 23,

        [EnumMemberAttribute()]
        ThisMonth = 24,

        [EnumMemberAttribute()]
        LastMonth = 25,

        [EnumMemberAttribute()]
        NextMonth = 26,

        [EnumMemberAttribute()]
        ThisYear = 27,

        [EnumMemberAttribute()]
        LastYear = 28,

        [EnumMemberAttribute()]
        NextYear = 29,

        [EnumMemberAttribute()]
        Return = 30,

        [EnumMemberAttribute()]
        MappingUserField = 31,

        [EnumMemberAttribute()]
        Select = 32,

        [EnumMemberAttribute()]
        Any = 33,

        [EnumMemberAttribute()]
        Author = 34,

        [EnumMemberAttribute()]
        On = 35,

        [EnumMemberAttribute()]
        During = 36,

        [EnumMemberAttribute()]
        Before = 37,

        [EnumMemberAttribute()]
        Last = 38,

        [EnumMemberAttribute()]
        After = 39,

        [EnumMemberAttribute()]
        MatchesAssessment = 40,

        [EnumMemberAttribute()]
        ContactUserField = 41,

        [EnumMemberAttribute()]
        ToUsers = 42,

        [EnumMemberAttribute()]
        All = 43,
        
        [EnumMemberAttribute()]
        Contains = Contain,
        
        [EnumMemberAttribute()]
        NotContains = NotContain,
        
        [EnumMemberAttribute()]
        LEq = LessOrEqual,
        
        [EnumMemberAttribute()]
        GtEq = GreaterOrEqual,
        
        [EnumMemberAttribute()]
        AuthorUser = Author,
        
        [EnumMemberAttribute()]
        Users = ToUsers,
        
        [EnumMemberAttribute()]
        BasedOnCombo = 44,
        
        [EnumMemberAttribute()]
        BasedOnUserfield = 45,
        
        [EnumMemberAttribute()]
        UserMultiple = 46,
    }
}
