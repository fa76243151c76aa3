namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentSettingDetails", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Objects")]
    [System.SerializableAttribute()]
    public partial class DocumentSettingDetails : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AddOriginalMessageToTheBodyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AddressingTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowInternalCommentsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AlternatePrefixField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArchivingEmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AttentionTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanNotReplyButSplitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DisableDueDateInThePastField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DisplayAttachAsThumbnailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DueDaysField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ExcludeWeekendField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ForceStatusOnSubmitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LayoutTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool OnlyAuthorCanChangeAddressingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrefixField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PutSplitIntoTitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShowSplitButtonField;
        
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
        public bool AddOriginalMessageToTheBody {
            get {
                return this.AddOriginalMessageToTheBodyField;
            }
            set {
                if ((this.AddOriginalMessageToTheBodyField.Equals(value) != true)) {
                    this.AddOriginalMessageToTheBodyField = value;
                    this.RaisePropertyChanged("AddOriginalMessageToTheBody");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AddressingType {
            get {
                return this.AddressingTypeField;
            }
            set {
                if ((this.AddressingTypeField.Equals(value) != true)) {
                    this.AddressingTypeField = value;
                    this.RaisePropertyChanged("AddressingType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowInternalComments {
            get {
                return this.AllowInternalCommentsField;
            }
            set {
                if ((this.AllowInternalCommentsField.Equals(value) != true)) {
                    this.AllowInternalCommentsField = value;
                    this.RaisePropertyChanged("AllowInternalComments");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AlternatePrefix {
            get {
                return this.AlternatePrefixField;
            }
            set {
                if ((object.ReferenceEquals(this.AlternatePrefixField, value) != true)) {
                    this.AlternatePrefixField = value;
                    this.RaisePropertyChanged("AlternatePrefix");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArchivingEmail {
            get {
                return this.ArchivingEmailField;
            }
            set {
                if ((object.ReferenceEquals(this.ArchivingEmailField, value) != true)) {
                    this.ArchivingEmailField = value;
                    this.RaisePropertyChanged("ArchivingEmail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AttentionType {
            get {
                return this.AttentionTypeField;
            }
            set {
                if ((this.AttentionTypeField.Equals(value) != true)) {
                    this.AttentionTypeField = value;
                    this.RaisePropertyChanged("AttentionType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanNotReplyButSplit {
            get {
                return this.CanNotReplyButSplitField;
            }
            set {
                if ((this.CanNotReplyButSplitField.Equals(value) != true)) {
                    this.CanNotReplyButSplitField = value;
                    this.RaisePropertyChanged("CanNotReplyButSplit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DisableDueDateInThePast {
            get {
                return this.DisableDueDateInThePastField;
            }
            set {
                if ((this.DisableDueDateInThePastField.Equals(value) != true)) {
                    this.DisableDueDateInThePastField = value;
                    this.RaisePropertyChanged("DisableDueDateInThePast");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DisplayAttachAsThumbnail {
            get {
                return this.DisplayAttachAsThumbnailField;
            }
            set {
                if ((this.DisplayAttachAsThumbnailField.Equals(value) != true)) {
                    this.DisplayAttachAsThumbnailField = value;
                    this.RaisePropertyChanged("DisplayAttachAsThumbnail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DueDays {
            get {
                return this.DueDaysField;
            }
            set {
                if ((this.DueDaysField.Equals(value) != true)) {
                    this.DueDaysField = value;
                    this.RaisePropertyChanged("DueDays");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ExcludeWeekend {
            get {
                return this.ExcludeWeekendField;
            }
            set {
                if ((this.ExcludeWeekendField.Equals(value) != true)) {
                    this.ExcludeWeekendField = value;
                    this.RaisePropertyChanged("ExcludeWeekend");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ForceStatusOnSubmit {
            get {
                return this.ForceStatusOnSubmitField;
            }
            set {
                if ((this.ForceStatusOnSubmitField.Equals(value) != true)) {
                    this.ForceStatusOnSubmitField = value;
                    this.RaisePropertyChanged("ForceStatusOnSubmit");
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
        public int LayoutType {
            get {
                return this.LayoutTypeField;
            }
            set {
                if ((this.LayoutTypeField.Equals(value) != true)) {
                    this.LayoutTypeField = value;
                    this.RaisePropertyChanged("LayoutType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OnlyAuthorCanChangeAddressing {
            get {
                return this.OnlyAuthorCanChangeAddressingField;
            }
            set {
                if ((this.OnlyAuthorCanChangeAddressingField.Equals(value) != true)) {
                    this.OnlyAuthorCanChangeAddressingField = value;
                    this.RaisePropertyChanged("OnlyAuthorCanChangeAddressing");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Prefix {
            get {
                return this.PrefixField;
            }
            set {
                if ((object.ReferenceEquals(this.PrefixField, value) != true)) {
                    this.PrefixField = value;
                    this.RaisePropertyChanged("Prefix");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PutSplitIntoTitle {
            get {
                return this.PutSplitIntoTitleField;
            }
            set {
                if ((this.PutSplitIntoTitleField.Equals(value) != true)) {
                    this.PutSplitIntoTitleField = value;
                    this.RaisePropertyChanged("PutSplitIntoTitle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowSplitButton {
            get {
                return this.ShowSplitButtonField;
            }
            set {
                if ((this.ShowSplitButtonField.Equals(value) != true)) {
                    this.ShowSplitButtonField = value;
                    this.RaisePropertyChanged("ShowSplitButton");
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
