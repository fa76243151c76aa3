namespace LORDAVIO.Client.Connector.CXApi {
    /// <summary>
    /// The style of todo list.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ToDoListStyle", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Notification.Obje" +
        "cts")]
    public enum ToDoListStyle : int {
        
        /// <summary>
        /// To combine jobs for a project or contract into a single group.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Combine = 1,
        
        /// <summary>
        /// To group by reason.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Group = 2,
        
        /// <summary>
        /// To list all jobs.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ListAll = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ToDoList = 4,
    }
}
