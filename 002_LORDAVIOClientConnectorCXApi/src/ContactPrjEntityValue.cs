namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContactPrjEntityValue", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Objects")]
    [System.SerializableAttribute()]
    public partial class ContactPrjEntityValue : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrjEntityCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PrjEntityIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserfieldValueIdField;
        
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
        public string PrjEntityCode {
            get {
                return this.PrjEntityCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.PrjEntityCodeField, value) != true)) {
                    this.PrjEntityCodeField = value;
                    this.RaisePropertyChanged("PrjEntityCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PrjEntityId {
            get {
                return this.PrjEntityIdField;
            }
            set {
                if ((this.PrjEntityIdField.Equals(value) != true)) {
                    this.PrjEntityIdField = value;
                    this.RaisePropertyChanged("PrjEntityId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UserfieldValueId {
            get {
                return this.UserfieldValueIdField;
            }
            set {
                if ((this.UserfieldValueIdField.Equals(value) != true)) {
                    this.UserfieldValueIdField = value;
                    this.RaisePropertyChanged("UserfieldValueId");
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
