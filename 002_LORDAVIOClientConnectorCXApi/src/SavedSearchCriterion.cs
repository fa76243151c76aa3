namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SavedSearchCriterion", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Objects")]
    [System.SerializableAttribute()]
    public partial class SavedSearchCriterion : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.SearchCriterionType SearchCriterionTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.SearchNormalCriterion SearchNormalCriterionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserfieldIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValueField;
        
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
        public LORDAVIO.Client.Connector.CXApi.SearchCriterionType SearchCriterionType {
            get {
                return this.SearchCriterionTypeField;
            }
            set {
                if ((this.SearchCriterionTypeField.Equals(value) != true)) {
                    this.SearchCriterionTypeField = value;
                    this.RaisePropertyChanged("SearchCriterionType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.SearchNormalCriterion SearchNormalCriterion {
            get {
                return this.SearchNormalCriterionField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchNormalCriterionField, value) != true)) {
                    this.SearchNormalCriterionField = value;
                    this.RaisePropertyChanged("SearchNormalCriterion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UserfieldId {
            get {
                return this.UserfieldIdField;
            }
            set {
                if ((this.UserfieldIdField.Equals(value) != true)) {
                    this.UserfieldIdField = value;
                    this.RaisePropertyChanged("UserfieldId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.ValueField, value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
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
