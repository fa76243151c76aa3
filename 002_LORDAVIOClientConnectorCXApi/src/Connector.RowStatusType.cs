namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// RowStatusType
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "RowStatusType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Common")]
    public enum RowStatusType
    {

        [EnumMemberAttribute()]
        Normal = 1,

        [EnumMemberAttribute()]
        Deleted = 2,

        [EnumMemberAttribute()]
        Proposed = 3,
        
        [EnumMemberAttribute()]
        Active = Normal,
        
        [EnumMemberAttribute()]
        ACTIVE = Normal,
        
        [EnumMemberAttribute()]
        Live = Normal,
        
        [EnumMemberAttribute()]
        Enabled = Normal,
        
        [EnumMemberAttribute()]
        Default = Normal,
        
        [EnumMemberAttribute()]
        Saved = Normal,
        
        [EnumMemberAttribute()]
        Added = Normal,
        
        [EnumMemberAttribute()]
        New = Normal,
        
        [EnumMemberAttribute()]
        Insert = Normal,
        
        [EnumMemberAttribute()]
        Delete = Deleted,
        
        [EnumMemberAttribute()]
        Removed = Deleted,
    }
}
