namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ContactType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Tender.Objects")]
    public enum ContactType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MainContact = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Info = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PackageAdmin = 2,
    }
}
