namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CriterionLogicOperatorType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.QueryBuilder.Object" +
        "s.Common")]
    public enum CriterionLogicOperatorType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AND = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OR = 1,
    }
}
