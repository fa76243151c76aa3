namespace LORDAVIO.Client.Connector.CXApi {
    /// <summary>
    /// User Validation Type
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ValidationType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Api.DataContract")]
    public enum ValidationType : int {
        
        /// <summary>
        /// validate user in offline validation
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OfflineValidate = 0,
        
        /// <summary>
        /// user name is not correct or empty
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidUser = 1,
        
        /// <summary>
        /// password in not correct or empty
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidPassword = 2,
        
        /// <summary>
        /// not allow login in pc
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotEnableInPcMobile = 3,
        
        /// <summary>
        /// locked or deleted
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LockedOrDeleted = 4,
        
        /// <summary>
        /// not enabled
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotEnable = 5,
        
        /// <summary>
        /// email not verified
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailNotVerified = 6,
        
        /// <summary>
        /// User is not active
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotActive = 7,
        
        /// <summary>
        /// token is incorrect
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidOrMissingToken = 8,
        
        /// <summary>
        /// single sign-on is enabled
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SSOEnable = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotInPCMobile = NotEnableInPcMobile,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LockDeleted = LockedOrDeleted,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserNotEnabled = NotEnable,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidSingleSignOn = InvalidOrMissingToken,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoNetwork = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotMatchUserProjectPassword = 12,
    }
}
