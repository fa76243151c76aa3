namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PaymentCertificate", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects")]
    public class PaymentCertificate : CALinkedDocument {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal AdjustedContractField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal BudgetLineRetentionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Claim ClaimField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ContractCompleteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal GSTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal NowCertifiedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal OriginalContractField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal PreviouslyCertifiedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal TotalCertifiedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal TotalCompleteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal TotalContractField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal TotalRetentionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal VariationsCompleteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal VariationsOnAccountCompleteField;
        
        /// <summary>
        /// The associated BudgetLineItem Identifier.
        /// </summary>
        public long BudgetLineItemId
        {
            get
            {
                if (BudgetLineItem != null) // <- BudgetLineItem is from base class.
                    return BudgetLineItem.Id;
                else
                    return 0;
            }
            private set {}
        }

        /// <summary>
        /// The associated Claim Document Identifier.
        /// </summary>
        public long ClaimId
        {
            get
            {
                if (Claim != null)
                    return Claim.DocumentId;
                else
                    return 0;
            }
            private set {}
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AdjustedContract {
            get {
                return this.AdjustedContractField;
            }
            set {
                if ((this.AdjustedContractField.Equals(value) != true)) {
                    this.AdjustedContractField = value;
                    this.RaisePropertyChanged("AdjustedContract");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal BudgetLineRetention {
            get {
                return this.BudgetLineRetentionField;
            }
            set {
                if ((this.BudgetLineRetentionField.Equals(value) != true)) {
                    this.BudgetLineRetentionField = value;
                    this.RaisePropertyChanged("BudgetLineRetention");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Claim Claim {
            get {
                return this.ClaimField;
            }
            set {
                if ((object.ReferenceEquals(this.ClaimField, value) != true)) {
                    this.ClaimField = value;
                    this.RaisePropertyChanged("Claim");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ContractComplete {
            get {
                return this.ContractCompleteField;
            }
            set {
                if ((this.ContractCompleteField.Equals(value) != true)) {
                    this.ContractCompleteField = value;
                    this.RaisePropertyChanged("ContractComplete");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal GST {
            get {
                return this.GSTField;
            }
            set {
                if ((this.GSTField.Equals(value) != true)) {
                    this.GSTField = value;
                    this.RaisePropertyChanged("GST");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal NowCertified {
            get {
                return this.NowCertifiedField;
            }
            set {
                if ((this.NowCertifiedField.Equals(value) != true)) {
                    this.NowCertifiedField = value;
                    this.RaisePropertyChanged("NowCertified");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal OriginalContract {
            get {
                return this.OriginalContractField;
            }
            set {
                if ((this.OriginalContractField.Equals(value) != true)) {
                    this.OriginalContractField = value;
                    this.RaisePropertyChanged("OriginalContract");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PreviouslyCertified {
            get {
                return this.PreviouslyCertifiedField;
            }
            set {
                if ((this.PreviouslyCertifiedField.Equals(value) != true)) {
                    this.PreviouslyCertifiedField = value;
                    this.RaisePropertyChanged("PreviouslyCertified");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TotalCertified {
            get {
                return this.TotalCertifiedField;
            }
            set {
                if ((this.TotalCertifiedField.Equals(value) != true)) {
                    this.TotalCertifiedField = value;
                    this.RaisePropertyChanged("TotalCertified");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TotalComplete {
            get {
                return this.TotalCompleteField;
            }
            set {
                if ((this.TotalCompleteField.Equals(value) != true)) {
                    this.TotalCompleteField = value;
                    this.RaisePropertyChanged("TotalComplete");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TotalContract {
            get {
                return this.TotalContractField;
            }
            set {
                if ((this.TotalContractField.Equals(value) != true)) {
                    this.TotalContractField = value;
                    this.RaisePropertyChanged("TotalContract");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TotalRetention {
            get {
                return this.TotalRetentionField;
            }
            set {
                if ((this.TotalRetentionField.Equals(value) != true)) {
                    this.TotalRetentionField = value;
                    this.RaisePropertyChanged("TotalRetention");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal VariationsComplete {
            get {
                return this.VariationsCompleteField;
            }
            set {
                if ((this.VariationsCompleteField.Equals(value) != true)) {
                    this.VariationsCompleteField = value;
                    this.RaisePropertyChanged("VariationsComplete");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal VariationsOnAccountComplete {
            get {
                return this.VariationsOnAccountCompleteField;
            }
            set {
                if ((this.VariationsOnAccountCompleteField.Equals(value) != true)) {
                    this.VariationsOnAccountCompleteField = value;
                    this.RaisePropertyChanged("VariationsOnAccountComplete");
                }
            }
        }
    }
}
