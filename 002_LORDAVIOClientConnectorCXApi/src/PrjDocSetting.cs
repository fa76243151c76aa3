namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PrjDocSetting", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Objects")]
    [System.SerializableAttribute()]
    public partial class PrjDocSetting : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClosedStatusPeopleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.PrjDocSettingDocStatus CurrentDocSettingDocStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.DocumentSetting DocumentSettingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DocumentSettingIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.Folder FolderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FolderIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FolderPathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PrjDocSettingDocStatus> ForApprovalDocSettingDocStatusField = new System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PrjDocSettingDocStatus>();
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PrjUser> ForApprovalUsersField = new System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PrjUser>();
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.FormWorkflow> FormWorkflowListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAllowCreateNewField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAttCanChangeClosedStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAttCanChangeNonClosedStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAuthorCanChangeClosedStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAuthorCanChangeNonClosedStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCAFormField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCcCanChangeClosedStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCcCanChangeNonClosedStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsMultiActionAllowedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsReadOnlyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NonClosedStatusPeopleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrjDocSettingCustomSplitIdStrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PrjDocSettingCustomSplit> PrjDocSettingCustomSplitListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrjDocSettingDocListSplitIdStrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PrjDocSettingDocStatusApprover> PrjDocSettingDocStatusApproverListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PrjDocSettingDocStatus> PrjDocSettingDocStatusListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.PrjDocSettingSecurity PrjDocSettingSecurityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PrjDocSettingUserField> PrjDocSettingUserFieldListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.CxProject ProjectField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ProjectIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.RowStatusType StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long TimestampField;
        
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
        public string ClosedStatusPeople {
            get {
                return this.ClosedStatusPeopleField;
            }
            set {
                if ((object.ReferenceEquals(this.ClosedStatusPeopleField, value) != true)) {
                    this.ClosedStatusPeopleField = value;
                    this.RaisePropertyChanged("ClosedStatusPeople");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.PrjDocSettingDocStatus CurrentDocSettingDocStatus {
            get {
                return this.CurrentDocSettingDocStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrentDocSettingDocStatusField, value) != true)) {
                    this.CurrentDocSettingDocStatusField = value;
                    this.RaisePropertyChanged("CurrentDocSettingDocStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.DocumentSetting DocumentSetting {
            get {
                return this.DocumentSettingField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentSettingField, value) != true)) {
                    this.DocumentSettingField = value;
                    this.RaisePropertyChanged("DocumentSetting");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DocumentSettingId {
            get {
                return this.DocumentSettingIdField;
            }
            set {
                if ((this.DocumentSettingIdField.Equals(value) != true)) {
                    this.DocumentSettingIdField = value;
                    this.RaisePropertyChanged("DocumentSettingId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.Folder Folder {
            get {
                return this.FolderField;
            }
            set {
                if ((object.ReferenceEquals(this.FolderField, value) != true)) {
                    this.FolderField = value;
                    this.RaisePropertyChanged("Folder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FolderId {
            get {
                return this.FolderIdField;
            }
            set {
                if ((this.FolderIdField.Equals(value) != true)) {
                    this.FolderIdField = value;
                    this.RaisePropertyChanged("FolderId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FolderPath {
            get {
                return this.FolderPathField;
            }
            set {
                if ((object.ReferenceEquals(this.FolderPathField, value) != true)) {
                    this.FolderPathField = value;
                    this.RaisePropertyChanged("FolderPath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PrjDocSettingDocStatus> ForApprovalDocSettingDocStatus {
            get {
                return this.ForApprovalDocSettingDocStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.ForApprovalDocSettingDocStatusField, value) != true)) {
                    this.ForApprovalDocSettingDocStatusField = value;
                    this.RaisePropertyChanged("ForApprovalDocSettingDocStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PrjUser> ForApprovalUsers {
            get {
                return this.ForApprovalUsersField;
            }
            set {
                if ((object.ReferenceEquals(this.ForApprovalUsersField, value) != true)) {
                    this.ForApprovalUsersField = value;
                    this.RaisePropertyChanged("ForApprovalUsers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.FormWorkflow> FormWorkflowList {
            get {
                return this.FormWorkflowListField;
            }
            set {
                if ((object.ReferenceEquals(this.FormWorkflowListField, value) != true)) {
                    this.FormWorkflowListField = value;
                    this.RaisePropertyChanged("FormWorkflowList");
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
        public bool IsAllowCreateNew {
            get {
                // The local store keeps the form type's own flag (DocumentSetting.AllowCreateByNew), not this one.
                return this.IsAllowCreateNewField || (this.DocumentSetting != null && this.DocumentSetting.AllowCreateByNew);
            }
            set {
                if ((this.IsAllowCreateNewField.Equals(value) != true)) {
                    this.IsAllowCreateNewField = value;
                    this.RaisePropertyChanged("IsAllowCreateNew");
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
        public bool IsCAForm {
            get {
                return this.IsCAFormField;
            }
            set {
                if ((this.IsCAFormField.Equals(value) != true)) {
                    this.IsCAFormField = value;
                    this.RaisePropertyChanged("IsCAForm");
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
        public bool IsMultiActionAllowed {
            get {
                return this.IsMultiActionAllowedField;
            }
            set {
                if ((this.IsMultiActionAllowedField.Equals(value) != true)) {
                    this.IsMultiActionAllowedField = value;
                    this.RaisePropertyChanged("IsMultiActionAllowed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsReadOnly {
            get {
                return this.IsReadOnlyField;
            }
            set {
                if ((this.IsReadOnlyField.Equals(value) != true)) {
                    this.IsReadOnlyField = value;
                    this.RaisePropertyChanged("IsReadOnly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NonClosedStatusPeople {
            get {
                return this.NonClosedStatusPeopleField;
            }
            set {
                if ((object.ReferenceEquals(this.NonClosedStatusPeopleField, value) != true)) {
                    this.NonClosedStatusPeopleField = value;
                    this.RaisePropertyChanged("NonClosedStatusPeople");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrjDocSettingCustomSplitIdStr {
            get {
                return this.PrjDocSettingCustomSplitIdStrField;
            }
            set {
                if ((object.ReferenceEquals(this.PrjDocSettingCustomSplitIdStrField, value) != true)) {
                    this.PrjDocSettingCustomSplitIdStrField = value;
                    this.RaisePropertyChanged("PrjDocSettingCustomSplitIdStr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PrjDocSettingCustomSplit> PrjDocSettingCustomSplitList {
            get {
                return this.PrjDocSettingCustomSplitListField;
            }
            set {
                if ((object.ReferenceEquals(this.PrjDocSettingCustomSplitListField, value) != true)) {
                    this.PrjDocSettingCustomSplitListField = value;
                    this.RaisePropertyChanged("PrjDocSettingCustomSplitList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrjDocSettingDocListSplitIdStr {
            get {
                return this.PrjDocSettingDocListSplitIdStrField;
            }
            set {
                if ((object.ReferenceEquals(this.PrjDocSettingDocListSplitIdStrField, value) != true)) {
                    this.PrjDocSettingDocListSplitIdStrField = value;
                    this.RaisePropertyChanged("PrjDocSettingDocListSplitIdStr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PrjDocSettingDocStatusApprover> PrjDocSettingDocStatusApproverList {
            get {
                return this.PrjDocSettingDocStatusApproverListField;
            }
            set {
                if ((object.ReferenceEquals(this.PrjDocSettingDocStatusApproverListField, value) != true)) {
                    this.PrjDocSettingDocStatusApproverListField = value;
                    this.RaisePropertyChanged("PrjDocSettingDocStatusApproverList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PrjDocSettingDocStatus> PrjDocSettingDocStatusList {
            get {
                return this.PrjDocSettingDocStatusListField;
            }
            set {
                if ((object.ReferenceEquals(this.PrjDocSettingDocStatusListField, value) != true)) {
                    this.PrjDocSettingDocStatusListField = value;
                    this.RaisePropertyChanged("PrjDocSettingDocStatusList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.PrjDocSettingSecurity PrjDocSettingSecurity {
            get {
                return this.PrjDocSettingSecurityField;
            }
            set {
                if ((object.ReferenceEquals(this.PrjDocSettingSecurityField, value) != true)) {
                    this.PrjDocSettingSecurityField = value;
                    this.RaisePropertyChanged("PrjDocSettingSecurity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PrjDocSettingUserField> PrjDocSettingUserFieldList {
            get {
                return this.PrjDocSettingUserFieldListField;
            }
            set {
                if ((object.ReferenceEquals(this.PrjDocSettingUserFieldListField, value) != true)) {
                    this.PrjDocSettingUserFieldListField = value;
                    this.RaisePropertyChanged("PrjDocSettingUserFieldList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.CxProject Project {
            get {
                return this.ProjectField;
            }
            set {
                if ((object.ReferenceEquals(this.ProjectField, value) != true)) {
                    this.ProjectField = value;
                    this.RaisePropertyChanged("Project");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProjectId {
            get {
                return this.ProjectIdField;
            }
            set {
                if ((this.ProjectIdField.Equals(value) != true)) {
                    this.ProjectIdField = value;
                    this.RaisePropertyChanged("ProjectId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.RowStatusType Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                if ((this.TimestampField.Equals(value) != true)) {
                    this.TimestampField = value;
                    this.RaisePropertyChanged("Timestamp");
                }
            }
        }
        
        /// <summary>
        /// The document settings that a document in the given status may create from its document
        /// list fields: the split-to ids of PrjDocSettingDocListSplitIdStr ("12:4,5;18:All") whose
        /// status list is All or holds the status.
        /// </summary>
        public System.Collections.Generic.List<int> GetDocListSplitByPrjStatusId(int prjDocSettingDocStatusId, bool isNewDocument) {
            System.Collections.Generic.List<int> ids = new System.Collections.Generic.List<int>();
            if (string.IsNullOrEmpty(this.PrjDocSettingDocListSplitIdStr)) {
                return ids;
            }
            foreach (string split in this.PrjDocSettingDocListSplitIdStr.Split(';')) {
                string[] parts = split.Split(':');
                int splitToId;
                if (parts.Length != 2 || !int.TryParse(parts[0], out splitToId)) {
                    continue;
                }
                if (parts[1] == "All" || System.Linq.Enumerable.Contains(parts[1].Split(','), prjDocSettingDocStatusId.ToString())) {
                    ids.Add(splitToId);
                }
            }
            return ids;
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
