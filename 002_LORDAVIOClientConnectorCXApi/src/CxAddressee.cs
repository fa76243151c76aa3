namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CxAddressee", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Objects")]
    [System.SerializableAttribute()]
    public partial class CxAddressee : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CompanyNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long DocumentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HotField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsGroupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IsHotField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsNotifiedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSilentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrjUserCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SendField;
        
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
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeField, value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyName {
            get {
                return this.CompanyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CompanyNameField, value) != true)) {
                    this.CompanyNameField = value;
                    this.RaisePropertyChanged("CompanyName");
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
        public string Hot {
            get {
                return this.HotField;
            }
            set {
                if ((object.ReferenceEquals(this.HotField, value) != true)) {
                    this.HotField = value;
                    this.RaisePropertyChanged("Hot");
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
        public bool IsGroup {
            get {
                return this.IsGroupField;
            }
            set {
                if ((this.IsGroupField.Equals(value) != true)) {
                    this.IsGroupField = value;
                    this.RaisePropertyChanged("IsGroup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IsHot {
            get {
                return this.IsHotField;
            }
            set {
                if ((object.ReferenceEquals(this.IsHotField, value) != true)) {
                    this.IsHotField = value;
                    this.RaisePropertyChanged("IsHot");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsNotified {
            get {
                return this.IsNotifiedField;
            }
            set {
                if ((this.IsNotifiedField.Equals(value) != true)) {
                    this.IsNotifiedField = value;
                    this.RaisePropertyChanged("IsNotified");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSilent {
            get {
                return this.IsSilentField;
            }
            set {
                if ((this.IsSilentField.Equals(value) != true)) {
                    this.IsSilentField = value;
                    this.RaisePropertyChanged("IsSilent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrjUserCode {
            get {
                return this.PrjUserCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.PrjUserCodeField, value) != true)) {
                    this.PrjUserCodeField = value;
                    this.RaisePropertyChanged("PrjUserCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Send {
            get {
                return this.SendField;
            }
            set {
                if ((this.SendField.Equals(value) != true)) {
                    this.SendField = value;
                    this.RaisePropertyChanged("Send");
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
