namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentStatus", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Objects")]
    [System.SerializableAttribute()]
    public partial class DocumentStatus : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.DocumentStatusGroup DocumentStatusGroupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long DocumentStatusGroupIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsBadCloseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCloseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDefaultForNewDocumentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDraftField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsForApprovalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsFromIssueToOpenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsIssueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsLockResponseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsOpenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPendingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsQuickCancelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsQuickCloseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int OrderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SequenceField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.DocumentStatusGroup DocumentStatusGroup {
            get {
                return this.DocumentStatusGroupField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentStatusGroupField, value) != true)) {
                    this.DocumentStatusGroupField = value;
                    this.RaisePropertyChanged("DocumentStatusGroup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long DocumentStatusGroupId {
            get {
                return this.DocumentStatusGroupIdField;
            }
            set {
                if ((this.DocumentStatusGroupIdField.Equals(value) != true)) {
                    this.DocumentStatusGroupIdField = value;
                    this.RaisePropertyChanged("DocumentStatusGroupId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsBadClose {
            get {
                return this.IsBadCloseField;
            }
            set {
                if ((this.IsBadCloseField.Equals(value) != true)) {
                    this.IsBadCloseField = value;
                    this.RaisePropertyChanged("IsBadClose");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsClose {
            get {
                return this.IsCloseField;
            }
            set {
                if ((this.IsCloseField.Equals(value) != true)) {
                    this.IsCloseField = value;
                    this.RaisePropertyChanged("IsClose");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDefaultForNewDocument {
            get {
                return this.IsDefaultForNewDocumentField;
            }
            set {
                if ((this.IsDefaultForNewDocumentField.Equals(value) != true)) {
                    this.IsDefaultForNewDocumentField = value;
                    this.RaisePropertyChanged("IsDefaultForNewDocument");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDraft {
            get {
                return this.IsDraftField;
            }
            set {
                if ((this.IsDraftField.Equals(value) != true)) {
                    this.IsDraftField = value;
                    this.RaisePropertyChanged("IsDraft");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsForApproval {
            get {
                return this.IsForApprovalField;
            }
            set {
                if ((this.IsForApprovalField.Equals(value) != true)) {
                    this.IsForApprovalField = value;
                    this.RaisePropertyChanged("IsForApproval");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsFromIssueToOpen {
            get {
                return this.IsFromIssueToOpenField;
            }
            set {
                if ((this.IsFromIssueToOpenField.Equals(value) != true)) {
                    this.IsFromIssueToOpenField = value;
                    this.RaisePropertyChanged("IsFromIssueToOpen");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsIssue {
            get {
                return this.IsIssueField;
            }
            set {
                if ((this.IsIssueField.Equals(value) != true)) {
                    this.IsIssueField = value;
                    this.RaisePropertyChanged("IsIssue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsLockResponse {
            get {
                return this.IsLockResponseField;
            }
            set {
                if ((this.IsLockResponseField.Equals(value) != true)) {
                    this.IsLockResponseField = value;
                    this.RaisePropertyChanged("IsLockResponse");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsOpen {
            get {
                return this.IsOpenField;
            }
            set {
                if ((this.IsOpenField.Equals(value) != true)) {
                    this.IsOpenField = value;
                    this.RaisePropertyChanged("IsOpen");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPending {
            get {
                return this.IsPendingField;
            }
            set {
                if ((this.IsPendingField.Equals(value) != true)) {
                    this.IsPendingField = value;
                    this.RaisePropertyChanged("IsPending");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsQuickCancel {
            get {
                return this.IsQuickCancelField;
            }
            set {
                if ((this.IsQuickCancelField.Equals(value) != true)) {
                    this.IsQuickCancelField = value;
                    this.RaisePropertyChanged("IsQuickCancel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsQuickClose {
            get {
                return this.IsQuickCloseField;
            }
            set {
                if ((this.IsQuickCloseField.Equals(value) != true)) {
                    this.IsQuickCloseField = value;
                    this.RaisePropertyChanged("IsQuickClose");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Order {
            get {
                return this.OrderField;
            }
            set {
                if ((this.OrderField.Equals(value) != true)) {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Sequence {
            get {
                return this.SequenceField;
            }
            set {
                if ((this.SequenceField.Equals(value) != true)) {
                    this.SequenceField = value;
                    this.RaisePropertyChanged("Sequence");
                }
            }
        }
        
        public bool Draft {
            get {
                return this.IsDraft;
            }
        }
        
        public bool ForApproval {
            get {
                return this.IsForApproval;
            }
        }
        
        public bool IsGoodClose {
            get {
                return this.IsClose && !this.IsBadClose;
            }
        }
        
        public bool IsCancelled {
            get {
                return this.IsQuickCancel;
            }
        }
        
        public bool IsOutStanding {
            get {
                return !this.IsClose;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
