namespace LORDAVIO.Client.Connector.CXApi {
    /// <summary>
    /// The kind of client that calls the service.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ApiClientType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Common")]
    public enum ApiClientType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AndroidMobile = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        iOs = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        xamarinAndroidNative = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mobile_Andriod = AndroidMobile,
    }
}
