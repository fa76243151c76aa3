namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PrjDocSettingSecurity", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Objects")]
    [System.SerializableAttribute()]
    public partial class PrjDocSettingSecurity : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanCloseReopenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanCloseReopenAuthorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanCloseReopenNotAuthorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanEditDueDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanEditDueDateAuthorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanEditDueDateNotAuthorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanEditTitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanEditTitleAuthorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanEditTitleNotAuthorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanRespondByPassField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long EarlierTimestampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ForcedAttentionListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ForcedCCListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAttCanChangeClosedStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAttCanChangeNonClosedStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAuthorCanChangeClosedStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAuthorCanChangeNonClosedStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAuthorCompanyAdminChangeClosedStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAuthorCompanyAdminChangeNonClosedStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCcCanChangeClosedStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCcCanChangeNonClosedStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsUserChangeClosedStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsUserChangeNonClosedStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsViewableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsaAuthorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long LatestTimestampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PreAttentionListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PreCCListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.PrjDocSetting PrjDocSettingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PrjDocSettingIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PrjUserIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.Dictionary<string, bool> UserPermissionsField;
        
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
        public bool CanCloseReopen {
            get {
                return this.CanCloseReopenField;
            }
            set {
                if ((this.CanCloseReopenField.Equals(value) != true)) {
                    this.CanCloseReopenField = value;
                    this.RaisePropertyChanged("CanCloseReopen");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanCloseReopenAuthor {
            get {
                return this.CanCloseReopenAuthorField;
            }
            set {
                if ((this.CanCloseReopenAuthorField.Equals(value) != true)) {
                    this.CanCloseReopenAuthorField = value;
                    this.RaisePropertyChanged("CanCloseReopenAuthor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanCloseReopenNotAuthor {
            get {
                return this.CanCloseReopenNotAuthorField;
            }
            set {
                if ((this.CanCloseReopenNotAuthorField.Equals(value) != true)) {
                    this.CanCloseReopenNotAuthorField = value;
                    this.RaisePropertyChanged("CanCloseReopenNotAuthor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanEditDueDate {
            get {
                return this.CanEditDueDateField;
            }
            set {
                if ((this.CanEditDueDateField.Equals(value) != true)) {
                    this.CanEditDueDateField = value;
                    this.RaisePropertyChanged("CanEditDueDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanEditDueDateAuthor {
            get {
                return this.CanEditDueDateAuthorField;
            }
            set {
                if ((this.CanEditDueDateAuthorField.Equals(value) != true)) {
                    this.CanEditDueDateAuthorField = value;
                    this.RaisePropertyChanged("CanEditDueDateAuthor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanEditDueDateNotAuthor {
            get {
                return this.CanEditDueDateNotAuthorField;
            }
            set {
                if ((this.CanEditDueDateNotAuthorField.Equals(value) != true)) {
                    this.CanEditDueDateNotAuthorField = value;
                    this.RaisePropertyChanged("CanEditDueDateNotAuthor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanEditTitle {
            get {
                return this.CanEditTitleField;
            }
            set {
                if ((this.CanEditTitleField.Equals(value) != true)) {
                    this.CanEditTitleField = value;
                    this.RaisePropertyChanged("CanEditTitle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanEditTitleAuthor {
            get {
                return this.CanEditTitleAuthorField;
            }
            set {
                if ((this.CanEditTitleAuthorField.Equals(value) != true)) {
                    this.CanEditTitleAuthorField = value;
                    this.RaisePropertyChanged("CanEditTitleAuthor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanEditTitleNotAuthor {
            get {
                return this.CanEditTitleNotAuthorField;
            }
            set {
                if ((this.CanEditTitleNotAuthorField.Equals(value) != true)) {
                    this.CanEditTitleNotAuthorField = value;
                    this.RaisePropertyChanged("CanEditTitleNotAuthor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanRespondByPass {
            get {
                return this.CanRespondByPassField;
            }
            set {
                if ((this.CanRespondByPassField.Equals(value) != true)) {
                    this.CanRespondByPassField = value;
                    this.RaisePropertyChanged("CanRespondByPass");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long EarlierTimestamp {
            get {
                return this.EarlierTimestampField;
            }
            set {
                if ((this.EarlierTimestampField.Equals(value) != true)) {
                    this.EarlierTimestampField = value;
                    this.RaisePropertyChanged("EarlierTimestamp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForcedAttentionList {
            get {
                return this.ForcedAttentionListField;
            }
            set {
                if ((object.ReferenceEquals(this.ForcedAttentionListField, value) != true)) {
                    this.ForcedAttentionListField = value;
                    this.RaisePropertyChanged("ForcedAttentionList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForcedCCList {
            get {
                return this.ForcedCCListField;
            }
            set {
                if ((object.ReferenceEquals(this.ForcedCCListField, value) != true)) {
                    this.ForcedCCListField = value;
                    this.RaisePropertyChanged("ForcedCCList");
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
        public bool IsAttCanChangeClosedStatus {
            get {
                return this.IsAttCanChangeClosedStatusField;
            }
            set {
                if ((this.IsAttCanChangeClosedStatusField.Equals(value) != true)) {
                    this.IsAttCanChangeClosedStatusField = value;
                    this.RaisePropertyChanged("IsAttCanChangeClosedStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAttCanChangeNonClosedStatus {
            get {
                return this.IsAttCanChangeNonClosedStatusField;
            }
            set {
                if ((this.IsAttCanChangeNonClosedStatusField.Equals(value) != true)) {
                    this.IsAttCanChangeNonClosedStatusField = value;
                    this.RaisePropertyChanged("IsAttCanChangeNonClosedStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAuthorCanChangeClosedStatus {
            get {
                return this.IsAuthorCanChangeClosedStatusField;
            }
            set {
                if ((this.IsAuthorCanChangeClosedStatusField.Equals(value) != true)) {
                    this.IsAuthorCanChangeClosedStatusField = value;
                    this.RaisePropertyChanged("IsAuthorCanChangeClosedStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAuthorCanChangeNonClosedStatus {
            get {
                return this.IsAuthorCanChangeNonClosedStatusField;
            }
            set {
                if ((this.IsAuthorCanChangeNonClosedStatusField.Equals(value) != true)) {
                    this.IsAuthorCanChangeNonClosedStatusField = value;
                    this.RaisePropertyChanged("IsAuthorCanChangeNonClosedStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAuthorCompanyAdminChangeClosedStatus {
            get {
                return this.IsAuthorCompanyAdminChangeClosedStatusField;
            }
            set {
                if ((this.IsAuthorCompanyAdminChangeClosedStatusField.Equals(value) != true)) {
                    this.IsAuthorCompanyAdminChangeClosedStatusField = value;
                    this.RaisePropertyChanged("IsAuthorCompanyAdminChangeClosedStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAuthorCompanyAdminChangeNonClosedStatus {
            get {
                return this.IsAuthorCompanyAdminChangeNonClosedStatusField;
            }
            set {
                if ((this.IsAuthorCompanyAdminChangeNonClosedStatusField.Equals(value) != true)) {
                    this.IsAuthorCompanyAdminChangeNonClosedStatusField = value;
                    this.RaisePropertyChanged("IsAuthorCompanyAdminChangeNonClosedStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCcCanChangeClosedStatus {
            get {
                return this.IsCcCanChangeClosedStatusField;
            }
            set {
                if ((this.IsCcCanChangeClosedStatusField.Equals(value) != true)) {
                    this.IsCcCanChangeClosedStatusField = value;
                    this.RaisePropertyChanged("IsCcCanChangeClosedStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCcCanChangeNonClosedStatus {
            get {
                return this.IsCcCanChangeNonClosedStatusField;
            }
            set {
                if ((this.IsCcCanChangeNonClosedStatusField.Equals(value) != true)) {
                    this.IsCcCanChangeNonClosedStatusField = value;
                    this.RaisePropertyChanged("IsCcCanChangeNonClosedStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsUserChangeClosedStatus {
            get {
                return this.IsUserChangeClosedStatusField;
            }
            set {
                if ((this.IsUserChangeClosedStatusField.Equals(value) != true)) {
                    this.IsUserChangeClosedStatusField = value;
                    this.RaisePropertyChanged("IsUserChangeClosedStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsUserChangeNonClosedStatus {
            get {
                return this.IsUserChangeNonClosedStatusField;
            }
            set {
                if ((this.IsUserChangeNonClosedStatusField.Equals(value) != true)) {
                    this.IsUserChangeNonClosedStatusField = value;
                    this.RaisePropertyChanged("IsUserChangeNonClosedStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsViewable {
            get {
                return this.IsViewableField;
            }
            set {
                if ((this.IsViewableField.Equals(value) != true)) {
                    this.IsViewableField = value;
                    this.RaisePropertyChanged("IsViewable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsaAuthor {
            get {
                return this.IsaAuthorField;
            }
            set {
                if ((this.IsaAuthorField.Equals(value) != true)) {
                    this.IsaAuthorField = value;
                    this.RaisePropertyChanged("IsaAuthor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long LatestTimestamp {
            get {
                return this.LatestTimestampField;
            }
            set {
                if ((this.LatestTimestampField.Equals(value) != true)) {
                    this.LatestTimestampField = value;
                    this.RaisePropertyChanged("LatestTimestamp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PreAttentionList {
            get {
                return this.PreAttentionListField;
            }
            set {
                if ((object.ReferenceEquals(this.PreAttentionListField, value) != true)) {
                    this.PreAttentionListField = value;
                    this.RaisePropertyChanged("PreAttentionList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PreCCList {
            get {
                return this.PreCCListField;
            }
            set {
                if ((object.ReferenceEquals(this.PreCCListField, value) != true)) {
                    this.PreCCListField = value;
                    this.RaisePropertyChanged("PreCCList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.PrjDocSetting PrjDocSetting {
            get {
                return this.PrjDocSettingField;
            }
            set {
                if ((object.ReferenceEquals(this.PrjDocSettingField, value) != true)) {
                    this.PrjDocSettingField = value;
                    this.RaisePropertyChanged("PrjDocSetting");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PrjDocSettingId {
            get {
                return this.PrjDocSettingIdField;
            }
            set {
                if ((this.PrjDocSettingIdField.Equals(value) != true)) {
                    this.PrjDocSettingIdField = value;
                    this.RaisePropertyChanged("PrjDocSettingId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PrjUserId {
            get {
                return this.PrjUserIdField;
            }
            set {
                if ((this.PrjUserIdField.Equals(value) != true)) {
                    this.PrjUserIdField = value;
                    this.RaisePropertyChanged("PrjUserId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, bool> UserPermissions {
            get {
                return this.UserPermissionsField;
            }
            set {
                if ((object.ReferenceEquals(this.UserPermissionsField, value) != true)) {
                    this.UserPermissionsField = value;
                    this.RaisePropertyChanged("UserPermissions");
                }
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
