namespace LORDAVIO.Client.Connector.CXApi {
    /// <summary>
    /// User Role Type
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserRoleType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Users.Objects")]
    public enum UserRoleType : int {
        
        /// <summary>
        /// no role
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        /// <summary>
        /// Role of Guest
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Guest = 2,
        
        /// <summary>
        /// Role of Staff
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Staff = 4,
        
        /// <summary>
        /// Role of Manager
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Manager = 8,
        
        /// <summary>
        /// Role of director
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Director = 16,
    }
}
