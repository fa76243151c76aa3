namespace LORDAVIO.Client.Connector.CXApi {
    /// <summary>
    /// Define the type of user field
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserFieldType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserFie" +
        "ld.Objects.Common")]
    public enum UserFieldType : int {
        
        /// <summary>
        /// Text Field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Text = 1,
        
        /// <summary>
        /// cumulative text field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CumulativeText = 2,
        
        /// <summary>
        /// number field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Number = 3,
        
        /// <summary>
        /// currency field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Currency = 4,
        
        /// <summary>
        /// date field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Date = 5,
        
        /// <summary>
        /// select field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Select = 6,
        
        /// <summary>
        /// cascading field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cascading = 7,
        
        /// <summary>
        /// radio field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RadioButtons = 8,
        
        /// <summary>
        /// checkbox field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CheckBox = 9,
        
        /// <summary>
        /// contact field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Contact = 10,
        
        /// <summary>
        /// document list field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentList = 11,
        
        /// <summary>
        /// multiple select field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultipleSelect = 12,
        
        /// <summary>
        /// attachment list field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AttList = 13,
        
        /// <summary>
        /// timesheet task field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimeSheetTask = 14,
        
        /// <summary>
        /// state field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        State = 15,
        
        /// <summary>
        /// coordinate field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Coordinate = 16,
        
        /// <summary>
        /// Budget Link field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BudgetLink = 17,
        
        /// <summary>
        /// Bidder_Contact_List field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Bidder_Contact_List = 18,
        
        /// <summary>
        /// Contact signature field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Signature = 19,
        
        /// <summary>
        /// Formula field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Calculation = 20,
        
        /// <summary>
        /// Category field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Category = 21,
    }
}
