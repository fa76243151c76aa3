namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocListUserField", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.Objects", IsReference=true)]
    [System.SerializableAttribute()]
    public partial class DocListUserField : LORDAVIO.Client.Connector.CXApi.UserFieldBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.DocListMode DocListModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsApplyToAllDocTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RestrictPrjDocSettingIdStrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserFieldBaseIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.RestrictPrjDocSetting> listRestrictPrjDocSettingField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.DocListMode DocListMode {
            get {
                return this.DocListModeField;
            }
            set {
                if ((this.DocListModeField.Equals(value) != true)) {
                    this.DocListModeField = value;
                    this.RaisePropertyChanged("DocListMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsApplyToAllDocType {
            get {
                return this.IsApplyToAllDocTypeField;
            }
            set {
                if ((this.IsApplyToAllDocTypeField.Equals(value) != true)) {
                    this.IsApplyToAllDocTypeField = value;
                    this.RaisePropertyChanged("IsApplyToAllDocType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RestrictPrjDocSettingIdStr {
            get {
                return this.RestrictPrjDocSettingIdStrField;
            }
            set {
                if ((object.ReferenceEquals(this.RestrictPrjDocSettingIdStrField, value) != true)) {
                    this.RestrictPrjDocSettingIdStrField = value;
                    this.RaisePropertyChanged("RestrictPrjDocSettingIdStr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.RestrictPrjDocSetting> listRestrictPrjDocSetting {
            get {
                return this.listRestrictPrjDocSettingField;
            }
            set {
                if ((object.ReferenceEquals(this.listRestrictPrjDocSettingField, value) != true)) {
                    this.listRestrictPrjDocSettingField = value;
                    this.RaisePropertyChanged("listRestrictPrjDocSetting");
                }
            }
        }
        
        /// <summary>
        /// True when the given document setting is one of RestrictPrjDocSettingIdStr's
        /// comma-separated ids.
        /// </summary>
        public bool CheckRestrict(int prjDocSettingId) {
            if (string.IsNullOrEmpty(this.RestrictPrjDocSettingIdStr)) {
                return false;
            }
            return System.Linq.Enumerable.Contains(this.RestrictPrjDocSettingIdStr.Split(','), prjDocSettingId.ToString());
        }
    }
}
