namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CalculationField", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects", IsReference=true)]
    [System.SerializableAttribute()]
    public partial class CalculationField : LORDAVIO.Client.Connector.CXApi.UserFieldBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CalculationFieldIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.ConditionalFormattingType ConditionalFormattingTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CriteriaValuesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DateFactorUserfieldIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DecimalPlacesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.CalculationDisplayAs DisplayAsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.CalculationFieldDisplayType DisplayTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.CalculationFieldFactor> FactorsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSeparatorUsedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.CalculationLocationType LocationTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.FieldOperator OperatorTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TableNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserFieldBaseIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CalculationFieldId {
            get {
                return this.CalculationFieldIdField;
            }
            set {
                if ((this.CalculationFieldIdField.Equals(value) != true)) {
                    this.CalculationFieldIdField = value;
                    this.RaisePropertyChanged("CalculationFieldId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.ConditionalFormattingType ConditionalFormattingType {
            get {
                return this.ConditionalFormattingTypeField;
            }
            set {
                if ((this.ConditionalFormattingTypeField.Equals(value) != true)) {
                    this.ConditionalFormattingTypeField = value;
                    this.RaisePropertyChanged("ConditionalFormattingType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CriteriaValues {
            get {
                return this.CriteriaValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.CriteriaValuesField, value) != true)) {
                    this.CriteriaValuesField = value;
                    this.RaisePropertyChanged("CriteriaValues");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DateFactorUserfieldId {
            get {
                return this.DateFactorUserfieldIdField;
            }
            set {
                if ((this.DateFactorUserfieldIdField.Equals(value) != true)) {
                    this.DateFactorUserfieldIdField = value;
                    this.RaisePropertyChanged("DateFactorUserfieldId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DecimalPlaces {
            get {
                return this.DecimalPlacesField;
            }
            set {
                if ((this.DecimalPlacesField.Equals(value) != true)) {
                    this.DecimalPlacesField = value;
                    this.RaisePropertyChanged("DecimalPlaces");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.CalculationDisplayAs DisplayAs {
            get {
                return this.DisplayAsField;
            }
            set {
                if ((this.DisplayAsField.Equals(value) != true)) {
                    this.DisplayAsField = value;
                    this.RaisePropertyChanged("DisplayAs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.CalculationFieldDisplayType DisplayType {
            get {
                return this.DisplayTypeField;
            }
            set {
                if ((this.DisplayTypeField.Equals(value) != true)) {
                    this.DisplayTypeField = value;
                    this.RaisePropertyChanged("DisplayType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.CalculationFieldFactor> Factors {
            get {
                return this.FactorsField;
            }
            set {
                if ((object.ReferenceEquals(this.FactorsField, value) != true)) {
                    this.FactorsField = value;
                    this.RaisePropertyChanged("Factors");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSeparatorUsed {
            get {
                return this.IsSeparatorUsedField;
            }
            set {
                if ((this.IsSeparatorUsedField.Equals(value) != true)) {
                    this.IsSeparatorUsedField = value;
                    this.RaisePropertyChanged("IsSeparatorUsed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.CalculationLocationType LocationType {
            get {
                return this.LocationTypeField;
            }
            set {
                if ((this.LocationTypeField.Equals(value) != true)) {
                    this.LocationTypeField = value;
                    this.RaisePropertyChanged("LocationType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.FieldOperator OperatorType {
            get {
                return this.OperatorTypeField;
            }
            set {
                if ((this.OperatorTypeField.Equals(value) != true)) {
                    this.OperatorTypeField = value;
                    this.RaisePropertyChanged("OperatorType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TableName {
            get {
                return this.TableNameField;
            }
            set {
                if ((object.ReferenceEquals(this.TableNameField, value) != true)) {
                    this.TableNameField = value;
                    this.RaisePropertyChanged("TableName");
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
