namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FormLayoutItem", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Objects")]
    [System.SerializableAttribute()]
    public partial class FormLayoutItem : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanViewAuthorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanViewNotAuthorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.FormLayoutCellType CellTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ColIndexField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ColSpanField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.FormLayoutList FormLayoutListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsViewableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ItemOrderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LinkUrlField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RowIndexField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RowSpanField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.RowStatusType StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserFieldIdField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.FormLayoutCellType CellType {
            get {
                return this.CellTypeField;
            }
            set {
                if ((this.CellTypeField.Equals(value) != true)) {
                    this.CellTypeField = value;
                    this.RaisePropertyChanged("CellType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ColIndex {
            get {
                return this.ColIndexField;
            }
            set {
                if ((this.ColIndexField.Equals(value) != true)) {
                    this.ColIndexField = value;
                    this.RaisePropertyChanged("ColIndex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ColSpan {
            get {
                return this.ColSpanField;
            }
            set {
                if ((this.ColSpanField.Equals(value) != true)) {
                    this.ColSpanField = value;
                    this.RaisePropertyChanged("ColSpan");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.FormLayoutList FormLayoutList {
            get {
                return this.FormLayoutListField;
            }
            set {
                if ((object.ReferenceEquals(this.FormLayoutListField, value) != true)) {
                    this.FormLayoutListField = value;
                    this.RaisePropertyChanged("FormLayoutList");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ItemOrder {
            get {
                return this.ItemOrderField;
            }
            set {
                if ((this.ItemOrderField.Equals(value) != true)) {
                    this.ItemOrderField = value;
                    this.RaisePropertyChanged("ItemOrder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LinkUrl {
            get {
                return this.LinkUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.LinkUrlField, value) != true)) {
                    this.LinkUrlField = value;
                    this.RaisePropertyChanged("LinkUrl");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParentId {
            get {
                return this.ParentIdField;
            }
            set {
                if ((this.ParentIdField.Equals(value) != true)) {
                    this.ParentIdField = value;
                    this.RaisePropertyChanged("ParentId");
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
        public int RowSpan {
            get {
                return this.RowSpanField;
            }
            set {
                if ((this.RowSpanField.Equals(value) != true)) {
                    this.RowSpanField = value;
                    this.RaisePropertyChanged("RowSpan");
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
        public int UserFieldId {
            get {
                return this.UserFieldIdField;
            }
            set {
                if ((this.UserFieldIdField.Equals(value) != true)) {
                    this.UserFieldIdField = value;
                    this.RaisePropertyChanged("UserFieldId");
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
