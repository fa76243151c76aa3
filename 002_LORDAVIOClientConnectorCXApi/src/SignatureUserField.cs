namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SignatureUserField", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects", IsReference=true)]
    [System.SerializableAttribute()]
    public partial class SignatureUserField : LORDAVIO.Client.Connector.CXApi.UserFieldBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.SignatureFormatType SignatureTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserFieldBaseIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.SignatureFormatType SignatureType {
            get {
                return this.SignatureTypeField;
            }
            set {
                if ((this.SignatureTypeField.Equals(value) != true)) {
                    this.SignatureTypeField = value;
                    this.RaisePropertyChanged("SignatureType");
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
