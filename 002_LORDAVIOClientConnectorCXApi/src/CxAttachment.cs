namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CxAttachment", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Objects")]
    [System.SerializableAttribute()]
    public partial class CxAttachment : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long DocumentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.AttachmentFormatType FormatTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsFromSplitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsIssuingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsUpdatedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PrjDocSettingUserfieldIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RealImagePathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.RowStatusType RowStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ThumbNailPathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UFRowIndexField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UFTableNameField;
        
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
        public string DisplayName {
            get {
                return this.DisplayNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayNameField, value) != true)) {
                    this.DisplayNameField = value;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long DocumentId {
            get {
                return this.DocumentIdField;
            }
            set {
                if ((this.DocumentIdField.Equals(value) != true)) {
                    this.DocumentIdField = value;
                    this.RaisePropertyChanged("DocumentId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.AttachmentFormatType FormatType {
            get {
                return this.FormatTypeField;
            }
            set {
                if ((this.FormatTypeField.Equals(value) != true)) {
                    this.FormatTypeField = value;
                    this.RaisePropertyChanged("FormatType");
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
        public bool IsFromSplit {
            get {
                return this.IsFromSplitField;
            }
            set {
                if ((this.IsFromSplitField.Equals(value) != true)) {
                    this.IsFromSplitField = value;
                    this.RaisePropertyChanged("IsFromSplit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsIssuing {
            get {
                return this.IsIssuingField;
            }
            set {
                if ((this.IsIssuingField.Equals(value) != true)) {
                    this.IsIssuingField = value;
                    this.RaisePropertyChanged("IsIssuing");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsUpdated {
            get {
                return this.IsUpdatedField;
            }
            set {
                if ((this.IsUpdatedField.Equals(value) != true)) {
                    this.IsUpdatedField = value;
                    this.RaisePropertyChanged("IsUpdated");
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
        public int PrjDocSettingUserfieldId {
            get {
                return this.PrjDocSettingUserfieldIdField;
            }
            set {
                if ((this.PrjDocSettingUserfieldIdField.Equals(value) != true)) {
                    this.PrjDocSettingUserfieldIdField = value;
                    this.RaisePropertyChanged("PrjDocSettingUserfieldId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RealImagePath {
            get {
                return this.RealImagePathField;
            }
            set {
                if ((object.ReferenceEquals(this.RealImagePathField, value) != true)) {
                    this.RealImagePathField = value;
                    this.RaisePropertyChanged("RealImagePath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.RowStatusType RowStatus {
            get {
                return this.RowStatusField;
            }
            set {
                if ((this.RowStatusField.Equals(value) != true)) {
                    this.RowStatusField = value;
                    this.RaisePropertyChanged("RowStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ThumbNailPath {
            get {
                return this.ThumbNailPathField;
            }
            set {
                if ((object.ReferenceEquals(this.ThumbNailPathField, value) != true)) {
                    this.ThumbNailPathField = value;
                    this.RaisePropertyChanged("ThumbNailPath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UFRowIndex {
            get {
                return this.UFRowIndexField;
            }
            set {
                if ((this.UFRowIndexField.Equals(value) != true)) {
                    this.UFRowIndexField = value;
                    this.RaisePropertyChanged("UFRowIndex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UFTableName {
            get {
                return this.UFTableNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UFTableNameField, value) != true)) {
                    this.UFTableNameField = value;
                    this.RaisePropertyChanged("UFTableName");
                }
            }
        }
        
        public bool IsSelected { get; set; }
        
        public string ThumbnailImagePath {
            get {
                return this.ThumbNailPath;
            }
            set {
                this.ThumbNailPath = value;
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
