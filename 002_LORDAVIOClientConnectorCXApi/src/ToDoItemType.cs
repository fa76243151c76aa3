namespace LORDAVIO.Client.Connector.CXApi {
    /// <summary>
    /// The type of todo.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ToDoItemType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Notification.Objects")]
    public enum ToDoItemType : int {
        
        /// <summary>
        /// The todo is new, has not been done yet.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NewToDo = 1,
        
        /// <summary>
        /// The todo has been done.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Done = 2,
        
        /// <summary>
        /// Both new and done.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Both = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InBox = NewToDo,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = Both,
    }
}
