namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// Revsion premission
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "RevPremission", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Objects")]
    public enum RevPremission
    {

        [EnumMemberAttribute()]
        None = 0,

        [EnumMemberAttribute()]
        CanSee = 1,

        [EnumMemberAttribute()]
        CanSupersede = 2,

        [EnumMemberAttribute()]
        Distributed = 3,
        
        [EnumMemberAttribute()]
        PlanRevision = 4,
        
        [EnumMemberAttribute()]
        ApprovedRevision = 5,
        
        [EnumMemberAttribute()]
        Markup = 6,
        
        [EnumMemberAttribute()]
        Hidden = 7,
        
        [EnumMemberAttribute()]
        Protected = 8,
    }
}
