namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BudgetLinkLineItem", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects")]
    [System.SerializableAttribute()]
    public partial class BudgetLinkLineItem : LORDAVIO.Client.Connector.CXApi.LineItemBase {
        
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
