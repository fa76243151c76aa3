namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomSplit", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Objects")]
    [System.SerializableAttribute()]
    public partial class CustomSplit : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.CustomSplitDocStatus> CustomSplitDocStatusesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShowCustomSplitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShowDocListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.ShowInStatus? ShowInStatusField;
        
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
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.CustomSplitDocStatus> CustomSplitDocStatuses {
            get {
                return this.CustomSplitDocStatusesField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomSplitDocStatusesField, value) != true)) {
                    this.CustomSplitDocStatusesField = value;
                    this.RaisePropertyChanged("CustomSplitDocStatuses");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowCustomSplit {
            get {
                return this.ShowCustomSplitField;
            }
            set {
                if ((this.ShowCustomSplitField.Equals(value) != true)) {
                    this.ShowCustomSplitField = value;
                    this.RaisePropertyChanged("ShowCustomSplit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowDocList {
            get {
                return this.ShowDocListField;
            }
            set {
                if ((this.ShowDocListField.Equals(value) != true)) {
                    this.ShowDocListField = value;
                    this.RaisePropertyChanged("ShowDocList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.ShowInStatus? ShowInStatus {
            get {
                return this.ShowInStatusField;
            }
            set {
                if ((this.ShowInStatusField.Equals(value) != true)) {
                    this.ShowInStatusField = value;
                    this.RaisePropertyChanged("ShowInStatus");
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
