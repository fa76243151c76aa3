#pragma warning disable 1591

namespace LORDAVIO.Client.Connector.CXApi {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentSetting", Namespace="http://schemas.datacontract.org/2004/07/CX.Core.Document.Configs.Objects" +
        "")]
    public class DocumentSetting : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.AddressingSetting AddressingSettingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AddressingSettingIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowCreateByNewField;

        public CanUseListControlsType CanUseListControlsType { get; set; }
        public FormLayoutVersion Version { get; set; }

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.DocumentDefaults DocumentDefaultsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DocumentDefaultsIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.DocumentSettingDetails DocumentSettingDetailsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DocumentSettingDetailsIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.DocumentType DocumentTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DocumentTypeIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IconField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPublicField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShortTitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.SpecialSetting SpecialSettingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SpecialSettingIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.UserformSetting UserformSettingField;
        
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
        public LORDAVIO.Client.Connector.CXApi.AddressingSetting AddressingSetting {
            get {
                return this.AddressingSettingField;
            }
            set {
                if ((object.ReferenceEquals(this.AddressingSettingField, value) != true)) {
                    this.AddressingSettingField = value;
                    this.RaisePropertyChanged("AddressingSetting");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AddressingSettingId {
            get {
                return this.AddressingSettingIdField;
            }
            set {
                if ((this.AddressingSettingIdField.Equals(value) != true)) {
                    this.AddressingSettingIdField = value;
                    this.RaisePropertyChanged("AddressingSettingId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowCreateByNew {
            get {
                return this.AllowCreateByNewField;
            }
            set {
                if ((this.AllowCreateByNewField.Equals(value) != true)) {
                    this.AllowCreateByNewField = value;
                    this.RaisePropertyChanged("AllowCreateByNew");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.DocumentDefaults DocumentDefaults {
            get {
                return this.DocumentDefaultsField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentDefaultsField, value) != true)) {
                    this.DocumentDefaultsField = value;
                    this.RaisePropertyChanged("DocumentDefaults");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DocumentDefaultsId {
            get {
                return this.DocumentDefaultsIdField;
            }
            set {
                if ((this.DocumentDefaultsIdField.Equals(value) != true)) {
                    this.DocumentDefaultsIdField = value;
                    this.RaisePropertyChanged("DocumentDefaultsId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.DocumentSettingDetails DocumentSettingDetails {
            get {
                return this.DocumentSettingDetailsField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentSettingDetailsField, value) != true)) {
                    this.DocumentSettingDetailsField = value;
                    this.RaisePropertyChanged("DocumentSettingDetails");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DocumentSettingDetailsId {
            get {
                return this.DocumentSettingDetailsIdField;
            }
            set {
                if ((this.DocumentSettingDetailsIdField.Equals(value) != true)) {
                    this.DocumentSettingDetailsIdField = value;
                    this.RaisePropertyChanged("DocumentSettingDetailsId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.DocumentType DocumentType {
            get {
                return this.DocumentTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentTypeField, value) != true)) {
                    this.DocumentTypeField = value;
                    this.RaisePropertyChanged("DocumentType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DocumentTypeId {
            get {
                return this.DocumentTypeIdField;
            }
            set {
                if ((this.DocumentTypeIdField.Equals(value) != true)) {
                    this.DocumentTypeIdField = value;
                    this.RaisePropertyChanged("DocumentTypeId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Icon {
            get {
                return this.IconField;
            }
            set {
                if ((object.ReferenceEquals(this.IconField, value) != true)) {
                    this.IconField = value;
                    this.RaisePropertyChanged("Icon");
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
        public bool IsPublic {
            get {
                return this.IsPublicField;
            }
            set {
                if ((this.IsPublicField.Equals(value) != true)) {
                    this.IsPublicField = value;
                    this.RaisePropertyChanged("IsPublic");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShortTitle {
            get {
                return this.ShortTitleField;
            }
            set {
                if ((object.ReferenceEquals(this.ShortTitleField, value) != true)) {
                    this.ShortTitleField = value;
                    this.RaisePropertyChanged("ShortTitle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.SpecialSetting SpecialSetting {
            get {
                return this.SpecialSettingField;
            }
            set {
                if ((object.ReferenceEquals(this.SpecialSettingField, value) != true)) {
                    this.SpecialSettingField = value;
                    this.RaisePropertyChanged("SpecialSetting");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SpecialSettingID {
            get {
                return this.SpecialSettingIDField;
            }
            set {
                if ((this.SpecialSettingIDField.Equals(value) != true)) {
                    this.SpecialSettingIDField = value;
                    this.RaisePropertyChanged("SpecialSettingID");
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
        public LORDAVIO.Client.Connector.CXApi.UserformSetting UserformSetting {
            get {
                return this.UserformSettingField;
            }
            set {
                if ((object.ReferenceEquals(this.UserformSettingField, value) != true)) {
                    this.UserformSettingField = value;
                    this.RaisePropertyChanged("UserformSetting");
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
    
    public class FormWorkflowSecurity
    {
        public int Id { get; set; }
        public int FormWorkflowId { get; set; }
        public int PrjUserId { get; set; }
        public bool IsViewable { get; set; }
        public FormWorkflow FormWorkflow { get; set; }
       public virtual int PrjDocSettingId { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PrjDocSettingDocStatus", Namespace="http://schemas.datacontract.org/2004/07/CX.Core.Document.Configs.Objects" +
        "", IsReference=true)]
    public class PrjDocSettingDocStatus : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        public Boolean IsDraftForHotlist;

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.StatusAction> ActionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.DocumentStatus DocumentStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DocumentStatusIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NewSecurityIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.PrjDocSettingDocStatusSecurity PrjDocSettingDocStatusSecurityField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PrjDocSettingIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.RowStatusType RowStatusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long TimestampField;
        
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
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.StatusAction> Actions {
            get {
                return this.ActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.ActionsField, value) != true)) {
                    this.ActionsField = value;
                    this.RaisePropertyChanged("Actions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.DocumentStatus DocumentStatus {
            get {
                return this.DocumentStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentStatusField, value) != true)) {
                    this.DocumentStatusField = value;
                    this.RaisePropertyChanged("DocumentStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DocumentStatusId {
            get {
                return this.DocumentStatusIdField;
            }
            set {
                if ((this.DocumentStatusIdField.Equals(value) != true)) {
                    this.DocumentStatusIdField = value;
                    this.RaisePropertyChanged("DocumentStatusId");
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
        public int NewSecurityId {
            get {
                return this.NewSecurityIdField;
            }
            set {
                if ((this.NewSecurityIdField.Equals(value) != true)) {
                    this.NewSecurityIdField = value;
                    this.RaisePropertyChanged("NewSecurityId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.PrjDocSettingDocStatusSecurity PrjDocSettingDocStatusSecurity {
            get {
                return this.PrjDocSettingDocStatusSecurityField;
            }
            set {
                if ((object.ReferenceEquals(this.PrjDocSettingDocStatusSecurityField, value) != true)) {
                    this.PrjDocSettingDocStatusSecurityField = value;
                    this.RaisePropertyChanged("PrjDocSettingDocStatusSecurity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        public PrjUser ForApprovalUser = new PrjUser();
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StatusAction", Namespace="http://schemas.datacontract.org/2004/07/CX.Core.Document.Configs.Action.O" +
        "bjects", IsReference=true)]
    public partial class StatusAction : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FormWorkflowIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int OrderIndexField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.SearchQueryBuilder PostActionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.SearchQueryBuilder PreConditionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PrjDocSettingDocStatusIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.RowStatusType StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.ActionType TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.UIWebStyle UIWebStyleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.StatusActionSecurity statusActionSecurityField;

        #region For validation
        public bool IsViewable { get; set; }
        public bool IsIconIncluede { get; set; }
        public string IconName { get; set; }
        public StyleThemeType Theme { get; set; }        

        public bool HasStatusCri { get; set; }
        public string StatusValue { get; set; }
        public QueryBuilderCriterionType StatusCrterionType { get; set; }

        public bool HasAttentionCri { get; set; }
        public string AttentionValue { get; set; }
        public OperatorType OperatorType { get; set; }
        public QueryBuilderCriterionType AttentionCrterionType { get; set; }

        public bool HasInfoCri { get; set; }
        public string InfoValue { get; set; }
        public OperatorType InfoOperatorType { get; set; }
        public QueryBuilderCriterionType InfoCrterionType { get; set; }

        public bool HasDueDateCri { get; set; }
        public string DueDateValue { get; set; }
        public QueryBuilderCriterionType DueDateCrterionType { get; set; }

        public string UFCriterion { get; set; }

        public void ResetStatusAction()
        {
            try
            {
                if (this.UIWebStyle != null)
                {
                    IsIconIncluede = this.UIWebStyle.IsIconIncluded;
                    IconName = this.UIWebStyle.IconName;
                    Theme = this.UIWebStyle.Theme;
                }
                HasStatusCri = false;
                HasAttentionCri = false;
                HasInfoCri = false;
                HasDueDateCri = false;
                foreach (var criteria in this.PostActions.Criterias)
                {
                    if (criteria.NormalCriterion.Type == QueryNormalCriterionType.PCR_STATUS)
                    {
                        StatusCrterionType = criteria.Type;
                        HasStatusCri = true;
                        if (criteria.Values[0] != null) StatusValue = criteria.Values[0].Value;
                        else StatusValue = string.Empty;
                    }
                    else if (criteria.NormalCriterion.Type == QueryNormalCriterionType.PCR_ATTENTION1)
                    {
                        HasAttentionCri = true;
                        AttentionCrterionType = criteria.Type;
                        OperatorType = criteria.Operator.Type;
                        AttentionValue = string.Empty;
                        if (criteria.Values.Count == 1) AttentionValue = criteria.Values[0].Value;
                        else if (criteria.Values.Count > 1) AttentionValue = string.Join(",", criteria.Values.Select(x => x.Value));
                    }
                    else if (criteria.NormalCriterion.Type == QueryNormalCriterionType.PCR_COPY)
                    {
                        HasInfoCri = true;
                        InfoCrterionType = criteria.Type;
                        InfoOperatorType = criteria.Operator.Type;
                        InfoValue = string.Empty;
                        if (criteria.Values.Count == 1) InfoValue = criteria.Values[0].Value;
                        else if (criteria.Values.Count > 1) InfoValue = string.Join(",", criteria.Values.Select(x => x.Value));
                    }
                    else if (criteria.NormalCriterion.Type == QueryNormalCriterionType.PCR_DUE)
                    {
                        DueDateCrterionType = criteria.Type;
                        if (criteria.Values[0] != null) DueDateValue = criteria.Values[0].Value;
                        else DueDateValue = string.Empty;

                        HasDueDateCri = !string.IsNullOrEmpty(DueDateValue);
                    }
                }

                UFCriterion = "";
                var queryItems = new List<string>();

                foreach (var criteria in this.PreConditions.Criterias)
                {
                    if (criteria.Type == QueryBuilderCriterionType.UserField && criteria.Values.Count > 0)
                    {
                        queryItems.Add(string.Format("{0}\t{1}\t{2}\t{3}", criteria.UserFieldCodeCriterion, criteria.Operator.Type.ToString(), string.Join(",", criteria.Values.Select(x => x.Value).ToArray()), criteria.LogicOperatorType.ToString()));
                    }
                }

                if (queryItems.Count > 0)
                {
                    UFCriterion = string.Join(";", queryItems);
                }
            }
            catch
            { }
        }

        #endregion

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
        public string DisplayText {
            get {
                return this.DisplayTextField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayTextField, value) != true)) {
                    this.DisplayTextField = value;
                    this.RaisePropertyChanged("DisplayText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FormWorkflowId {
            get {
                return this.FormWorkflowIdField;
            }
            set {
                if ((this.FormWorkflowIdField.Equals(value) != true)) {
                    this.FormWorkflowIdField = value;
                    this.RaisePropertyChanged("FormWorkflowId");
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
        public int OrderIndex {
            get {
                return this.OrderIndexField;
            }
            set {
                if ((this.OrderIndexField.Equals(value) != true)) {
                    this.OrderIndexField = value;
                    this.RaisePropertyChanged("OrderIndex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.SearchQueryBuilder PostActions {
            get {
                return this.PostActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.PostActionsField, value) != true)) {
                    this.PostActionsField = value;
                    this.RaisePropertyChanged("PostActions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.SearchQueryBuilder PreConditions {
            get {
                return this.PreConditionsField;
            }
            set {
                if ((object.ReferenceEquals(this.PreConditionsField, value) != true)) {
                    this.PreConditionsField = value;
                    this.RaisePropertyChanged("PreConditions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        public LORDAVIO.Client.Connector.CXApi.ActionType Type {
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
        public LORDAVIO.Client.Connector.CXApi.UIWebStyle UIWebStyle {
            get {
                return this.UIWebStyleField;
            }
            set {
                if ((object.ReferenceEquals(this.UIWebStyleField, value) != true)) {
                    this.UIWebStyleField = value;
                    this.RaisePropertyChanged("UIWebStyle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.StatusActionSecurity statusActionSecurity {
            get {
                return this.statusActionSecurityField;
            }
            set {
                if ((object.ReferenceEquals(this.statusActionSecurityField, value) != true)) {
                    this.statusActionSecurityField = value;
                    this.RaisePropertyChanged("statusActionSecurity");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="StatusActionSecurity", Namespace="http://schemas.datacontract.org/2004/07/CX.Core.Document.Configs.Action.O" +
        "bjects")]
    public class StatusActionSecurity : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        private StatusAction _statusAction;

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StatusActionId {
            get {
                return this.StatusActionIdField;
            }
            set {
                if ((this.StatusActionIdField.Equals(value) != true)) {
                    this.StatusActionIdField = value;
                    this.RaisePropertyChanged("StatusActionId");
                }
            }
        }
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanViewAuthorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanViewNotAuthorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsViewableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PrjUserIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StatusActionIdField;
        
        public StatusAction statusAction
        {
            get
            {
                if(_statusAction != null)
                    _statusAction.IsViewable = this.IsViewable;

                return _statusAction;
            }
            set
            {
                _statusAction = value;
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

    public class FormLayoutGrid
    {
        public int Id { get; set; }
        public int PrjUserId { get; set; }
        public bool IsViewable { get; set; }
        public int PrjDocSettingId { get; set; }
        public long Timestamp { get; set; }
        public string LayoutFormat { get; set; }
        public RowStatusType RowStatus { get; set; }
    }
}

#pragma warning restore 1591
