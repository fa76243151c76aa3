using System;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Connector.CXApi;

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Runtime.Serialization.DataContractAttribute(Name="CxDocument", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Objects")]
[System.SerializableAttribute()]
public class CxDocument : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
    
    [System.NonSerializedAttribute()]
    private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private System.DateTime ActionChangedDateField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.CxAddressee> AddressesField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.CxAttachment> AttachmentsField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private string AuthorPrjUserCodeField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private System.DateTime ClosedDateField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private System.DateTime CreatedDateField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private System.DateTime DueDateField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private LORDAVIO.Client.Connector.CXApi.FormWorkflow FormWorkflowField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private long IdField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private System.DateTime IssuedDateField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private string IssuerPrjUserCodeField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private System.DateTime LastChangedDateField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private System.DateTime LastClosedDateField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private System.DateTime LastModifiedDateField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private string MRelField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private string NewCommentField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private System.DateTime OpenedDateField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private int PrjDocSettingDocStatusIdField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private int PrjDocSettingIdField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private System.DateTime QDateField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private string ReferenceField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.CxRelatedDocument> RelatedDocumentsField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private long TimestampField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private string TitleField;
    
    [System.Runtime.Serialization.OptionalFieldAttribute()]
    private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.UserfieldValue> UserFieldValuesField;

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public long OriginalDocumentId { get; set; }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool IsConflict { get; set; }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string ErrorMessage { get; set; }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool IsUpdated { get; set; }

    public bool IsNewDocument => this.Id < 0 && string.IsNullOrEmpty(this.Reference);

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public virtual string BodyText { get; set; }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool DetailsLocked { get; set; }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool AddressingLocked { get; set; }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public LORDAVIO.Client.Connector.CXApi.PrjDocSettingDocStatus PrjDocSettingDocStatus { get; set; }

    public LORDAVIO.Client.Connector.CXApi.PrjDocSetting PrjDocSetting { get; set; }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool IsCanNotReply { get; set; }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int FormWorkflowId { get; set; }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public long SplitFromDocumentId { get; set; }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string UpdAttachmentIds { get; set; }

    public virtual System.Collections.Generic.IList<LORDAVIO.Client.Connector.CXApi.CxAddressee> GetAttnList() {
        return this.Addresses.Where(x => x.Code == "A" && x.Sequence == -1).ToList();
    }

    public virtual System.Collections.Generic.IList<LORDAVIO.Client.Connector.CXApi.CxAddressee> GetForApproval() {
        return this.Addresses.Where(x => x.Code == "A" && x.Sequence == -2).ToList();
    }

    public virtual System.Collections.Generic.IList<LORDAVIO.Client.Connector.CXApi.CxAddressee> GetCCList() {
        return this.Addresses.Where(x => x.Code == "C" && !this.GetAttnList().Select(y => y.PrjUserCode).Contains(x.PrjUserCode))
         .GroupBy(x => x.PrjUserCode)
         .Select(x => x.First())
         .ToList();
    }

    public virtual string GetPreAttentionUser() {
        var currentList =
            this.Addresses.Where(x => x.Code == "A" && x.Sequence == -1).Select(x => x.PrjUserCode).Distinct().ToList();
        var list = this.Addresses.Where(x => x.Code == "A" && currentList.FirstOrDefault(y => y == x.PrjUserCode) == null).ToList();
        if (list.Count == 0) {
            return this.AuthorPrjUserCode;
        }
        var maxSeq = list.Max(x => x.Sequence);
        return list.First(x => x.Sequence == maxSeq).PrjUserCode;
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string AuthorPrjUserName { get; set; }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.Collections.Generic.List<CxDocumentLog> FilteredLogs { get; set; }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public LORDAVIO.Client.Connector.ClientObjects.DocumentSecurity[] DocumentSecurites { get; set; }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public int AuthorCompanyId { get; set; }

    public string DeleteAttachments { get; set; }
    public DateTime? CreatedDateDbProxy
    {
        get => GetNullableDBDateTime(this.CreatedDate);
        set => this.CreatedDate = GetDateTimeFromNullableDbValue(value);
    }
    public virtual DateTime? ActionChangedDateDbProxy
    {
        get => GetNullableDBDateTime(this.ActionChangedDate);
        set => this.ActionChangedDate = GetDateTimeFromNullableDbValue(value);
    }
    public virtual DateTime? ClosedDateDbProxy
    {
        get => GetNullableDBDateTime(this.ClosedDate);
        set => this.ClosedDate = GetDateTimeFromNullableDbValue(value);
    }
    public virtual DateTime? DueDateDbProxy
    {
        get => GetNullableDBDateTime(this.DueDate);
        set => this.DueDate = GetDateTimeFromNullableDbValue(value);
    }
    public virtual DateTime? IssuedDateDbProxy
    {
        get => GetNullableDBDateTime(this.IssuedDate);
        set => this.IssuedDate = GetDateTimeFromNullableDbValue(value);
    }
    public virtual DateTime? LastChangedDateDbProxy
    {
        get => GetNullableDBDateTime(this.LastChangedDate);
        set => this.LastChangedDate = GetDateTimeFromNullableDbValue(value);
    }
    public virtual DateTime? LastModifiedDateDbProxy
    {
        get => GetNullableDBDateTime(this.LastModifiedDate);
        set => this.LastModifiedDate = GetDateTimeFromNullableDbValue(value);
    }
    public virtual DateTime? OpenedDateDbProxy
    {
        get => GetNullableDBDateTime(this.OpenedDate);
        set => this.OpenedDate = GetDateTimeFromNullableDbValue(value);
    }

    /// <summary>
    ///  Get the <see cref="Nullable{DateTime}" /> value of the specified Date Time.
    /// </summary>
    protected DateTime? GetNullableDBDateTime(DateTime dateTime) {
        var sqlLowestDate = new DateTime(1753, 01, 01);
        return (dateTime < sqlLowestDate) ? null : (DateTime?)dateTime;
    }

    /// <summary>
    /// Get <see cref="DateTime" /> value with <see cref="DateTime.MinValue" /> if the specified Data Time doesn't have a value.
    /// </summary>
    protected DateTime GetDateTimeFromNullableDbValue(DateTime? dateTime) {
        return dateTime ?? DateTime.MinValue;
    }

    public int GetMaxCommentId() {
        if (this.PrjDocSetting != null && this.PrjDocSetting.DocumentSetting != null &&
            (this.PrjDocSetting.DocumentSetting.Code == "DRI" ||
             (this.PrjDocSetting.DocumentSetting.DocumentSettingDetails != null &&
              this.PrjDocSetting.DocumentSetting.DocumentSettingDetails.AllowInternalComments))) {
            return 0;
        }
        return this.FilteredLogs != null && this.FilteredLogs.Any() ? this.FilteredLogs.Max(x => x.Id) : 0;
    }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string PostCode { get; set; }

    /// <remarks/>
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string LocationAddress { get; set; }

    /// <remarks/>
    public bool IsGetLocation { get; set; }

    public LORDAVIO.Client.Connector.ClientObjects.DocumentSearch DocumentSearch { get; set; }

    public List<CxAttachment> AttachmentList {
        get {
            return
            this.Attachments
                .Where(x => (x.Id <= 0 || x.RowStatus == RowStatusType.Normal) && x.IsFromSplit == false).ToList();
        }
    }

    public List<CxAttachment> SplitAttachmentList {
        get {
            return
            this.Attachments
                .Where(x => (x.Id <= 0 || x.RowStatus == RowStatusType.Normal) && x.IsFromSplit).ToList();
        }
    }

    public bool CanNotReply() {
        if (this.IsNewDocument) {
            // New Document can always Reply direct
            return false;
        }

        if (this.PrjDocSetting == null || this.PrjDocSetting.PrjDocSettingSecurity == null || this.PrjDocSetting.DocumentSetting == null ||
            this.PrjDocSetting.DocumentSetting.DocumentSettingDetails == null) {
            return true; // There is some problem with reply configuration
        }

        // By Pass That
        if (this.PrjDocSetting.PrjDocSettingSecurity.CanRespondByPass) {
            return false;
        }

        if (!this.PrjDocSetting.DocumentSetting.DocumentSettingDetails.CanNotReplyButSplit) {
            return false;
        }

        var resultPrjDocSettingDocStatus = this.PrjDocSettingDocStatus ??
                                           this.PrjDocSetting.PrjDocSettingDocStatusList.FirstOrDefault(
                                                                                                        x => x.Id ==
                                                                                                             this.
                                                                                                                PrjDocSettingDocStatusId);
        if (resultPrjDocSettingDocStatus == null) {
            return true;
        }

        if (resultPrjDocSettingDocStatus.DocumentStatus.IsDraft &&
            !resultPrjDocSettingDocStatus.DocumentStatus.IsClose) {
            return false;
        }

        return resultPrjDocSettingDocStatus.DocumentStatus.IsLockResponse;
    }

    public bool IsAuthor(string loginUserCode) {
        return this.AuthorPrjUserCode == loginUserCode;
    }

    public void CheckAuthorSecurity(PrjUser loginUser) {
        if (this.PrjDocSetting == null) {
            return;
        }

        var loginUserCode = loginUser.PrjUserCode;

        // Author Security
        if (this.PrjDocSetting.PrjDocSettingSecurity != null) {
            this.PrjDocSetting.PrjDocSettingSecurity.CanCloseReopen =
                (this.PrjDocSetting.PrjDocSettingSecurity.CanCloseReopen ||
                 (this.PrjDocSetting.PrjDocSettingSecurity.CanCloseReopenAuthor && this.IsAuthor(loginUserCode))) &&
                ( // Check Not Author
                    !((this.PrjDocSetting.PrjDocSettingSecurity.CanCloseReopenNotAuthor) && this.IsAuthor(loginUserCode)));

            this.PrjDocSetting.PrjDocSettingSecurity.CanEditTitle =
                (this.PrjDocSetting.PrjDocSettingSecurity.CanEditTitle ||
                 (this.PrjDocSetting.PrjDocSettingSecurity.CanEditTitleAuthor && this.IsAuthor(loginUserCode))) &&
                ( // Check Not Author
                    !((this.PrjDocSetting.PrjDocSettingSecurity.CanEditTitleNotAuthor) && this.IsAuthor(loginUserCode)));

            this.PrjDocSetting.PrjDocSettingSecurity.CanEditDueDate =
                (this.PrjDocSetting.PrjDocSettingSecurity.CanEditDueDate ||
                 (this.PrjDocSetting.PrjDocSettingSecurity.CanEditDueDateAuthor && this.IsAuthor(loginUserCode))) &&
                ( // Check Not Author
                    !((this.PrjDocSetting.PrjDocSettingSecurity.CanEditDueDateNotAuthor) && this.IsAuthor(loginUserCode)));
        }

        // Approval
        var resultDocForApprovarSettingDocStatus = this.PrjDocSetting.ForApprovalDocSettingDocStatus;
        var resultForApproval =
            resultDocForApprovarSettingDocStatus.Where(x => x.DocumentStatus.IsForApproval).ToList();
        if (resultForApproval.Any()) {
            foreach (var approval in resultForApproval) {
                var approvers =
                    this.PrjDocSetting.PrjDocSettingDocStatusApproverList.Where(x => x.PrjDocSettingDocStatusId == approval.Id).ToList();
                if (approvers.Any()) {
                    foreach (var approverSecurity in approvers) {
                        if (this.IsAuthor(loginUserCode) && approverSecurity.CanApprovalAuthor) {
                            if (this.PrjDocSetting.ForApprovalUsers.FirstOrDefault(x => x.PrjUserCode == loginUserCode) == null) {
                                this.PrjDocSetting.ForApprovalUsers.Add(loginUser);
                                if (resultDocForApprovarSettingDocStatus.FirstOrDefault(
                                                                                        x => x.ForApprovalUser != null &&
                                                                                             x.ForApprovalUser.PrjUserCode == loginUserCode) ==
                                    null) {
                                    var forApprovalUser = loginUser;
                                    var mainApp =
                                        this.PrjDocSetting.PrjDocSettingDocStatusList.FirstOrDefault(x => x.Id == approval.Id);
                                    if (mainApp != null) {
                                        var cloneApp = Utilities.Clone<PrjDocSettingDocStatus>(approval);
                                        cloneApp.DocumentStatus.Name = string.Format("{0} by {1}", mainApp.DocumentStatus.Name, forApprovalUser.GlobalUser.DisplayName);
                                        cloneApp.ForApprovalUser = forApprovalUser;
                                        resultDocForApprovarSettingDocStatus.Add(cloneApp);
                                    }
                                }
                            }
                        }

                        if ( // Check null if doc has no user assign
                            approval.ForApprovalUser == null || approval.ForApprovalUser.Id == 0
                            ||
                            (this.IsAuthor(loginUserCode) && approverSecurity.CanApprovalNotAuthor &&
                             approval.ForApprovalUser.PrjUserCode == loginUserCode)) {
                            resultDocForApprovarSettingDocStatus.Remove(approval);
                            this.PrjDocSetting.ForApprovalUsers.Remove(loginUser);
                        }
                    }
                }
            }

            foreach (var item in resultDocForApprovarSettingDocStatus) {
                if (item.PrjDocSettingDocStatusSecurity != null) {
                    item.PrjDocSettingDocStatusSecurity.IsViewable =
                        (item.PrjDocSettingDocStatusSecurity.IsViewable ||
                         (item.PrjDocSettingDocStatusSecurity.CanViewAuthor && this.IsAuthor(loginUserCode))) &&
                        ( // Check Not Author
                            !((item.PrjDocSettingDocStatusSecurity.CanViewNotAuthor) && this.IsAuthor(loginUserCode)));
                }
            }

            // We need to filter and sort it for the client side so we don't need
            // to identify if the list order has been change by client.
            this.PrjDocSetting.ForApprovalDocSettingDocStatus = resultDocForApprovarSettingDocStatus
                                                               .Where(
                                                                      x => x.ForApprovalUser != null &&
                                                                           x.PrjDocSettingDocStatusSecurity != null &&
                                                                           x.PrjDocSettingDocStatusSecurity.IsViewable)
                                                               .OrderBy(x => x.DocumentStatus.Sequence)
                                                               .ToList();
        }
    }

    public bool IsAuthorCompany(int companyId) {
        return companyId > 0 && this.AuthorCompanyId == companyId;
    }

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
    public System.DateTime ActionChangedDate {
        get {
            return this.ActionChangedDateField;
        }
        set {
            if ((this.ActionChangedDateField.Equals(value) != true)) {
                this.ActionChangedDateField = value;
                this.RaisePropertyChanged("ActionChangedDate");
            }
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.CxAddressee> Addresses {
        get {
            return this.AddressesField;
        }
        set {
            if ((object.ReferenceEquals(this.AddressesField, value) != true)) {
                this.AddressesField = value;
                this.RaisePropertyChanged("Addresses");
            }
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.CxAttachment> Attachments {
        get {
            return this.AttachmentsField;
        }
        set {
            if ((object.ReferenceEquals(this.AttachmentsField, value) != true)) {
                this.AttachmentsField = value;
                this.RaisePropertyChanged("Attachments");
            }
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string AuthorPrjUserCode {
        get {
            return this.AuthorPrjUserCodeField;
        }
        set {
            if ((object.ReferenceEquals(this.AuthorPrjUserCodeField, value) != true)) {
                this.AuthorPrjUserCodeField = value;
                this.RaisePropertyChanged("AuthorPrjUserCode");
            }
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime ClosedDate {
        get {
            return this.ClosedDateField;
        }
        set {
            if ((this.ClosedDateField.Equals(value) != true)) {
                this.ClosedDateField = value;
                this.RaisePropertyChanged("ClosedDate");
            }
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime CreatedDate {
        get {
            return this.CreatedDateField;
        }
        set {
            if ((this.CreatedDateField.Equals(value) != true)) {
                this.CreatedDateField = value;
                this.RaisePropertyChanged("CreatedDate");
            }
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime DueDate {
        get {
            return this.DueDateField;
        }
        set {
            if ((this.DueDateField.Equals(value) != true)) {
                this.DueDateField = value;
                this.RaisePropertyChanged("DueDate");
            }
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public LORDAVIO.Client.Connector.CXApi.FormWorkflow FormWorkflow {
        get {
            return this.FormWorkflowField;
        }
        set {
            if ((object.ReferenceEquals(this.FormWorkflowField, value) != true)) {
                this.FormWorkflowField = value;
                this.RaisePropertyChanged("FormWorkflow");
            }
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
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
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime IssuedDate {
        get {
            return this.IssuedDateField;
        }
        set {
            if ((this.IssuedDateField.Equals(value) != true)) {
                this.IssuedDateField = value;
                this.RaisePropertyChanged("IssuedDate");
            }
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string IssuerPrjUserCode {
        get {
            return this.IssuerPrjUserCodeField;
        }
        set {
            if ((object.ReferenceEquals(this.IssuerPrjUserCodeField, value) != true)) {
                this.IssuerPrjUserCodeField = value;
                this.RaisePropertyChanged("IssuerPrjUserCode");
            }
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime LastChangedDate {
        get {
            return this.LastChangedDateField;
        }
        set {
            if ((this.LastChangedDateField.Equals(value) != true)) {
                this.LastChangedDateField = value;
                this.RaisePropertyChanged("LastChangedDate");
            }
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime LastClosedDate {
        get {
            return this.LastClosedDateField;
        }
        set {
            if ((this.LastClosedDateField.Equals(value) != true)) {
                this.LastClosedDateField = value;
                this.RaisePropertyChanged("LastClosedDate");
            }
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime LastModifiedDate {
        get {
            return this.LastModifiedDateField;
        }
        set {
            if ((this.LastModifiedDateField.Equals(value) != true)) {
                this.LastModifiedDateField = value;
                this.RaisePropertyChanged("LastModifiedDate");
            }
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string MRel {
        get {
            return this.MRelField;
        }
        set {
            if ((object.ReferenceEquals(this.MRelField, value) != true)) {
                this.MRelField = value;
                this.RaisePropertyChanged("MRel");
            }
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string NewComment {
        get {
            return this.NewCommentField;
        }
        set {
            if ((object.ReferenceEquals(this.NewCommentField, value) != true)) {
                this.NewCommentField = value;
                this.RaisePropertyChanged("NewComment");
            }
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime OpenedDate {
        get {
            return this.OpenedDateField;
        }
        set {
            if ((this.OpenedDateField.Equals(value) != true)) {
                this.OpenedDateField = value;
                this.RaisePropertyChanged("OpenedDate");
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
    public System.DateTime QDate {
        get {
            return this.QDateField;
        }
        set {
            if ((this.QDateField.Equals(value) != true)) {
                this.QDateField = value;
                this.RaisePropertyChanged("QDate");
            }
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public string Reference {
        get {
            return this.ReferenceField;
        }
        set {
            if ((object.ReferenceEquals(this.ReferenceField, value) != true)) {
                this.ReferenceField = value;
                this.RaisePropertyChanged("Reference");
            }
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.CxRelatedDocument> RelatedDocuments {
        get {
            return this.RelatedDocumentsField;
        }
        set {
            if ((object.ReferenceEquals(this.RelatedDocumentsField, value) != true)) {
                this.RelatedDocumentsField = value;
                this.RaisePropertyChanged("RelatedDocuments");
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
    public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.UserfieldValue> UserFieldValues {
        get {
            return this.UserFieldValuesField;
        }
        set {
            if ((object.ReferenceEquals(this.UserFieldValuesField, value) != true)) {
                this.UserFieldValuesField = value;
                this.RaisePropertyChanged("UserFieldValues");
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
