namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PrjUser", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Users.Objects")]
    [System.SerializableAttribute()]
    public partial class PrjUser : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanAccessCompanyPrivateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.Contact ContactField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ContactIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DateEndField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DateStartField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmployeNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.GlobalUser GlobalUserField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int GlobalUserIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasImageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsEnabledInAPIField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsEnabledInMobileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsOnlyOutstandingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRestrictedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.PrjCompany PrjCompanyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PrjCompanyIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PrjEntityIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrjUserCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.CxProject ProjectField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ProjectIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProjectNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProjectTitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.RowStatusType StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long TimestampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.UserEmail UserEmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserEmailIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.UserRoleType UserRoleField;
        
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
        public bool CanAccessCompanyPrivate {
            get {
                return this.CanAccessCompanyPrivateField;
            }
            set {
                if ((this.CanAccessCompanyPrivateField.Equals(value) != true)) {
                    this.CanAccessCompanyPrivateField = value;
                    this.RaisePropertyChanged("CanAccessCompanyPrivate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.Contact Contact {
            get {
                return this.ContactField;
            }
            set {
                if ((object.ReferenceEquals(this.ContactField, value) != true)) {
                    this.ContactField = value;
                    this.RaisePropertyChanged("Contact");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ContactId {
            get {
                return this.ContactIdField;
            }
            set {
                if ((this.ContactIdField.Equals(value) != true)) {
                    this.ContactIdField = value;
                    this.RaisePropertyChanged("ContactId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DateEnd {
            get {
                return this.DateEndField;
            }
            set {
                if ((this.DateEndField.Equals(value) != true)) {
                    this.DateEndField = value;
                    this.RaisePropertyChanged("DateEnd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DateStart {
            get {
                return this.DateStartField;
            }
            set {
                if ((this.DateStartField.Equals(value) != true)) {
                    this.DateStartField = value;
                    this.RaisePropertyChanged("DateStart");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmployeNo {
            get {
                return this.EmployeNoField;
            }
            set {
                if ((object.ReferenceEquals(this.EmployeNoField, value) != true)) {
                    this.EmployeNoField = value;
                    this.RaisePropertyChanged("EmployeNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.GlobalUser GlobalUser {
            get {
                return this.GlobalUserField;
            }
            set {
                if ((object.ReferenceEquals(this.GlobalUserField, value) != true)) {
                    this.GlobalUserField = value;
                    this.RaisePropertyChanged("GlobalUser");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int GlobalUserId {
            get {
                return this.GlobalUserIdField;
            }
            set {
                if ((this.GlobalUserIdField.Equals(value) != true)) {
                    this.GlobalUserIdField = value;
                    this.RaisePropertyChanged("GlobalUserId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasImage {
            get {
                return this.HasImageField;
            }
            set {
                if ((this.HasImageField.Equals(value) != true)) {
                    this.HasImageField = value;
                    this.RaisePropertyChanged("HasImage");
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
        public bool IsEnabledInAPI {
            get {
                return this.IsEnabledInAPIField;
            }
            set {
                if ((this.IsEnabledInAPIField.Equals(value) != true)) {
                    this.IsEnabledInAPIField = value;
                    this.RaisePropertyChanged("IsEnabledInAPI");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEnabledInMobile {
            get {
                return this.IsEnabledInMobileField;
            }
            set {
                if ((this.IsEnabledInMobileField.Equals(value) != true)) {
                    this.IsEnabledInMobileField = value;
                    this.RaisePropertyChanged("IsEnabledInMobile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsOnlyOutstanding {
            get {
                return this.IsOnlyOutstandingField;
            }
            set {
                if ((this.IsOnlyOutstandingField.Equals(value) != true)) {
                    this.IsOnlyOutstandingField = value;
                    this.RaisePropertyChanged("IsOnlyOutstanding");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRestricted {
            get {
                return this.IsRestrictedField;
            }
            set {
                if ((this.IsRestrictedField.Equals(value) != true)) {
                    this.IsRestrictedField = value;
                    this.RaisePropertyChanged("IsRestricted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.PrjCompany PrjCompany {
            get {
                return this.PrjCompanyField;
            }
            set {
                if ((object.ReferenceEquals(this.PrjCompanyField, value) != true)) {
                    this.PrjCompanyField = value;
                    this.RaisePropertyChanged("PrjCompany");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PrjCompanyId {
            get {
                return this.PrjCompanyIdField;
            }
            set {
                if ((this.PrjCompanyIdField.Equals(value) != true)) {
                    this.PrjCompanyIdField = value;
                    this.RaisePropertyChanged("PrjCompanyId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PrjEntityId {
            get {
                return this.PrjEntityIdField;
            }
            set {
                if ((this.PrjEntityIdField.Equals(value) != true)) {
                    this.PrjEntityIdField = value;
                    this.RaisePropertyChanged("PrjEntityId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrjUserCode {
            get {
                return this.PrjUserCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.PrjUserCodeField, value) != true)) {
                    this.PrjUserCodeField = value;
                    this.RaisePropertyChanged("PrjUserCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.CxProject Project {
            get {
                return this.ProjectField;
            }
            set {
                if ((object.ReferenceEquals(this.ProjectField, value) != true)) {
                    this.ProjectField = value;
                    this.RaisePropertyChanged("Project");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProjectName {
            get {
                return this.ProjectNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ProjectNameField, value) != true)) {
                    this.ProjectNameField = value;
                    this.RaisePropertyChanged("ProjectName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProjectTitle {
            get {
                return this.ProjectTitleField;
            }
            set {
                if ((object.ReferenceEquals(this.ProjectTitleField, value) != true)) {
                    this.ProjectTitleField = value;
                    this.RaisePropertyChanged("ProjectTitle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.RowStatusType Status {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title {
            get {
                return this.TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.TitleField, value) != true)) {
                    this.TitleField = value;
                    this.RaisePropertyChanged("Title");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.UserEmail UserEmail {
            get {
                return this.UserEmailField;
            }
            set {
                if ((object.ReferenceEquals(this.UserEmailField, value) != true)) {
                    this.UserEmailField = value;
                    this.RaisePropertyChanged("UserEmail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UserEmailId {
            get {
                return this.UserEmailIdField;
            }
            set {
                if ((this.UserEmailIdField.Equals(value) != true)) {
                    this.UserEmailIdField = value;
                    this.RaisePropertyChanged("UserEmailId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.UserRoleType UserRole {
            get {
                return this.UserRoleField;
            }
            set {
                if ((this.UserRoleField.Equals(value) != true)) {
                    this.UserRoleField = value;
                    this.RaisePropertyChanged("UserRole");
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
