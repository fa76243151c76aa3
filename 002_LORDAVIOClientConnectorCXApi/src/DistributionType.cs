namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "DistributionType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Objects")]
    public enum DistributionType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rule = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        List = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Both = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReleaseReport = 4,
    }
}
