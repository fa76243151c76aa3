namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PrjDocSettingDocStatusSecurity", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Objects")]
    public class PrjDocSettingDocStatusSecurity : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanViewAuthorField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanViewNotAuthorField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsViewableField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PrjDocSettingDocStatusIdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PrjUserIdField;

        [global::System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanViewAuthor {
            get {
                return this.CanViewAuthorField;
            }
            set {
                if ((this.CanViewAuthorField.Equals(value) != true)) {
                    this.CanViewAuthorField = value;
                    this.RaisePropertyChanged("CanViewAuthor");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanViewNotAuthor {
            get {
                return this.CanViewNotAuthorField;
            }
            set {
                if ((this.CanViewNotAuthorField.Equals(value) != true)) {
                    this.CanViewNotAuthorField = value;
                    this.RaisePropertyChanged("CanViewNotAuthor");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsViewable {
            get {
                return this.IsViewableField;
            }
            set {
                if ((this.IsViewableField.Equals(value) != true)) {
                    this.IsViewableField = value;
                    this.RaisePropertyChanged("IsViewable");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int PrjDocSettingDocStatusId {
            get {
                return this.PrjDocSettingDocStatusIdField;
            }
            set {
                if ((this.PrjDocSettingDocStatusIdField.Equals(value) != true)) {
                    this.PrjDocSettingDocStatusIdField = value;
                    this.RaisePropertyChanged("PrjDocSettingDocStatusId");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int PrjUserId {
            get {
                return this.PrjUserIdField;
            }
            set {
                if ((this.PrjUserIdField.Equals(value) != true)) {
                    this.PrjUserIdField = value;
                    this.RaisePropertyChanged("PrjUserId");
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
        
        public PrjDocSettingDocStatus PrjDocSettingDocStatus {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PrjDocSettingUserField", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Objects", IsReference=true)]
    public class PrjDocSettingUserField : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ColumnIndexField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDisabledOnMobileField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRequiredField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsUpdatedByTriggerField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsUsedInUserFormField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PrjDocSettingIdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PrjDocSettingUFSecurity PrjDocSettingUfSecurityField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<PrjDocSettingUfStatusSecurity> SecurityStatusesField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SequenceField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TableNameField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserFieldBase UserFieldField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserFieldBaseIdField;

        [global::System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ColumnIndex {
            get {
                return this.ColumnIndexField;
            }
            set {
                if ((this.ColumnIndexField.Equals(value) != true)) {
                    this.ColumnIndexField = value;
                    this.RaisePropertyChanged("ColumnIndex");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDisabledOnMobile {
            get {
                return this.IsDisabledOnMobileField;
            }
            set {
                if ((this.IsDisabledOnMobileField.Equals(value) != true)) {
                    this.IsDisabledOnMobileField = value;
                    this.RaisePropertyChanged("IsDisabledOnMobile");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRequired {
            get {
                return this.IsRequiredField;
            }
            set {
                if ((this.IsRequiredField.Equals(value) != true)) {
                    this.IsRequiredField = value;
                    this.RaisePropertyChanged("IsRequired");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsUpdatedByTrigger {
            get {
                return this.IsUpdatedByTriggerField;
            }
            set {
                if ((this.IsUpdatedByTriggerField.Equals(value) != true)) {
                    this.IsUpdatedByTriggerField = value;
                    this.RaisePropertyChanged("IsUpdatedByTrigger");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsUsedInUserForm {
            get {
                return this.IsUsedInUserFormField;
            }
            set {
                if ((this.IsUsedInUserFormField.Equals(value) != true)) {
                    this.IsUsedInUserFormField = value;
                    this.RaisePropertyChanged("IsUsedInUserForm");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int PrjDocSettingId {
            get {
                return this.PrjDocSettingIdField;
            }
            set {
                if ((this.PrjDocSettingIdField.Equals(value) != true)) {
                    this.PrjDocSettingIdField = value;
                    this.RaisePropertyChanged("PrjDocSettingId");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public PrjDocSettingUFSecurity PrjDocSettingUfSecurity {
            get {
                return this.PrjDocSettingUfSecurityField;
            }
            set {
                if ((object.ReferenceEquals(this.PrjDocSettingUfSecurityField, value) != true)) {
                    this.PrjDocSettingUfSecurityField = value;
                    this.RaisePropertyChanged("PrjDocSettingUfSecurity");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<PrjDocSettingUfStatusSecurity> SecurityStatuses {
            get {
                return this.SecurityStatusesField;
            }
            set {
                if ((object.ReferenceEquals(this.SecurityStatusesField, value) != true)) {
                    this.SecurityStatusesField = value;
                    this.RaisePropertyChanged("SecurityStatuses");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Sequence {
            get {
                return this.SequenceField;
            }
            set {
                if ((this.SequenceField.Equals(value) != true)) {
                    this.SequenceField = value;
                    this.RaisePropertyChanged("Sequence");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public UserFieldBase UserField {
            get {
                return this.UserFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.UserFieldField, value) != true)) {
                    this.UserFieldField = value;
                    this.RaisePropertyChanged("UserField");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        public GPSUserField GPSUserField { get; set; }

        public CalculationField CalUserField { get; set; }

        public NumericUserField NumUserField { get; set; }

        public DocListUserField DocListUserField { get; set; }

        public bool IsNotViewableInSection { get; set; }

        public bool IsRichText()
        {
            if (UserField == null)
                return false;
            if (UserField.Type != UserFieldType.Text)
                return false;
            if (string.IsNullOrEmpty(UserField.Height))
                return false;
            int result;
            return int.TryParse(UserField.Height, out result) && result > 1;
        }

        public string GetTableName()
        {
            return TableName;
        }

        public bool CheckIsRequired()
        {
            if (UserField == null)
                return false;
            if (UserField.IsCommon)
                return IsRequired;
            else
                return UserField.IsRequired;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PrjDocSettingUfStatusSecurity", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Objects")]
    public class PrjDocSettingUfStatusSecurity : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StatusIdField;

        [global::System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int StatusId {
            get {
                return this.StatusIdField;
            }
            set {
                if ((this.StatusIdField.Equals(value) != true)) {
                    this.StatusIdField = value;
                    this.RaisePropertyChanged("StatusId");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Distribution", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Objects")]
    public class Distribution : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AttentionListField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CCListField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DistributionPrjDocSettingListField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsApplyToAllPrjDocSettingsField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ProjectIdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private DistributionScopeType ScopeTypeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private RowStatusType StatusField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long TimestampField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private DistributionType TypeField;

        [global::System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AttentionList {
            get {
                return this.AttentionListField;
            }
            set {
                if ((object.ReferenceEquals(this.AttentionListField, value) != true)) {
                    this.AttentionListField = value;
                    this.RaisePropertyChanged("AttentionList");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CCList {
            get {
                return this.CCListField;
            }
            set {
                if ((object.ReferenceEquals(this.CCListField, value) != true)) {
                    this.CCListField = value;
                    this.RaisePropertyChanged("CCList");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DistributionPrjDocSettingList {
            get {
                return this.DistributionPrjDocSettingListField;
            }
            set {
                if ((object.ReferenceEquals(this.DistributionPrjDocSettingListField, value) != true)) {
                    this.DistributionPrjDocSettingListField = value;
                    this.RaisePropertyChanged("DistributionPrjDocSettingList");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsApplyToAllPrjDocSettings {
            get {
                return this.IsApplyToAllPrjDocSettingsField;
            }
            set {
                if ((this.IsApplyToAllPrjDocSettingsField.Equals(value) != true)) {
                    this.IsApplyToAllPrjDocSettingsField = value;
                    this.RaisePropertyChanged("IsApplyToAllPrjDocSettings");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ProjectId {
            get {
                return this.ProjectIdField;
            }
            set {
                if ((this.ProjectIdField.Equals(value) != true)) {
                    this.ProjectIdField = value;
                    this.RaisePropertyChanged("ProjectId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DistributionScopeType ScopeType {
            get {
                return this.ScopeTypeField;
            }
            set {
                if ((this.ScopeTypeField.Equals(value) != true)) {
                    this.ScopeTypeField = value;
                    this.RaisePropertyChanged("ScopeType");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public RowStatusType Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                if ((this.TimestampField.Equals(value) != true)) {
                    this.TimestampField = value;
                    this.RaisePropertyChanged("Timestamp");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DistributionType Type {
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

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TenderPackageDoc", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Objects")]
    public class TenderPackageDoc : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> BestAndFinalOfferDateField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> BudgetLineIdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private CxDocument DocumentField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnabledTCAField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long IdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IsAllowAttachmentsField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsEnableSOWField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsEnforceExpiaryField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPrepopulateBidderField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPriceSubmissionsField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsScheduleRatesField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LocationField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private LockedBoxOptionType LockedBoxTenderTypeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> PackageAdminsSecurityIdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long PackageApprovalDocIdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<PackageDocRevision> PackageDocRevisionsField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<PackageLinks> PackageLinksField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<PackageWeightedAssessment> PackageWeightedAssessmentsField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private CxDocument PreApprovalDocField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<PriceAdjustment> PriceAdjustmentsField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PriceSubmissionTextField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<PriceSubmission> PriceSubmissionsField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ScheduleRate> ScheduleRatesField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ScopeOfWork> ScopeOfWorksField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ShortListedBidder> ShortListedBiddersField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShowWeightsToBidderField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long TenderDatabaseIdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TradeAlias TradeAliasField;

        [global::System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> BestAndFinalOfferDate {
            get {
                return this.BestAndFinalOfferDateField;
            }
            set {
                if ((this.BestAndFinalOfferDateField.Equals(value) != true)) {
                    this.BestAndFinalOfferDateField = value;
                    this.RaisePropertyChanged("BestAndFinalOfferDate");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> BudgetLineId {
            get {
                return this.BudgetLineIdField;
            }
            set {
                if ((this.BudgetLineIdField.Equals(value) != true)) {
                    this.BudgetLineIdField = value;
                    this.RaisePropertyChanged("BudgetLineId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CxDocument Document {
            get {
                return this.DocumentField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentField, value) != true)) {
                    this.DocumentField = value;
                    this.RaisePropertyChanged("Document");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool EnabledTCA {
            get {
                return this.EnabledTCAField;
            }
            set {
                if ((this.EnabledTCAField.Equals(value) != true)) {
                    this.EnabledTCAField = value;
                    this.RaisePropertyChanged("EnabledTCA");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsAllowAttachments {
            get {
                return this.IsAllowAttachmentsField;
            }
            set {
                if ((this.IsAllowAttachmentsField.Equals(value) != true)) {
                    this.IsAllowAttachmentsField = value;
                    this.RaisePropertyChanged("IsAllowAttachments");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEnableSOW {
            get {
                return this.IsEnableSOWField;
            }
            set {
                if ((this.IsEnableSOWField.Equals(value) != true)) {
                    this.IsEnableSOWField = value;
                    this.RaisePropertyChanged("IsEnableSOW");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEnforceExpiary {
            get {
                return this.IsEnforceExpiaryField;
            }
            set {
                if ((this.IsEnforceExpiaryField.Equals(value) != true)) {
                    this.IsEnforceExpiaryField = value;
                    this.RaisePropertyChanged("IsEnforceExpiary");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPrepopulateBidder {
            get {
                return this.IsPrepopulateBidderField;
            }
            set {
                if ((this.IsPrepopulateBidderField.Equals(value) != true)) {
                    this.IsPrepopulateBidderField = value;
                    this.RaisePropertyChanged("IsPrepopulateBidder");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPriceSubmissions {
            get {
                return this.IsPriceSubmissionsField;
            }
            set {
                if ((this.IsPriceSubmissionsField.Equals(value) != true)) {
                    this.IsPriceSubmissionsField = value;
                    this.RaisePropertyChanged("IsPriceSubmissions");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsScheduleRates {
            get {
                return this.IsScheduleRatesField;
            }
            set {
                if ((this.IsScheduleRatesField.Equals(value) != true)) {
                    this.IsScheduleRatesField = value;
                    this.RaisePropertyChanged("IsScheduleRates");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Location {
            get {
                return this.LocationField;
            }
            set {
                if ((object.ReferenceEquals(this.LocationField, value) != true)) {
                    this.LocationField = value;
                    this.RaisePropertyChanged("Location");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public LockedBoxOptionType LockedBoxTenderType {
            get {
                return this.LockedBoxTenderTypeField;
            }
            set {
                if ((this.LockedBoxTenderTypeField.Equals(value) != true)) {
                    this.LockedBoxTenderTypeField = value;
                    this.RaisePropertyChanged("LockedBoxTenderType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> PackageAdminsSecurityId {
            get {
                return this.PackageAdminsSecurityIdField;
            }
            set {
                if ((this.PackageAdminsSecurityIdField.Equals(value) != true)) {
                    this.PackageAdminsSecurityIdField = value;
                    this.RaisePropertyChanged("PackageAdminsSecurityId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long PackageApprovalDocId {
            get {
                return this.PackageApprovalDocIdField;
            }
            set {
                if ((this.PackageApprovalDocIdField.Equals(value) != true)) {
                    this.PackageApprovalDocIdField = value;
                    this.RaisePropertyChanged("PackageApprovalDocId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<PackageDocRevision> PackageDocRevisions {
            get {
                return this.PackageDocRevisionsField;
            }
            set {
                if ((object.ReferenceEquals(this.PackageDocRevisionsField, value) != true)) {
                    this.PackageDocRevisionsField = value;
                    this.RaisePropertyChanged("PackageDocRevisions");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<PackageLinks> PackageLinks {
            get {
                return this.PackageLinksField;
            }
            set {
                if ((object.ReferenceEquals(this.PackageLinksField, value) != true)) {
                    this.PackageLinksField = value;
                    this.RaisePropertyChanged("PackageLinks");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<PackageWeightedAssessment> PackageWeightedAssessments {
            get {
                return this.PackageWeightedAssessmentsField;
            }
            set {
                if ((object.ReferenceEquals(this.PackageWeightedAssessmentsField, value) != true)) {
                    this.PackageWeightedAssessmentsField = value;
                    this.RaisePropertyChanged("PackageWeightedAssessments");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CxDocument PreApprovalDoc {
            get {
                return this.PreApprovalDocField;
            }
            set {
                if ((object.ReferenceEquals(this.PreApprovalDocField, value) != true)) {
                    this.PreApprovalDocField = value;
                    this.RaisePropertyChanged("PreApprovalDoc");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<PriceAdjustment> PriceAdjustments {
            get {
                return this.PriceAdjustmentsField;
            }
            set {
                if ((object.ReferenceEquals(this.PriceAdjustmentsField, value) != true)) {
                    this.PriceAdjustmentsField = value;
                    this.RaisePropertyChanged("PriceAdjustments");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PriceSubmissionText {
            get {
                return this.PriceSubmissionTextField;
            }
            set {
                if ((object.ReferenceEquals(this.PriceSubmissionTextField, value) != true)) {
                    this.PriceSubmissionTextField = value;
                    this.RaisePropertyChanged("PriceSubmissionText");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<PriceSubmission> PriceSubmissions {
            get {
                return this.PriceSubmissionsField;
            }
            set {
                if ((object.ReferenceEquals(this.PriceSubmissionsField, value) != true)) {
                    this.PriceSubmissionsField = value;
                    this.RaisePropertyChanged("PriceSubmissions");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ScheduleRate> ScheduleRates {
            get {
                return this.ScheduleRatesField;
            }
            set {
                if ((object.ReferenceEquals(this.ScheduleRatesField, value) != true)) {
                    this.ScheduleRatesField = value;
                    this.RaisePropertyChanged("ScheduleRates");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ScopeOfWork> ScopeOfWorks {
            get {
                return this.ScopeOfWorksField;
            }
            set {
                if ((object.ReferenceEquals(this.ScopeOfWorksField, value) != true)) {
                    this.ScopeOfWorksField = value;
                    this.RaisePropertyChanged("ScopeOfWorks");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ShortListedBidder> ShortListedBidders {
            get {
                return this.ShortListedBiddersField;
            }
            set {
                if ((object.ReferenceEquals(this.ShortListedBiddersField, value) != true)) {
                    this.ShortListedBiddersField = value;
                    this.RaisePropertyChanged("ShortListedBidders");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowWeightsToBidder {
            get {
                return this.ShowWeightsToBidderField;
            }
            set {
                if ((this.ShowWeightsToBidderField.Equals(value) != true)) {
                    this.ShowWeightsToBidderField = value;
                    this.RaisePropertyChanged("ShowWeightsToBidder");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long TenderDatabaseId {
            get {
                return this.TenderDatabaseIdField;
            }
            set {
                if ((this.TenderDatabaseIdField.Equals(value) != true)) {
                    this.TenderDatabaseIdField = value;
                    this.RaisePropertyChanged("TenderDatabaseId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TradeAlias TradeAlias {
            get {
                return this.TradeAliasField;
            }
            set {
                if ((object.ReferenceEquals(this.TradeAliasField, value) != true)) {
                    this.TradeAliasField = value;
                    this.RaisePropertyChanged("TradeAlias");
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

        public long DocumentId { get; set; }

        public int TradeAliasId { get; set; }
    }
}
