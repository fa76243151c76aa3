namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Folder", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Directory.Objects")]
    [System.SerializableAttribute()]
    public partial class Folder : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccessField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CreatedByUserIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DisplayTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long ExternalUserTimestampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.FolderType FolderTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FullPathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long HighTimestampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAccessibleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCanUploadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsGetCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPublicationFolderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRegisterFolderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsViewableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IssuerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int OrderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int OrderFromField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OwnerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ProjectIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.RegisterDoc RegisterDocField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RegisterDocCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long SavedSearchTimestampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.RowStatusType StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SubDocCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SubFolderCountField;
        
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
        public string Access {
            get {
                return this.AccessField;
            }
            set {
                if ((object.ReferenceEquals(this.AccessField, value) != true)) {
                    this.AccessField = value;
                    this.RaisePropertyChanged("Access");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CreatedByUserId {
            get {
                return this.CreatedByUserIdField;
            }
            set {
                if ((this.CreatedByUserIdField.Equals(value) != true)) {
                    this.CreatedByUserIdField = value;
                    this.RaisePropertyChanged("CreatedByUserId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DisplayType {
            get {
                return this.DisplayTypeField;
            }
            set {
                if ((this.DisplayTypeField.Equals(value) != true)) {
                    this.DisplayTypeField = value;
                    this.RaisePropertyChanged("DisplayType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ExternalUserTimestamp {
            get {
                return this.ExternalUserTimestampField;
            }
            set {
                if ((this.ExternalUserTimestampField.Equals(value) != true)) {
                    this.ExternalUserTimestampField = value;
                    this.RaisePropertyChanged("ExternalUserTimestamp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.FolderType FolderType {
            get {
                return this.FolderTypeField;
            }
            set {
                if ((this.FolderTypeField.Equals(value) != true)) {
                    this.FolderTypeField = value;
                    this.RaisePropertyChanged("FolderType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FullPath {
            get {
                return this.FullPathField;
            }
            set {
                if ((object.ReferenceEquals(this.FullPathField, value) != true)) {
                    this.FullPathField = value;
                    this.RaisePropertyChanged("FullPath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long HighTimestamp {
            get {
                return this.HighTimestampField;
            }
            set {
                if ((this.HighTimestampField.Equals(value) != true)) {
                    this.HighTimestampField = value;
                    this.RaisePropertyChanged("HighTimestamp");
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
        public bool IsAccessible {
            get {
                return this.IsAccessibleField;
            }
            set {
                if ((this.IsAccessibleField.Equals(value) != true)) {
                    this.IsAccessibleField = value;
                    this.RaisePropertyChanged("IsAccessible");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCanUpload {
            get {
                return this.IsCanUploadField;
            }
            set {
                if ((this.IsCanUploadField.Equals(value) != true)) {
                    this.IsCanUploadField = value;
                    this.RaisePropertyChanged("IsCanUpload");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsGetCount {
            get {
                return this.IsGetCountField;
            }
            set {
                if ((this.IsGetCountField.Equals(value) != true)) {
                    this.IsGetCountField = value;
                    this.RaisePropertyChanged("IsGetCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPublicationFolder {
            get {
                return this.IsPublicationFolderField;
            }
            set {
                if ((this.IsPublicationFolderField.Equals(value) != true)) {
                    this.IsPublicationFolderField = value;
                    this.RaisePropertyChanged("IsPublicationFolder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRegisterFolder {
            get {
                return this.IsRegisterFolderField;
            }
            set {
                if ((this.IsRegisterFolderField.Equals(value) != true)) {
                    this.IsRegisterFolderField = value;
                    this.RaisePropertyChanged("IsRegisterFolder");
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
        public string Issuer {
            get {
                return this.IssuerField;
            }
            set {
                if ((object.ReferenceEquals(this.IssuerField, value) != true)) {
                    this.IssuerField = value;
                    this.RaisePropertyChanged("Issuer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Level {
            get {
                return this.LevelField;
            }
            set {
                if ((this.LevelField.Equals(value) != true)) {
                    this.LevelField = value;
                    this.RaisePropertyChanged("Level");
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
        public int OrderFrom {
            get {
                return this.OrderFromField;
            }
            set {
                if ((this.OrderFromField.Equals(value) != true)) {
                    this.OrderFromField = value;
                    this.RaisePropertyChanged("OrderFrom");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Owner {
            get {
                return this.OwnerField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerField, value) != true)) {
                    this.OwnerField = value;
                    this.RaisePropertyChanged("Owner");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParentId {
            get {
                return this.ParentIdField;
            }
            set {
                if ((this.ParentIdField.Equals(value) != true)) {
                    this.ParentIdField = value;
                    this.RaisePropertyChanged("ParentId");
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
        public LORDAVIO.Client.Connector.CXApi.RegisterDoc RegisterDoc {
            get {
                return this.RegisterDocField;
            }
            set {
                if ((object.ReferenceEquals(this.RegisterDocField, value) != true)) {
                    this.RegisterDocField = value;
                    this.RaisePropertyChanged("RegisterDoc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RegisterDocCount {
            get {
                return this.RegisterDocCountField;
            }
            set {
                if ((this.RegisterDocCountField.Equals(value) != true)) {
                    this.RegisterDocCountField = value;
                    this.RaisePropertyChanged("RegisterDocCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long SavedSearchTimestamp {
            get {
                return this.SavedSearchTimestampField;
            }
            set {
                if ((this.SavedSearchTimestampField.Equals(value) != true)) {
                    this.SavedSearchTimestampField = value;
                    this.RaisePropertyChanged("SavedSearchTimestamp");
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
        public int SubDocCount {
            get {
                return this.SubDocCountField;
            }
            set {
                if ((this.SubDocCountField.Equals(value) != true)) {
                    this.SubDocCountField = value;
                    this.RaisePropertyChanged("SubDocCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SubFolderCount {
            get {
                return this.SubFolderCountField;
            }
            set {
                if ((this.SubFolderCountField.Equals(value) != true)) {
                    this.SubFolderCountField = value;
                    this.RaisePropertyChanged("SubFolderCount");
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
