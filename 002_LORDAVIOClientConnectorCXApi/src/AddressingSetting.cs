namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddressingSetting", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Objects")]
    [System.SerializableAttribute()]
    public partial class AddressingSetting : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShowAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShowCompanyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShowFaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShowMobileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShowNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShowPhoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShowPostAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SortTypeField;
        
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
        public bool ShowAddress {
            get {
                return this.ShowAddressField;
            }
            set {
                if ((this.ShowAddressField.Equals(value) != true)) {
                    this.ShowAddressField = value;
                    this.RaisePropertyChanged("ShowAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowCompany {
            get {
                return this.ShowCompanyField;
            }
            set {
                if ((this.ShowCompanyField.Equals(value) != true)) {
                    this.ShowCompanyField = value;
                    this.RaisePropertyChanged("ShowCompany");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowFax {
            get {
                return this.ShowFaxField;
            }
            set {
                if ((this.ShowFaxField.Equals(value) != true)) {
                    this.ShowFaxField = value;
                    this.RaisePropertyChanged("ShowFax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowMobile {
            get {
                return this.ShowMobileField;
            }
            set {
                if ((this.ShowMobileField.Equals(value) != true)) {
                    this.ShowMobileField = value;
                    this.RaisePropertyChanged("ShowMobile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowName {
            get {
                return this.ShowNameField;
            }
            set {
                if ((this.ShowNameField.Equals(value) != true)) {
                    this.ShowNameField = value;
                    this.RaisePropertyChanged("ShowName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowPhone {
            get {
                return this.ShowPhoneField;
            }
            set {
                if ((this.ShowPhoneField.Equals(value) != true)) {
                    this.ShowPhoneField = value;
                    this.RaisePropertyChanged("ShowPhone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowPostAddress {
            get {
                return this.ShowPostAddressField;
            }
            set {
                if ((this.ShowPostAddressField.Equals(value) != true)) {
                    this.ShowPostAddressField = value;
                    this.RaisePropertyChanged("ShowPostAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SortType {
            get {
                return this.SortTypeField;
            }
            set {
                if ((this.SortTypeField.Equals(value) != true)) {
                    this.SortTypeField = value;
                    this.RaisePropertyChanged("SortType");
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
