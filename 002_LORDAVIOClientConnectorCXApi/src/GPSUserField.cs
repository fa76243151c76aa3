namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GPSUserField", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects", IsReference=true)]
    [System.SerializableAttribute()]
    public partial class GPSUserField : LORDAVIO.Client.Connector.CXApi.UserFieldBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ColorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.GPSFieldMode DisplayModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserFieldBaseIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Color {
            get {
                return this.ColorField;
            }
            set {
                if ((object.ReferenceEquals(this.ColorField, value) != true)) {
                    this.ColorField = value;
                    this.RaisePropertyChanged("Color");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.GPSFieldMode DisplayMode {
            get {
                return this.DisplayModeField;
            }
            set {
                if ((this.DisplayModeField.Equals(value) != true)) {
                    this.DisplayModeField = value;
                    this.RaisePropertyChanged("DisplayMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UserFieldBaseId {
            get {
                return this.UserFieldBaseIdField;
            }
            set {
                if ((this.UserFieldBaseIdField.Equals(value) != true)) {
                    this.UserFieldBaseIdField = value;
                    this.RaisePropertyChanged("UserFieldBaseId");
                }
            }
        }
    }
}
