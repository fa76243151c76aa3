namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    ///  Notification Option
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "NotificationOption", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Api.DataContract")]
    public enum NotificationOption
    {

        [EnumMemberAttribute()]
        None = 0,

        [EnumMemberAttribute()]
        ForYourAction = 1,

        [EnumMemberAttribute()]
        ForYourInformation = 2,

        [EnumMemberAttribute()]
        ForYourActionAndInformation = 3,

        [EnumMemberAttribute()]
        Late = 4,

        [EnumMemberAttribute()]
        LateForYourAction = 5,

        [EnumMemberAttribute()]
        LateForYourInformation = 6,

        [EnumMemberAttribute()]
        LateForYourActionAndInformation = 7,
        
        [EnumMemberAttribute()]
        IsLate = Late,
        
        [EnumMemberAttribute()]
        IsActionItem = ForYourAction,
        
        [EnumMemberAttribute()]
        IsInformationItem = ForYourInformation,
    }
}
