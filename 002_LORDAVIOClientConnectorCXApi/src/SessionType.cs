namespace LORDAVIO.Client.Connector.CXApi {
    /// <summary>
    /// Session Type
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SessionType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Users.Objects")]
    public enum SessionType : int {
        
        /// <summary>
        /// Web session
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Web = 1,
        
        /// <summary>
        /// this is a temporary session
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Temp = 2,
        
        /// <summary>
        /// API session
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        API = 3,
        
        /// <summary>
        /// import session for a client online database
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PcImport = 4,
        
        /// <summary>
        /// update and msearch session for a client online database
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PcrUpdateMsearch = 5,
    }
}
