namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AnnotationCreatedType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Register.Objects")]
    public enum AnnotationCreatedType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Default = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Server = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Local = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Import = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Revision = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mobile = Local,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Android = Local,
    }
}
