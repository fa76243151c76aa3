namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CriteriaType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Tender.Objects")]
    public enum CriteriaType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        YesOrNo = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Text = 1,
    }
}
