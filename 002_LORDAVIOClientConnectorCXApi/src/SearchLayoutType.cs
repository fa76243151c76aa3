namespace LORDAVIO.Client.Connector.CXApi {
    /// <summary>
    /// define search layout types
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchLayoutType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Common")]
    public enum SearchLayoutType : int {
        
        /// <summary>
        /// define correspondence brief view layout
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CorrespondenceBrief = 1,
        
        /// <summary>
        /// define correspondence details view layout
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CorrespondenceDetails = 2,
        
        /// <summary>
        /// define contract admin view layout
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContractAdmin = 3,
        
        /// <summary>
        /// define budget view layout
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Budget = 4,
        
        /// <summary>
        /// define budget transfer view layout
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BudgetTransfer = 5,
        
        /// <summary>
        /// define budget variation view layout
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BudgetVariation = 6,
        
        /// <summary>
        /// define forecast view layout
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Forecast = 7,
        
        /// <summary>
        /// define contract specification view layout
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Contract = 8,
        
        /// <summary>
        /// define contract variation view layout
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContractVariation = 9,
        
        /// <summary>
        /// define contact claim view layout
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Claim = 10,
        
        /// <summary>
        /// define contact progress payment view layout
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProgressPayment = 11,
        
        /// <summary>
        /// define i25D view layout
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ITwo5D = 12,
        
        /// <summary>
        /// define document register view layout
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentRegister = 13,
        
        /// <summary>
        /// define i25D Related Documents view layout
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ITwo5DRelatedDoc = 14,
        
        /// <summary>
        /// define TransmittalFiles view layout
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TransmittalFiles = 15,
        
        /// <summary>
        /// define TimeSheet view layout
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Timesheet = 16,
        
        /// <summary>
        /// define StatusReport view layout
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StatusReport = 17,
        
        /// <summary>
        /// define Custom view layout
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Custom = 99,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Correspondence = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentOnly = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Universal = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TaskList = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PublishDistributionList = 22,
    }
}
