namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContractLineItem", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects")]
    [System.SerializableAttribute()]
    public partial class ContractLineItem : LORDAVIO.Client.Connector.CXApi.LineItem {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long ContractIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ContractId {
            get {
                return this.ContractIdField;
            }
            set {
                if ((this.ContractIdField.Equals(value) != true)) {
                    this.ContractIdField = value;
                    this.RaisePropertyChanged("ContractId");
                }
            }
        }
    }
}
