namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProjectSetting", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Project.Objects")]
    [System.SerializableAttribute()]
    public partial class ProjectSetting : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int? WeekEndDayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int? WeekStartDayField;
        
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
        public int? WeekEndDay {
            get {
                return this.WeekEndDayField;
            }
            set {
                if ((this.WeekEndDayField.Equals(value) != true)) {
                    this.WeekEndDayField = value;
                    this.RaisePropertyChanged("WeekEndDay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? WeekStartDay {
            get {
                return this.WeekStartDayField;
            }
            set {
                if ((this.WeekStartDayField.Equals(value) != true)) {
                    this.WeekStartDayField = value;
                    this.RaisePropertyChanged("WeekStartDay");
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
