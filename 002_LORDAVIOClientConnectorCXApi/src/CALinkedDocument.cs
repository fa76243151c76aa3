namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CALinkedDocument", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LORDAVIO.Client.Connector.CXApi.Claim))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LORDAVIO.Client.Connector.CXApi.Contract))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LORDAVIO.Client.Connector.CXApi.ContractVariation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LORDAVIO.Client.Connector.CXApi.BudgetForecast))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LORDAVIO.Client.Connector.CXApi.BudgetTransfer))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LORDAVIO.Client.Connector.CXApi.BudgetVariation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LORDAVIO.Client.Connector.CXApi.PaymentCertificate))]
    public partial class CALinkedDocument : LORDAVIO.Client.Connector.CXApi.CADocument {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.BudgetLineItem BudgetLineItemField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.BudgetLineItem BudgetLineItem {
            get {
                return this.BudgetLineItemField;
            }
            set {
                if ((object.ReferenceEquals(this.BudgetLineItemField, value) != true)) {
                    this.BudgetLineItemField = value;
                    this.RaisePropertyChanged("BudgetLineItem");
                }
            }
        }
    }
}
