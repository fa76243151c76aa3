namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CxFileType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Objects")]
    public enum CxFileType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Register = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Attachment = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Document = 10,
    }
}
