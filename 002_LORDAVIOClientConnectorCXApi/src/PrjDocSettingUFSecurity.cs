namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PrjDocSettingUFSecurity", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Objects")]
    [System.SerializableAttribute()]
    public partial class PrjDocSettingUFSecurity : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanEditAuthorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanEditNotAuthorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanViewAuthorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanViewNotAuthorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsEditableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsViewableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PrjDocSettingUFIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.PrjDocSettingUserField PrjDocSettingUserFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PrjUserIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SercurityStatusIdsField;
        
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
        public bool CanEditAuthor {
            get {
                return this.CanEditAuthorField;
            }
            set {
                if ((this.CanEditAuthorField.Equals(value) != true)) {
                    this.CanEditAuthorField = value;
                    this.RaisePropertyChanged("CanEditAuthor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanEditNotAuthor {
            get {
                return this.CanEditNotAuthorField;
            }
            set {
                if ((this.CanEditNotAuthorField.Equals(value) != true)) {
                    this.CanEditNotAuthorField = value;
                    this.RaisePropertyChanged("CanEditNotAuthor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanViewAuthor {
            get {
                return this.CanViewAuthorField;
            }
            set {
                if ((this.CanViewAuthorField.Equals(value) != true)) {
                    this.CanViewAuthorField = value;
                    this.RaisePropertyChanged("CanViewAuthor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanViewNotAuthor {
            get {
                return this.CanViewNotAuthorField;
            }
            set {
                if ((this.CanViewNotAuthorField.Equals(value) != true)) {
                    this.CanViewNotAuthorField = value;
                    this.RaisePropertyChanged("CanViewNotAuthor");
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
        public bool IsEditable {
            get {
                return this.IsEditableField;
            }
            set {
                if ((this.IsEditableField.Equals(value) != true)) {
                    this.IsEditableField = value;
                    this.RaisePropertyChanged("IsEditable");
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
        public int PrjDocSettingUFId {
            get {
                return this.PrjDocSettingUFIdField;
            }
            set {
                if ((this.PrjDocSettingUFIdField.Equals(value) != true)) {
                    this.PrjDocSettingUFIdField = value;
                    this.RaisePropertyChanged("PrjDocSettingUFId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.PrjDocSettingUserField PrjDocSettingUserField {
            get {
                return this.PrjDocSettingUserFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.PrjDocSettingUserFieldField, value) != true)) {
                    this.PrjDocSettingUserFieldField = value;
                    this.RaisePropertyChanged("PrjDocSettingUserField");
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
        public string SercurityStatusIds {
            get {
                return this.SercurityStatusIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.SercurityStatusIdsField, value) != true)) {
                    this.SercurityStatusIdsField = value;
                    this.RaisePropertyChanged("SercurityStatusIds");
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
