namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Claim", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects")]
    public class Claim : CALinkedDocument {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ApprovedAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal BankGuaranteeAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal BankGuaranteePreviousField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal BankGuaranteeUsedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BudgetHistoryUrlField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ContractCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ClaimLineItem> LineItemsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal OriginalClaimField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal PercentageCompletedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal PreviousCertifiedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal PreviousRetentionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal RetentionMaximumPerContractField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal RetentionPerClaimField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RetentionType RetentionTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ScheduleRetentionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ThisClaimField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ThisRetentionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ValueCompletedField;
        
        public long BudgetLineItemId {
            get {
                if (this.BudgetLineItem==null) {
                    return 0;
                }
                else {
                    return this.BudgetLineItem.Id;
                }
            }
            private set {
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ApprovedAmount {
            get {
                return this.ApprovedAmountField;
            }
            set {
                if ((this.ApprovedAmountField.Equals(value) != true)) {
                    this.ApprovedAmountField = value;
                    this.RaisePropertyChanged("ApprovedAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal BankGuaranteeAmount {
            get {
                return this.BankGuaranteeAmountField;
            }
            set {
                if ((this.BankGuaranteeAmountField.Equals(value) != true)) {
                    this.BankGuaranteeAmountField = value;
                    this.RaisePropertyChanged("BankGuaranteeAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal BankGuaranteePrevious {
            get {
                return this.BankGuaranteePreviousField;
            }
            set {
                if ((this.BankGuaranteePreviousField.Equals(value) != true)) {
                    this.BankGuaranteePreviousField = value;
                    this.RaisePropertyChanged("BankGuaranteePrevious");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal BankGuaranteeUsed {
            get {
                return this.BankGuaranteeUsedField;
            }
            set {
                if ((this.BankGuaranteeUsedField.Equals(value) != true)) {
                    this.BankGuaranteeUsedField = value;
                    this.RaisePropertyChanged("BankGuaranteeUsed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BudgetHistoryUrl {
            get {
                return this.BudgetHistoryUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.BudgetHistoryUrlField, value) != true)) {
                    this.BudgetHistoryUrlField = value;
                    this.RaisePropertyChanged("BudgetHistoryUrl");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ContractCode {
            get {
                return this.ContractCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ContractCodeField, value) != true)) {
                    this.ContractCodeField = value;
                    this.RaisePropertyChanged("ContractCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ClaimLineItem> LineItems {
            get {
                return this.LineItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.LineItemsField, value) != true)) {
                    this.LineItemsField = value;
                    this.RaisePropertyChanged("LineItems");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal OriginalClaim {
            get {
                return this.OriginalClaimField;
            }
            set {
                if ((this.OriginalClaimField.Equals(value) != true)) {
                    this.OriginalClaimField = value;
                    this.RaisePropertyChanged("OriginalClaim");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PercentageCompleted {
            get {
                return this.PercentageCompletedField;
            }
            set {
                if ((this.PercentageCompletedField.Equals(value) != true)) {
                    this.PercentageCompletedField = value;
                    this.RaisePropertyChanged("PercentageCompleted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PreviousCertified {
            get {
                return this.PreviousCertifiedField;
            }
            set {
                if ((this.PreviousCertifiedField.Equals(value) != true)) {
                    this.PreviousCertifiedField = value;
                    this.RaisePropertyChanged("PreviousCertified");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PreviousRetention {
            get {
                return this.PreviousRetentionField;
            }
            set {
                if ((this.PreviousRetentionField.Equals(value) != true)) {
                    this.PreviousRetentionField = value;
                    this.RaisePropertyChanged("PreviousRetention");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal RetentionMaximumPerContract {
            get {
                return this.RetentionMaximumPerContractField;
            }
            set {
                if ((this.RetentionMaximumPerContractField.Equals(value) != true)) {
                    this.RetentionMaximumPerContractField = value;
                    this.RaisePropertyChanged("RetentionMaximumPerContract");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal RetentionPerClaim {
            get {
                return this.RetentionPerClaimField;
            }
            set {
                if ((this.RetentionPerClaimField.Equals(value) != true)) {
                    this.RetentionPerClaimField = value;
                    this.RaisePropertyChanged("RetentionPerClaim");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RetentionType RetentionType {
            get {
                return this.RetentionTypeField;
            }
            set {
                if ((this.RetentionTypeField.Equals(value) != true)) {
                    this.RetentionTypeField = value;
                    this.RaisePropertyChanged("RetentionType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ScheduleRetention {
            get {
                return this.ScheduleRetentionField;
            }
            set {
                if ((this.ScheduleRetentionField.Equals(value) != true)) {
                    this.ScheduleRetentionField = value;
                    this.RaisePropertyChanged("ScheduleRetention");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ThisClaim {
            get {
                return this.ThisClaimField;
            }
            set {
                if ((this.ThisClaimField.Equals(value) != true)) {
                    this.ThisClaimField = value;
                    this.RaisePropertyChanged("ThisClaim");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ThisRetention {
            get {
                return this.ThisRetentionField;
            }
            set {
                if ((this.ThisRetentionField.Equals(value) != true)) {
                    this.ThisRetentionField = value;
                    this.RaisePropertyChanged("ThisRetention");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ValueCompleted {
            get {
                return this.ValueCompletedField;
            }
            set {
                if ((this.ValueCompletedField.Equals(value) != true)) {
                    this.ValueCompletedField = value;
                    this.RaisePropertyChanged("ValueCompleted");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClaimLineItem", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects")]
    public class ClaimLineItem : LineItem {

        private long _claimableItemId;

        private int _scheduleResponseId;

        private int _sorLineItemId;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ClaimableItem ClaimableItemField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal PercentageCompletedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal PreviousCertifiedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReasonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ScheduleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ScheduleResponse ScheduleResponseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SorClaimLineItem SorLineItemField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ThisClaimField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ValueCompletedField;

        public long ClaimId { get; set; }

        public long ClaimableItemId
        {
            get
            {
                return _claimableItemId = (this.ClaimableItem != null) ? this.ClaimableItem.Id : 0;
            }
            set
            {
                _claimableItemId = value;
            }
        }

        public int ScheduleResponseId
        {
            get
            {
                return (_scheduleResponseId = (this.ScheduleResponse != null) ? this.ScheduleResponse.Id : 0);
            }
            set
            {
                _scheduleResponseId = value;
            }
        }

        public int SorLineItemId
        {
            get
            {
                return _sorLineItemId = (this.SorLineItem != null) ? this.SorLineItem.Id : 0;
            }

            set
            {
                _sorLineItemId = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ClaimableItem ClaimableItem {
            get {
                return this.ClaimableItemField;
            }
            set {
                if ((object.ReferenceEquals(this.ClaimableItemField, value) != true)) {
                    this.ClaimableItemField = value;
                    this.RaisePropertyChanged("ClaimableItem");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PercentageCompleted {
            get {
                return this.PercentageCompletedField;
            }
            set {
                if ((this.PercentageCompletedField.Equals(value) != true)) {
                    this.PercentageCompletedField = value;
                    this.RaisePropertyChanged("PercentageCompleted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PreviousCertified {
            get {
                return this.PreviousCertifiedField;
            }
            set {
                if ((this.PreviousCertifiedField.Equals(value) != true)) {
                    this.PreviousCertifiedField = value;
                    this.RaisePropertyChanged("PreviousCertified");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Reason {
            get {
                return this.ReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.ReasonField, value) != true)) {
                    this.ReasonField = value;
                    this.RaisePropertyChanged("Reason");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Schedule {
            get {
                return this.ScheduleField;
            }
            set {
                if ((this.ScheduleField.Equals(value) != true)) {
                    this.ScheduleField = value;
                    this.RaisePropertyChanged("Schedule");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ScheduleResponse ScheduleResponse {
            get {
                return this.ScheduleResponseField;
            }
            set {
                if ((object.ReferenceEquals(this.ScheduleResponseField, value) != true)) {
                    this.ScheduleResponseField = value;
                    this.RaisePropertyChanged("ScheduleResponse");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SorClaimLineItem SorLineItem {
            get {
                return this.SorLineItemField;
            }
            set {
                if ((object.ReferenceEquals(this.SorLineItemField, value) != true)) {
                    this.SorLineItemField = value;
                    this.RaisePropertyChanged("SorLineItem");
                }
            }
        }

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ThisClaim {
            get {
                return this.ThisClaimField;
            }
            set {
                if ((this.ThisClaimField.Equals(value) != true)) {
                    this.ThisClaimField = value;
                    this.RaisePropertyChanged("ThisClaim");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ValueCompleted {
            get {
                return this.ValueCompletedField;
            }
            set {
                if ((this.ValueCompletedField.Equals(value) != true)) {
                    this.ValueCompletedField = value;
                    this.RaisePropertyChanged("ValueCompleted");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContractVariation", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects")]
    public class ContractVariation : CALinkedDocument {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowClaimsOnVOAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> AssessedTotalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ClaimableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ClaimableItem ClaimableItemField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ContractVariationLineItem> LineItemsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long VariationOnAccountIdField;
        
        public long BudgetLineItemId {
            get {
                if (this.BudgetLineItem == null) {
                    return 0;
                }
                else {
                    return this.BudgetLineItem.Id;
                }
            }
            private set {
            }
        }

        public long ClaimableItemId
        {
            get
            {
                if (this.ClaimableItem == null) {
                    return 0;
                }
                else {
                    return this.ClaimableItem.Id;
                }
            }
            private set
            {
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowClaimsOnVOA {
            get {
                return this.AllowClaimsOnVOAField;
            }
            set {
                if ((this.AllowClaimsOnVOAField.Equals(value) != true)) {
                    this.AllowClaimsOnVOAField = value;
                    this.RaisePropertyChanged("AllowClaimsOnVOA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> AssessedTotal {
            get {
                return this.AssessedTotalField;
            }
            set {
                if ((this.AssessedTotalField.Equals(value) != true)) {
                    this.AssessedTotalField = value;
                    this.RaisePropertyChanged("AssessedTotal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Claimable {
            get {
                return this.ClaimableField;
            }
            set {
                if ((this.ClaimableField.Equals(value) != true)) {
                    this.ClaimableField = value;
                    this.RaisePropertyChanged("Claimable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ClaimableItem ClaimableItem {
            get {
                return this.ClaimableItemField;
            }
            set {
                if ((object.ReferenceEquals(this.ClaimableItemField, value) != true)) {
                    this.ClaimableItemField = value;
                    this.RaisePropertyChanged("ClaimableItem");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ContractVariationLineItem> LineItems {
            get {
                return this.LineItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.LineItemsField, value) != true)) {
                    this.LineItemsField = value;
                    this.RaisePropertyChanged("LineItems");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long VariationOnAccountId {
            get {
                return this.VariationOnAccountIdField;
            }
            set {
                if ((this.VariationOnAccountIdField.Equals(value) != true)) {
                    this.VariationOnAccountIdField = value;
                    this.RaisePropertyChanged("VariationOnAccountId");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Contract", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects")]
    public class Contract : CALinkedDocument {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal BankGuaranteeAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ContractLineItem> LineItemsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ReleaseRetentionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal RetentionFinalCompletionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> RetentionFinalCompletionDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RetentionIsFinalCompletionReleaseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RetentionIsPracticalCompletionReleaseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal RetentionMaximumPerContractField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal RetentionPerClaimField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal RetentionPracticalCompletionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> RetentionPracticalCompletionDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RetentionSecurityType RetentionSecurityTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RetentionType RetentionTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UseRetentionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<VariationRateItem> VariationRateItemsField;
        
        public long BudgetLineItemId {
            get {
                if (this.BudgetLineItem == null) {
                    return 0;
                }
                else {
                    return this.BudgetLineItem.Id;
                }
            }
            private set {
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal BankGuaranteeAmount {
            get {
                return this.BankGuaranteeAmountField;
            }
            set {
                if ((this.BankGuaranteeAmountField.Equals(value) != true)) {
                    this.BankGuaranteeAmountField = value;
                    this.RaisePropertyChanged("BankGuaranteeAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ContractLineItem> LineItems {
            get {
                return this.LineItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.LineItemsField, value) != true)) {
                    this.LineItemsField = value;
                    this.RaisePropertyChanged("LineItems");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ReleaseRetention {
            get {
                return this.ReleaseRetentionField;
            }
            set {
                if ((this.ReleaseRetentionField.Equals(value) != true)) {
                    this.ReleaseRetentionField = value;
                    this.RaisePropertyChanged("ReleaseRetention");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal RetentionFinalCompletion {
            get {
                return this.RetentionFinalCompletionField;
            }
            set {
                if ((this.RetentionFinalCompletionField.Equals(value) != true)) {
                    this.RetentionFinalCompletionField = value;
                    this.RaisePropertyChanged("RetentionFinalCompletion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> RetentionFinalCompletionDate {
            get {
                return this.RetentionFinalCompletionDateField;
            }
            set {
                if ((this.RetentionFinalCompletionDateField.Equals(value) != true)) {
                    this.RetentionFinalCompletionDateField = value;
                    this.RaisePropertyChanged("RetentionFinalCompletionDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RetentionIsFinalCompletionRelease {
            get {
                return this.RetentionIsFinalCompletionReleaseField;
            }
            set {
                if ((this.RetentionIsFinalCompletionReleaseField.Equals(value) != true)) {
                    this.RetentionIsFinalCompletionReleaseField = value;
                    this.RaisePropertyChanged("RetentionIsFinalCompletionRelease");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RetentionIsPracticalCompletionRelease {
            get {
                return this.RetentionIsPracticalCompletionReleaseField;
            }
            set {
                if ((this.RetentionIsPracticalCompletionReleaseField.Equals(value) != true)) {
                    this.RetentionIsPracticalCompletionReleaseField = value;
                    this.RaisePropertyChanged("RetentionIsPracticalCompletionRelease");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal RetentionMaximumPerContract {
            get {
                return this.RetentionMaximumPerContractField;
            }
            set {
                if ((this.RetentionMaximumPerContractField.Equals(value) != true)) {
                    this.RetentionMaximumPerContractField = value;
                    this.RaisePropertyChanged("RetentionMaximumPerContract");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal RetentionPerClaim {
            get {
                return this.RetentionPerClaimField;
            }
            set {
                if ((this.RetentionPerClaimField.Equals(value) != true)) {
                    this.RetentionPerClaimField = value;
                    this.RaisePropertyChanged("RetentionPerClaim");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal RetentionPracticalCompletion {
            get {
                return this.RetentionPracticalCompletionField;
            }
            set {
                if ((this.RetentionPracticalCompletionField.Equals(value) != true)) {
                    this.RetentionPracticalCompletionField = value;
                    this.RaisePropertyChanged("RetentionPracticalCompletion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> RetentionPracticalCompletionDate {
            get {
                return this.RetentionPracticalCompletionDateField;
            }
            set {
                if ((this.RetentionPracticalCompletionDateField.Equals(value) != true)) {
                    this.RetentionPracticalCompletionDateField = value;
                    this.RaisePropertyChanged("RetentionPracticalCompletionDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RetentionSecurityType RetentionSecurityType {
            get {
                return this.RetentionSecurityTypeField;
            }
            set {
                if ((this.RetentionSecurityTypeField.Equals(value) != true)) {
                    this.RetentionSecurityTypeField = value;
                    this.RaisePropertyChanged("RetentionSecurityType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RetentionType RetentionType {
            get {
                return this.RetentionTypeField;
            }
            set {
                if ((this.RetentionTypeField.Equals(value) != true)) {
                    this.RetentionTypeField = value;
                    this.RaisePropertyChanged("RetentionType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseRetention {
            get {
                return this.UseRetentionField;
            }
            set {
                if ((this.UseRetentionField.Equals(value) != true)) {
                    this.UseRetentionField = value;
                    this.RaisePropertyChanged("UseRetention");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<VariationRateItem> VariationRateItems {
            get {
                return this.VariationRateItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.VariationRateItemsField, value) != true)) {
                    this.VariationRateItemsField = value;
                    this.RaisePropertyChanged("VariationRateItems");
                }
            }
        }
    }
}
