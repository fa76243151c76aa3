namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserfieldValue", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Objects")]
    [System.SerializableAttribute()]
    public partial class UserfieldValue : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int BigTextIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ColorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ContactPrjEntityValue> ContactPrjEntitiesField = new System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ContactPrjEntityValue>();
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.ContactTenderBidder ContactTenderBidderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime? DateTimeValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long DocumentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsInheritedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal LatitudeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal LongitudeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal? NumberValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.PrjDocSettingUserField PrjDocSettingUserFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PrjDocSettingUserFieldIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RowIndexField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.RowStatusType RowStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TableNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TextValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UFValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int? UserSignatureIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.UserfieldAttachmentValue> UserfieldAttachmentValuesField = new System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.UserfieldAttachmentValue>();
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.UserfieldDocumentValue> UserfieldDocumentValuesField = new System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.UserfieldDocumentValue>();
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.UserfieldOptionValue> UserfieldOptionValuesField = new System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.UserfieldOptionValue>();
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.UserfieldPinValue UserfieldPinValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserfieldPinValueIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.UserfieldPolygonValue UserfieldPolygonValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserfieldPolygonValueIdField;
        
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
        public int BigTextId {
            get {
                return this.BigTextIdField;
            }
            set {
                if ((this.BigTextIdField.Equals(value) != true)) {
                    this.BigTextIdField = value;
                    this.RaisePropertyChanged("BigTextId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Color {
            get {
                return this.ColorField;
            }
            set {
                if ((object.ReferenceEquals(this.ColorField, value) != true)) {
                    this.ColorField = value;
                    this.RaisePropertyChanged("Color");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ContactPrjEntityValue> ContactPrjEntities {
            get {
                return this.ContactPrjEntitiesField;
            }
            set {
                if ((object.ReferenceEquals(this.ContactPrjEntitiesField, value) != true)) {
                    this.ContactPrjEntitiesField = value;
                    this.RaisePropertyChanged("ContactPrjEntities");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.ContactTenderBidder ContactTenderBidder {
            get {
                return this.ContactTenderBidderField;
            }
            set {
                if ((object.ReferenceEquals(this.ContactTenderBidderField, value) != true)) {
                    this.ContactTenderBidderField = value;
                    this.RaisePropertyChanged("ContactTenderBidder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime? DateTimeValue {
            get {
                return this.DateTimeValueField;
            }
            set {
                if ((this.DateTimeValueField.Equals(value) != true)) {
                    this.DateTimeValueField = value;
                    this.RaisePropertyChanged("DateTimeValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long DocumentId {
            get {
                return this.DocumentIdField;
            }
            set {
                if ((this.DocumentIdField.Equals(value) != true)) {
                    this.DocumentIdField = value;
                    this.RaisePropertyChanged("DocumentId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasValue {
            get {
                return this.HasValueField;
            }
            set {
                if ((this.HasValueField.Equals(value) != true)) {
                    this.HasValueField = value;
                    this.RaisePropertyChanged("HasValue");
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
        public bool IsInherited {
            get {
                return this.IsInheritedField;
            }
            set {
                if ((this.IsInheritedField.Equals(value) != true)) {
                    this.IsInheritedField = value;
                    this.RaisePropertyChanged("IsInherited");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Latitude {
            get {
                return this.LatitudeField;
            }
            set {
                if ((this.LatitudeField.Equals(value) != true)) {
                    this.LatitudeField = value;
                    this.RaisePropertyChanged("Latitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Longitude {
            get {
                return this.LongitudeField;
            }
            set {
                if ((this.LongitudeField.Equals(value) != true)) {
                    this.LongitudeField = value;
                    this.RaisePropertyChanged("Longitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? NumberValue {
            get {
                return this.NumberValueField;
            }
            set {
                if ((this.NumberValueField.Equals(value) != true)) {
                    this.NumberValueField = value;
                    this.RaisePropertyChanged("NumberValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.PrjDocSettingUserField PrjDocSettingUserField {
            get {
                return this.PrjDocSettingUserFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.PrjDocSettingUserFieldField, value) != true)) {
                    this.PrjDocSettingUserFieldField = value;
                    this.RaisePropertyChanged("PrjDocSettingUserField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PrjDocSettingUserFieldId {
            get {
                return this.PrjDocSettingUserFieldIdField;
            }
            set {
                if ((this.PrjDocSettingUserFieldIdField.Equals(value) != true)) {
                    this.PrjDocSettingUserFieldIdField = value;
                    this.RaisePropertyChanged("PrjDocSettingUserFieldId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RowIndex {
            get {
                return this.RowIndexField;
            }
            set {
                if ((this.RowIndexField.Equals(value) != true)) {
                    this.RowIndexField = value;
                    this.RaisePropertyChanged("RowIndex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.RowStatusType RowStatus {
            get {
                return this.RowStatusField;
            }
            set {
                if ((this.RowStatusField.Equals(value) != true)) {
                    this.RowStatusField = value;
                    this.RaisePropertyChanged("RowStatus");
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
        public string TextValue {
            get {
                return this.TextValueField;
            }
            set {
                if ((object.ReferenceEquals(this.TextValueField, value) != true)) {
                    this.TextValueField = value;
                    this.RaisePropertyChanged("TextValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UFValue {
            get {
                return this.UFValueField;
            }
            set {
                if ((object.ReferenceEquals(this.UFValueField, value) != true)) {
                    this.UFValueField = value;
                    this.RaisePropertyChanged("UFValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? UserSignatureId {
            get {
                return this.UserSignatureIdField;
            }
            set {
                if ((this.UserSignatureIdField.Equals(value) != true)) {
                    this.UserSignatureIdField = value;
                    this.RaisePropertyChanged("UserSignatureId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.UserfieldAttachmentValue> UserfieldAttachmentValues {
            get {
                return this.UserfieldAttachmentValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.UserfieldAttachmentValuesField, value) != true)) {
                    this.UserfieldAttachmentValuesField = value;
                    this.RaisePropertyChanged("UserfieldAttachmentValues");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.UserfieldDocumentValue> UserfieldDocumentValues {
            get {
                return this.UserfieldDocumentValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.UserfieldDocumentValuesField, value) != true)) {
                    this.UserfieldDocumentValuesField = value;
                    this.RaisePropertyChanged("UserfieldDocumentValues");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.UserfieldOptionValue> UserfieldOptionValues {
            get {
                return this.UserfieldOptionValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.UserfieldOptionValuesField, value) != true)) {
                    this.UserfieldOptionValuesField = value;
                    this.RaisePropertyChanged("UserfieldOptionValues");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.UserfieldPinValue UserfieldPinValue {
            get {
                return this.UserfieldPinValueField;
            }
            set {
                if ((object.ReferenceEquals(this.UserfieldPinValueField, value) != true)) {
                    this.UserfieldPinValueField = value;
                    this.RaisePropertyChanged("UserfieldPinValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UserfieldPinValueId {
            get {
                return this.UserfieldPinValueIdField;
            }
            set {
                if ((this.UserfieldPinValueIdField.Equals(value) != true)) {
                    this.UserfieldPinValueIdField = value;
                    this.RaisePropertyChanged("UserfieldPinValueId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.UserfieldPolygonValue UserfieldPolygonValue {
            get {
                return this.UserfieldPolygonValueField;
            }
            set {
                if ((object.ReferenceEquals(this.UserfieldPolygonValueField, value) != true)) {
                    this.UserfieldPolygonValueField = value;
                    this.RaisePropertyChanged("UserfieldPolygonValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UserfieldPolygonValueId {
            get {
                return this.UserfieldPolygonValueIdField;
            }
            set {
                if ((this.UserfieldPolygonValueIdField.Equals(value) != true)) {
                    this.UserfieldPolygonValueIdField = value;
                    this.RaisePropertyChanged("UserfieldPolygonValueId");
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
        
        public string DisplayText { get; set; }
        
        public System.Collections.Generic.IList<LORDAVIO.Client.Connector.CXApi.UserFieldOption> FieldOptions { get; set; } = new System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.UserFieldOption>();
        
        public bool IsLocked { get; set; }
        
        public string LockedFieldValue { get; set; }
        
        public bool IsNewListControlUF { get; set; }
        
        public bool IsUsedInUserForm { get; set; }
        
        public string GetTableName() {
            return this.TableName;
        }
        
        /// <summary>
        /// Points its option, document, attachment and contact values at this value (its Id). DocumentManager's save
        /// calls it with the next free id after giving the value its own, so the value's Id is left as it is.
        /// </summary>
        public void SetId(int id) {
            if (this.UserfieldOptionValues != null) {
                foreach (var optionValue in this.UserfieldOptionValues) {
                    optionValue.UserfieldValueId = this.Id;
                }
            }
            if (this.UserfieldDocumentValues != null) {
                foreach (var documentValue in this.UserfieldDocumentValues) {
                    documentValue.UserfieldValueId = this.Id;
                }
            }
            if (this.UserfieldAttachmentValues != null) {
                foreach (var attachmentValue in this.UserfieldAttachmentValues) {
                    attachmentValue.UserfieldValueId = this.Id;
                }
            }
            if (this.ContactPrjEntities != null) {
                foreach (var contactValue in this.ContactPrjEntities) {
                    contactValue.UserfieldValueId = this.Id;
                }
            }
        }
        
        public bool IsSelectableUserField() {
            return this.PrjDocSettingUserField != null && this.PrjDocSettingUserField.UserField is LORDAVIO.Client.Connector.CXApi.SelectableUserField;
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
