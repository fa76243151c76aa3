namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CanUseListControlsType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Objects")]
    public enum CanUseListControlsType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Always = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnCreate_Draft = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnCreate_Draft_Open = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Never = 4,
    }
}
