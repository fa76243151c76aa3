namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientError", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Users.Objects")]
    [System.SerializableAttribute()]
    public partial class ClientError : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorInField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorSourceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorStackTraceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MethodParametersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MethodPathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PrjUserIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ReportedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeField;
        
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
        public string ErrorIn {
            get {
                return this.ErrorInField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorInField, value) != true)) {
                    this.ErrorInField = value;
                    this.RaisePropertyChanged("ErrorIn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorMessageField, value) != true)) {
                    this.ErrorMessageField = value;
                    this.RaisePropertyChanged("ErrorMessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorSource {
            get {
                return this.ErrorSourceField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorSourceField, value) != true)) {
                    this.ErrorSourceField = value;
                    this.RaisePropertyChanged("ErrorSource");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorStackTrace {
            get {
                return this.ErrorStackTraceField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorStackTraceField, value) != true)) {
                    this.ErrorStackTraceField = value;
                    this.RaisePropertyChanged("ErrorStackTrace");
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
        public string MethodParameters {
            get {
                return this.MethodParametersField;
            }
            set {
                if ((object.ReferenceEquals(this.MethodParametersField, value) != true)) {
                    this.MethodParametersField = value;
                    this.RaisePropertyChanged("MethodParameters");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MethodPath {
            get {
                return this.MethodPathField;
            }
            set {
                if ((object.ReferenceEquals(this.MethodPathField, value) != true)) {
                    this.MethodPathField = value;
                    this.RaisePropertyChanged("MethodPath");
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
        public System.DateTime ReportedDate {
            get {
                return this.ReportedDateField;
            }
            set {
                if ((this.ReportedDateField.Equals(value) != true)) {
                    this.ReportedDateField = value;
                    this.RaisePropertyChanged("ReportedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        public ClientError() {
        }
        
        public ClientError(System.Exception exception, string errorMessage, int prjUserId, string methodPath, string methodParameters, string errorIn) {
            this.ReportedDate = System.DateTime.UtcNow;
            this.PrjUserId = prjUserId;
            this.MethodPath = methodPath;
            this.MethodParameters = methodParameters;
            this.ErrorMessage = errorMessage;
            this.ErrorIn = errorIn;
            if (exception != null) {
                this.ErrorSource = exception.Source;
                this.ErrorStackTrace = exception.StackTrace;
                this.Type = exception.GetType().FullName;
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
