namespace LORDAVIO.Client.Connector.CXApi
{


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserEmail", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Users.Objects")]
    [System.SerializableAttribute()]
    public class UserEmail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsVerifiedField;
        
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
        public string EmailAddress {
            get {
                return this.EmailAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailAddressField, value) != true)) {
                    this.EmailAddressField = value;
                    this.RaisePropertyChanged("EmailAddress");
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
        public bool IsVerified {
            get {
                return this.IsVerifiedField;
            }
            set {
                if ((this.IsVerifiedField.Equals(value) != true)) {
                    this.IsVerifiedField = value;
                    this.RaisePropertyChanged("IsVerified");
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Filter", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Api.DataContract.Doc")]
    [System.SerializableAttribute()]
    public class Filter : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.Dictionary<string, string> CriterionListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MaxNumberField;
        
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
        public System.Collections.Generic.Dictionary<string, string> CriterionList {
            get {
                return this.CriterionListField;
            }
            set {
                if ((object.ReferenceEquals(this.CriterionListField, value) != true)) {
                    this.CriterionListField = value;
                    this.RaisePropertyChanged("CriterionList");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxNumber {
            get {
                return this.MaxNumberField;
            }
            set {
                if ((this.MaxNumberField.Equals(value) != true)) {
                    this.MaxNumberField = value;
                    this.RaisePropertyChanged("MaxNumber");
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserFieldBase", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects" +
        "", IsReference=true)]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ContactUserField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DateUserField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NumericUserField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SelectableUserField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StateUserField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocListUserField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SignatureUserField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GPSUserField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CalculationField))]
    [System.SerializableAttribute()]
    public class UserFieldBase : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CommonChangeType CommonChangeStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DefaultValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EditType EditTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MobileChangeType InMobileChangeStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCommonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDisableOnMobileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDisabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsIncludedUserFormField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRequiredField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> MaxValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> MinValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PromptField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SplitType SplitTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RowStatusType StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long TimestampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserFieldType TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<UserfieldDefaultValue> UserfieldDefaultValuesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<UserfieldFormatRule> UserfieldFormatRulesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WidthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NotCopyForSplitField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool NotCopyForSplit {
            get {
                return this.NotCopyForSplitField;
            }
            set {
                if ((this.NotCopyForSplitField.Equals(value) != true)) {
                    this.NotCopyForSplitField = value;
                    this.RaisePropertyChanged("NotCopyForSplit");
                }
            }
        }
        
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
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeField, value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CommonChangeType CommonChangeStatus {
            get {
                return this.CommonChangeStatusField;
            }
            set {
                if ((this.CommonChangeStatusField.Equals(value) != true)) {
                    this.CommonChangeStatusField = value;
                    this.RaisePropertyChanged("CommonChangeStatus");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DefaultValue {
            get {
                return this.DefaultValueField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultValueField, value) != true)) {
                    this.DefaultValueField = value;
                    this.RaisePropertyChanged("DefaultValue");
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
        public EditType EditType {
            get {
                return this.EditTypeField;
            }
            set {
                if ((this.EditTypeField.Equals(value) != true)) {
                    this.EditTypeField = value;
                    this.RaisePropertyChanged("EditType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Height {
            get {
                return this.HeightField;
            }
            set {
                if ((object.ReferenceEquals(this.HeightField, value) != true)) {
                    this.HeightField = value;
                    this.RaisePropertyChanged("Height");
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
        public MobileChangeType InMobileChangeStatus {
            get {
                return this.InMobileChangeStatusField;
            }
            set {
                if ((this.InMobileChangeStatusField.Equals(value) != true)) {
                    this.InMobileChangeStatusField = value;
                    this.RaisePropertyChanged("InMobileChangeStatus");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCommon {
            get {
                return this.IsCommonField;
            }
            set {
                if ((this.IsCommonField.Equals(value) != true)) {
                    this.IsCommonField = value;
                    this.RaisePropertyChanged("IsCommon");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDisableOnMobile {
            get {
                return this.IsDisableOnMobileField;
            }
            set {
                if ((this.IsDisableOnMobileField.Equals(value) != true)) {
                    this.IsDisableOnMobileField = value;
                    this.RaisePropertyChanged("IsDisableOnMobile");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDisabled {
            get {
                return this.IsDisabledField;
            }
            set {
                if ((this.IsDisabledField.Equals(value) != true)) {
                    this.IsDisabledField = value;
                    this.RaisePropertyChanged("IsDisabled");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsIncludedUserForm {
            get {
                return this.IsIncludedUserFormField;
            }
            set {
                if ((this.IsIncludedUserFormField.Equals(value) != true)) {
                    this.IsIncludedUserFormField = value;
                    this.RaisePropertyChanged("IsIncludedUserForm");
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
        public System.Nullable<double> MaxValue {
            get {
                return this.MaxValueField;
            }
            set {
                if ((this.MaxValueField.Equals(value) != true)) {
                    this.MaxValueField = value;
                    this.RaisePropertyChanged("MaxValue");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> MinValue {
            get {
                return this.MinValueField;
            }
            set {
                if ((this.MinValueField.Equals(value) != true)) {
                    this.MinValueField = value;
                    this.RaisePropertyChanged("MinValue");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Prompt {
            get {
                return this.PromptField;
            }
            set {
                if ((object.ReferenceEquals(this.PromptField, value) != true)) {
                    this.PromptField = value;
                    this.RaisePropertyChanged("Prompt");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public SplitType SplitType {
            get {
                return this.SplitTypeField;
            }
            set {
                if ((this.SplitTypeField.Equals(value) != true)) {
                    this.SplitTypeField = value;
                    this.RaisePropertyChanged("SplitType");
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
        public UserFieldType Type {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<UserfieldDefaultValue> UserfieldDefaultValues {
            get {
                return this.UserfieldDefaultValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.UserfieldDefaultValuesField, value) != true)) {
                    this.UserfieldDefaultValuesField = value;
                    this.RaisePropertyChanged("UserfieldDefaultValues");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<UserfieldFormatRule> UserfieldFormatRules {
            get {
                return this.UserfieldFormatRulesField;
            }
            set {
                if ((object.ReferenceEquals(this.UserfieldFormatRulesField, value) != true)) {
                    this.UserfieldFormatRulesField = value;
                    this.RaisePropertyChanged("UserfieldFormatRules");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Width {
            get {
                return this.WidthField;
            }
            set {
                if ((object.ReferenceEquals(this.WidthField, value) != true)) {
                    this.WidthField = value;
                    this.RaisePropertyChanged("Width");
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContactUserField", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects" +
        "", IsReference=true)]
    [System.SerializableAttribute()]
    public class ContactUserField : UserFieldBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ContactDisplayType ContactDisplayTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsMultipleAllowedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserFieldBaseIdField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ContactDisplayType ContactDisplayType {
            get {
                return this.ContactDisplayTypeField;
            }
            set {
                if ((this.ContactDisplayTypeField.Equals(value) != true)) {
                    this.ContactDisplayTypeField = value;
                    this.RaisePropertyChanged("ContactDisplayType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMultipleAllowed {
            get {
                return this.IsMultipleAllowedField;
            }
            set {
                if ((this.IsMultipleAllowedField.Equals(value) != true)) {
                    this.IsMultipleAllowedField = value;
                    this.RaisePropertyChanged("IsMultipleAllowed");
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DateUserField", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects" +
        "", IsReference=true)]
    [System.SerializableAttribute()]
    public class DateUserField : UserFieldBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DateFormatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserFieldBaseIdField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DateFormat {
            get {
                return this.DateFormatField;
            }
            set {
                if ((object.ReferenceEquals(this.DateFormatField, value) != true)) {
                    this.DateFormatField = value;
                    this.RaisePropertyChanged("DateFormat");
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="NumericUserField", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects" +
        "", IsReference=true)]
    [System.SerializableAttribute()]
    public class NumericUserField : UserFieldBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DecimalPlacesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSeparatorUsedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserFieldBaseIdField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SelectableUserField", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects" +
        "", IsReference=true)]
    [System.SerializableAttribute()]
    public class SelectableUserField : UserFieldBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DisplayType DisplayTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsMappingUserFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsMultipleAllowedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<CascadingMultipleMode> MultipleModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<UserFieldOption> OptionListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int OptionListCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RequiredLevelType RequiredLevelTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RequiredLevelValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SeparatorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SortByType SortByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserFieldBaseIdField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DisplayType DisplayType {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMappingUserField {
            get {
                return this.IsMappingUserFieldField;
            }
            set {
                if ((this.IsMappingUserFieldField.Equals(value) != true)) {
                    this.IsMappingUserFieldField = value;
                    this.RaisePropertyChanged("IsMappingUserField");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMultipleAllowed {
            get {
                return this.IsMultipleAllowedField;
            }
            set {
                if ((this.IsMultipleAllowedField.Equals(value) != true)) {
                    this.IsMultipleAllowedField = value;
                    this.RaisePropertyChanged("IsMultipleAllowed");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<CascadingMultipleMode> MultipleMode {
            get {
                return this.MultipleModeField;
            }
            set {
                if ((this.MultipleModeField.Equals(value) != true)) {
                    this.MultipleModeField = value;
                    this.RaisePropertyChanged("MultipleMode");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<UserFieldOption> OptionList {
            get {
                return this.OptionListField;
            }
            set {
                if ((object.ReferenceEquals(this.OptionListField, value) != true)) {
                    this.OptionListField = value;
                    this.RaisePropertyChanged("OptionList");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int OptionListCount {
            get {
                return this.OptionListCountField;
            }
            set {
                if ((this.OptionListCountField.Equals(value) != true)) {
                    this.OptionListCountField = value;
                    this.RaisePropertyChanged("OptionListCount");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public RequiredLevelType RequiredLevelType {
            get {
                return this.RequiredLevelTypeField;
            }
            set {
                if ((this.RequiredLevelTypeField.Equals(value) != true)) {
                    this.RequiredLevelTypeField = value;
                    this.RaisePropertyChanged("RequiredLevelType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int RequiredLevelValue {
            get {
                return this.RequiredLevelValueField;
            }
            set {
                if ((this.RequiredLevelValueField.Equals(value) != true)) {
                    this.RequiredLevelValueField = value;
                    this.RaisePropertyChanged("RequiredLevelValue");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Separator {
            get {
                return this.SeparatorField;
            }
            set {
                if ((object.ReferenceEquals(this.SeparatorField, value) != true)) {
                    this.SeparatorField = value;
                    this.RaisePropertyChanged("Separator");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public SortByType SortBy {
            get {
                return this.SortByField;
            }
            set {
                if ((this.SortByField.Equals(value) != true)) {
                    this.SortByField = value;
                    this.RaisePropertyChanged("SortBy");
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StateUserField", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects" +
        "", IsReference=true)]
    [System.SerializableAttribute()]
    public class StateUserField : UserFieldBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DateUserField CheckDateUserFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CheckDateUserFieldIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MatchingMode MatchingModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<StateRevisionStatus> StateRevStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<StateOption> StatesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserFieldBaseIdField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DateUserField CheckDateUserField {
            get {
                return this.CheckDateUserFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.CheckDateUserFieldField, value) != true)) {
                    this.CheckDateUserFieldField = value;
                    this.RaisePropertyChanged("CheckDateUserField");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CheckDateUserFieldId {
            get {
                return this.CheckDateUserFieldIdField;
            }
            set {
                if ((this.CheckDateUserFieldIdField.Equals(value) != true)) {
                    this.CheckDateUserFieldIdField = value;
                    this.RaisePropertyChanged("CheckDateUserFieldId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public MatchingMode MatchingMode {
            get {
                return this.MatchingModeField;
            }
            set {
                if ((this.MatchingModeField.Equals(value) != true)) {
                    this.MatchingModeField = value;
                    this.RaisePropertyChanged("MatchingMode");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<StateRevisionStatus> StateRevStatus {
            get {
                return this.StateRevStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.StateRevStatusField, value) != true)) {
                    this.StateRevStatusField = value;
                    this.RaisePropertyChanged("StateRevStatus");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<StateOption> States {
            get {
                return this.StatesField;
            }
            set {
                if ((object.ReferenceEquals(this.StatesField, value) != true)) {
                    this.StatesField = value;
                    this.RaisePropertyChanged("States");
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
    }
}
