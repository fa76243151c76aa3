namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;


    /// <summary>
    ///  LockedType
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "LockedType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Objects")]
    public enum LockedType
    {

        [EnumMemberAttribute()]
        Unlocked = 0,

        [EnumMemberAttribute()]
        LockedManually = 1,

        [EnumMemberAttribute()]
        LockedByWorkFlow = 2,
        
        [EnumMemberAttribute()]
        Never = Unlocked,
        
        [EnumMemberAttribute()]
        OnCQLFileDownload = 3,
    }
}
