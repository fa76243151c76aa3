namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SpecialSetting", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Objects")]
    [System.SerializableAttribute()]
    public partial class SpecialSetting : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CompanyEmploysYou_TSHField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Currency_CAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomeUserForm_CAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DirectoryLevels_TSHField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExportAttention_TSHField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExportCC_TSHField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double HoursPerWeek_TSHField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAllowChangeAfterClaimField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAllowClaimsOnVOA_CAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAllowDueDateItemInPast_MTGField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDefaultScheduledToClaimedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsEnableMarkup_TRNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsShowVoaAsApprovedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsWorkflowRequiredField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShowCreateButtonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WeekEndingDay_TSHField;
        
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
        public string CompanyEmploysYou_TSH {
            get {
                return this.CompanyEmploysYou_TSHField;
            }
            set {
                if ((object.ReferenceEquals(this.CompanyEmploysYou_TSHField, value) != true)) {
                    this.CompanyEmploysYou_TSHField = value;
                    this.RaisePropertyChanged("CompanyEmploysYou_TSH");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Currency_CA {
            get {
                return this.Currency_CAField;
            }
            set {
                if ((object.ReferenceEquals(this.Currency_CAField, value) != true)) {
                    this.Currency_CAField = value;
                    this.RaisePropertyChanged("Currency_CA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomeUserForm_CA {
            get {
                return this.CustomeUserForm_CAField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomeUserForm_CAField, value) != true)) {
                    this.CustomeUserForm_CAField = value;
                    this.RaisePropertyChanged("CustomeUserForm_CA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DirectoryLevels_TSH {
            get {
                return this.DirectoryLevels_TSHField;
            }
            set {
                if ((this.DirectoryLevels_TSHField.Equals(value) != true)) {
                    this.DirectoryLevels_TSHField = value;
                    this.RaisePropertyChanged("DirectoryLevels_TSH");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExportAttention_TSH {
            get {
                return this.ExportAttention_TSHField;
            }
            set {
                if ((object.ReferenceEquals(this.ExportAttention_TSHField, value) != true)) {
                    this.ExportAttention_TSHField = value;
                    this.RaisePropertyChanged("ExportAttention_TSH");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExportCC_TSH {
            get {
                return this.ExportCC_TSHField;
            }
            set {
                if ((object.ReferenceEquals(this.ExportCC_TSHField, value) != true)) {
                    this.ExportCC_TSHField = value;
                    this.RaisePropertyChanged("ExportCC_TSH");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double HoursPerWeek_TSH {
            get {
                return this.HoursPerWeek_TSHField;
            }
            set {
                if ((this.HoursPerWeek_TSHField.Equals(value) != true)) {
                    this.HoursPerWeek_TSHField = value;
                    this.RaisePropertyChanged("HoursPerWeek_TSH");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAllowChangeAfterClaim {
            get {
                return this.IsAllowChangeAfterClaimField;
            }
            set {
                if ((this.IsAllowChangeAfterClaimField.Equals(value) != true)) {
                    this.IsAllowChangeAfterClaimField = value;
                    this.RaisePropertyChanged("IsAllowChangeAfterClaim");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAllowClaimsOnVOA_CA {
            get {
                return this.IsAllowClaimsOnVOA_CAField;
            }
            set {
                if ((this.IsAllowClaimsOnVOA_CAField.Equals(value) != true)) {
                    this.IsAllowClaimsOnVOA_CAField = value;
                    this.RaisePropertyChanged("IsAllowClaimsOnVOA_CA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAllowDueDateItemInPast_MTG {
            get {
                return this.IsAllowDueDateItemInPast_MTGField;
            }
            set {
                if ((this.IsAllowDueDateItemInPast_MTGField.Equals(value) != true)) {
                    this.IsAllowDueDateItemInPast_MTGField = value;
                    this.RaisePropertyChanged("IsAllowDueDateItemInPast_MTG");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDefaultScheduledToClaimed {
            get {
                return this.IsDefaultScheduledToClaimedField;
            }
            set {
                if ((this.IsDefaultScheduledToClaimedField.Equals(value) != true)) {
                    this.IsDefaultScheduledToClaimedField = value;
                    this.RaisePropertyChanged("IsDefaultScheduledToClaimed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEnableMarkup_TRN {
            get {
                return this.IsEnableMarkup_TRNField;
            }
            set {
                if ((this.IsEnableMarkup_TRNField.Equals(value) != true)) {
                    this.IsEnableMarkup_TRNField = value;
                    this.RaisePropertyChanged("IsEnableMarkup_TRN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsShowVoaAsApproved {
            get {
                return this.IsShowVoaAsApprovedField;
            }
            set {
                if ((this.IsShowVoaAsApprovedField.Equals(value) != true)) {
                    this.IsShowVoaAsApprovedField = value;
                    this.RaisePropertyChanged("IsShowVoaAsApproved");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsWorkflowRequired {
            get {
                return this.IsWorkflowRequiredField;
            }
            set {
                if ((this.IsWorkflowRequiredField.Equals(value) != true)) {
                    this.IsWorkflowRequiredField = value;
                    this.RaisePropertyChanged("IsWorkflowRequired");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowCreateButton {
            get {
                return this.ShowCreateButtonField;
            }
            set {
                if ((this.ShowCreateButtonField.Equals(value) != true)) {
                    this.ShowCreateButtonField = value;
                    this.RaisePropertyChanged("ShowCreateButton");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WeekEndingDay_TSH {
            get {
                return this.WeekEndingDay_TSHField;
            }
            set {
                if ((this.WeekEndingDay_TSHField.Equals(value) != true)) {
                    this.WeekEndingDay_TSHField = value;
                    this.RaisePropertyChanged("WeekEndingDay_TSH");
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
