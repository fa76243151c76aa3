namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContractVariationLineItem", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects")]
    [System.SerializableAttribute()]
    public partial class ContractVariationLineItem : LORDAVIO.Client.Connector.CXApi.LineItem {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long ContractVariationIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ContractVariationId {
            get {
                return this.ContractVariationIdField;
            }
            set {
                if ((this.ContractVariationIdField.Equals(value) != true)) {
                    this.ContractVariationIdField = value;
                    this.RaisePropertyChanged("ContractVariationId");
                }
            }
        }
    }
}
