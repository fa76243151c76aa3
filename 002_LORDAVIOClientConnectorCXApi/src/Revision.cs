namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Revision", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Register.Objects")]
    [System.SerializableAttribute()]
    public partial class Revision : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.IList<LORDAVIO.Client.Connector.CXApi.CxAnnotation> AnnotationsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DisciplineIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisciplineNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DocRevisionTypeIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocRevisionTypeNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.DownloadFileType DownloadFileTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.CxFileInfo FileInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FileInfoIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCanEditField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDLAnnotationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsMarkUpField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.LockedType LockedTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParentRevisionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.RegisterDoc RegisterDocField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long RegisterDocIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long? RevInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.RevPremission RevPermissionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RevisionStatusIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime RevisionTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ScanRevisionDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ScanRevisionRevField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SourceRevisionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.RevisionStatus StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long TimestampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.TransmittalDoc TransmittalDocField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long TransmittalDocIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.RevisionType TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UpLoadFinishField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UploadedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime UploadedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValueField;
        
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
        public System.Collections.Generic.IList<LORDAVIO.Client.Connector.CXApi.CxAnnotation> Annotations {
            get {
                return this.AnnotationsField;
            }
            set {
                if ((object.ReferenceEquals(this.AnnotationsField, value) != true)) {
                    this.AnnotationsField = value;
                    this.RaisePropertyChanged("Annotations");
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
        public int DisciplineId {
            get {
                return this.DisciplineIdField;
            }
            set {
                if ((this.DisciplineIdField.Equals(value) != true)) {
                    this.DisciplineIdField = value;
                    this.RaisePropertyChanged("DisciplineId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisciplineName {
            get {
                return this.DisciplineNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DisciplineNameField, value) != true)) {
                    this.DisciplineNameField = value;
                    this.RaisePropertyChanged("DisciplineName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DocRevisionTypeId {
            get {
                return this.DocRevisionTypeIdField;
            }
            set {
                if ((this.DocRevisionTypeIdField.Equals(value) != true)) {
                    this.DocRevisionTypeIdField = value;
                    this.RaisePropertyChanged("DocRevisionTypeId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocRevisionTypeName {
            get {
                return this.DocRevisionTypeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DocRevisionTypeNameField, value) != true)) {
                    this.DocRevisionTypeNameField = value;
                    this.RaisePropertyChanged("DocRevisionTypeName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.DownloadFileType DownloadFileType {
            get {
                return this.DownloadFileTypeField;
            }
            set {
                if ((this.DownloadFileTypeField.Equals(value) != true)) {
                    this.DownloadFileTypeField = value;
                    this.RaisePropertyChanged("DownloadFileType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.CxFileInfo FileInfo {
            get {
                return this.FileInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.FileInfoField, value) != true)) {
                    this.FileInfoField = value;
                    this.RaisePropertyChanged("FileInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FileInfoId {
            get {
                return this.FileInfoIdField;
            }
            set {
                if ((this.FileInfoIdField.Equals(value) != true)) {
                    this.FileInfoIdField = value;
                    this.RaisePropertyChanged("FileInfoId");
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
        public bool IsCanEdit {
            get {
                return this.IsCanEditField;
            }
            set {
                if ((this.IsCanEditField.Equals(value) != true)) {
                    this.IsCanEditField = value;
                    this.RaisePropertyChanged("IsCanEdit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDLAnnotation {
            get {
                return this.IsDLAnnotationField;
            }
            set {
                if ((this.IsDLAnnotationField.Equals(value) != true)) {
                    this.IsDLAnnotationField = value;
                    this.RaisePropertyChanged("IsDLAnnotation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMarkUp {
            get {
                return this.IsMarkUpField;
            }
            set {
                if ((this.IsMarkUpField.Equals(value) != true)) {
                    this.IsMarkUpField = value;
                    this.RaisePropertyChanged("IsMarkUp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.LockedType LockedType {
            get {
                return this.LockedTypeField;
            }
            set {
                if ((this.LockedTypeField.Equals(value) != true)) {
                    this.LockedTypeField = value;
                    this.RaisePropertyChanged("LockedType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParentRevisionId {
            get {
                return this.ParentRevisionIdField;
            }
            set {
                if ((this.ParentRevisionIdField.Equals(value) != true)) {
                    this.ParentRevisionIdField = value;
                    this.RaisePropertyChanged("ParentRevisionId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.RegisterDoc RegisterDoc {
            get {
                return this.RegisterDocField;
            }
            set {
                if ((object.ReferenceEquals(this.RegisterDocField, value) != true)) {
                    this.RegisterDocField = value;
                    this.RaisePropertyChanged("RegisterDoc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long RegisterDocId {
            get {
                return this.RegisterDocIdField;
            }
            set {
                if ((this.RegisterDocIdField.Equals(value) != true)) {
                    this.RegisterDocIdField = value;
                    this.RaisePropertyChanged("RegisterDocId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? RevInfo {
            get {
                return this.RevInfoField;
            }
            set {
                if ((this.RevInfoField.Equals(value) != true)) {
                    this.RevInfoField = value;
                    this.RaisePropertyChanged("RevInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.RevPremission RevPermission {
            get {
                return this.RevPermissionField;
            }
            set {
                if ((this.RevPermissionField.Equals(value) != true)) {
                    this.RevPermissionField = value;
                    this.RaisePropertyChanged("RevPermission");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RevisionStatusId {
            get {
                return this.RevisionStatusIdField;
            }
            set {
                if ((this.RevisionStatusIdField.Equals(value) != true)) {
                    this.RevisionStatusIdField = value;
                    this.RaisePropertyChanged("RevisionStatusId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime RevisionTime {
            get {
                return this.RevisionTimeField;
            }
            set {
                if ((this.RevisionTimeField.Equals(value) != true)) {
                    this.RevisionTimeField = value;
                    this.RaisePropertyChanged("RevisionTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ScanRevisionDate {
            get {
                return this.ScanRevisionDateField;
            }
            set {
                if ((this.ScanRevisionDateField.Equals(value) != true)) {
                    this.ScanRevisionDateField = value;
                    this.RaisePropertyChanged("ScanRevisionDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScanRevisionRev {
            get {
                return this.ScanRevisionRevField;
            }
            set {
                if ((object.ReferenceEquals(this.ScanRevisionRevField, value) != true)) {
                    this.ScanRevisionRevField = value;
                    this.RaisePropertyChanged("ScanRevisionRev");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SourceRevisionId {
            get {
                return this.SourceRevisionIdField;
            }
            set {
                if ((this.SourceRevisionIdField.Equals(value) != true)) {
                    this.SourceRevisionIdField = value;
                    this.RaisePropertyChanged("SourceRevisionId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.RevisionStatus Status {
            get {
                return this.StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.StatusField, value) != true)) {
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
        public LORDAVIO.Client.Connector.CXApi.TransmittalDoc TransmittalDoc {
            get {
                return this.TransmittalDocField;
            }
            set {
                if ((object.ReferenceEquals(this.TransmittalDocField, value) != true)) {
                    this.TransmittalDocField = value;
                    this.RaisePropertyChanged("TransmittalDoc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TransmittalDocId {
            get {
                return this.TransmittalDocIdField;
            }
            set {
                if ((this.TransmittalDocIdField.Equals(value) != true)) {
                    this.TransmittalDocIdField = value;
                    this.RaisePropertyChanged("TransmittalDocId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.RevisionType Type {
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
        public bool UpLoadFinish {
            get {
                return this.UpLoadFinishField;
            }
            set {
                if ((this.UpLoadFinishField.Equals(value) != true)) {
                    this.UpLoadFinishField = value;
                    this.RaisePropertyChanged("UpLoadFinish");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UploadedBy {
            get {
                return this.UploadedByField;
            }
            set {
                if ((object.ReferenceEquals(this.UploadedByField, value) != true)) {
                    this.UploadedByField = value;
                    this.RaisePropertyChanged("UploadedBy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime UploadedDate {
            get {
                return this.UploadedDateField;
            }
            set {
                if ((this.UploadedDateField.Equals(value) != true)) {
                    this.UploadedDateField = value;
                    this.RaisePropertyChanged("UploadedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.ValueField, value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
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
