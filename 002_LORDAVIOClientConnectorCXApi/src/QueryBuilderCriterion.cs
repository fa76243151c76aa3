namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryBuilderCriterion", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.QueryBuilder.Objects")]
    [System.SerializableAttribute()]
    public partial class QueryBuilderCriterion : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.CriterionLogicOperatorType LogicOperatorTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.QueryNormalCriterion NormalCriterionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.QueryOperator OperatorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.QueryBuilderCriterionType TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserFieldCodeCriterionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.QueryBuilderCriterionValue> ValuesField;
        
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
        public LORDAVIO.Client.Connector.CXApi.CriterionLogicOperatorType LogicOperatorType {
            get {
                return this.LogicOperatorTypeField;
            }
            set {
                if ((this.LogicOperatorTypeField.Equals(value) != true)) {
                    this.LogicOperatorTypeField = value;
                    this.RaisePropertyChanged("LogicOperatorType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.QueryNormalCriterion NormalCriterion {
            get {
                return this.NormalCriterionField;
            }
            set {
                if ((object.ReferenceEquals(this.NormalCriterionField, value) != true)) {
                    this.NormalCriterionField = value;
                    this.RaisePropertyChanged("NormalCriterion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.QueryOperator Operator {
            get {
                return this.OperatorField;
            }
            set {
                if ((object.ReferenceEquals(this.OperatorField, value) != true)) {
                    this.OperatorField = value;
                    this.RaisePropertyChanged("Operator");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.QueryBuilderCriterionType Type {
            get {
                return this.TypeField;
            }
            set {
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserFieldCodeCriterion {
            get {
                return this.UserFieldCodeCriterionField;
            }
            set {
                if ((object.ReferenceEquals(this.UserFieldCodeCriterionField, value) != true)) {
                    this.UserFieldCodeCriterionField = value;
                    this.RaisePropertyChanged("UserFieldCodeCriterion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.QueryBuilderCriterionValue> Values {
            get {
                return this.ValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.ValuesField, value) != true)) {
                    this.ValuesField = value;
                    this.RaisePropertyChanged("Values");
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
