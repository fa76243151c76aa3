namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CascadingMultipleMode", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects.Com" +
        "mon")]
    public enum CascadingMultipleMode : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Simple = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Advanced = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoMultipleMode = None,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Default = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultipleFullSelection = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultipleLeafSelection = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Recursive = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Both = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultipleMainAndClassification = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultipleAllAndProcessInfluence = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Level = 10,
    }
}
