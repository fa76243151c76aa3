namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "DistributionFlag", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Objects")]
    public enum DistributionFlag : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        InValid = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Never = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Require = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Distributed = 3,
    }
}
