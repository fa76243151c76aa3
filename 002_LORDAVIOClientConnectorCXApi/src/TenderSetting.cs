/*
 * Carries one tender's settings as a data contract object that the data contract serializer reads
 * and writes by member name, and that bound views or other listeners can watch through
 * INotifyPropertyChanged. Each contract property keeps its value in a private backing field. Its
 * setter calls RaisePropertyChanged with its own name only when the new value differs from the
 * stored one, and that call forwards to any PropertyChanged subscribers. Reference-typed
 * properties judge difference by object identity and value-typed ones by Equals, so the two groups
 * react differently to values that look equal. Elements the contract does not recognise are parked
 * in ExtensionData so they survive a read-then-write round trip. The integer Id properties at the
 * end sit outside the contract and raise no change events.
 */
#pragma warning disable 1591

namespace LORDAVIO.Client.Connector.CXApi {
    
    
    /// <summary>
    /// TenderSetting implements the ExtensionData, AdditionalAssessmentItems, AssessmentPrjDocSetting, AttachmentUploadOption, AwardedCompanyRole, BidderForms, CTRPrjDocSetting, CanAddBiddersFromApprovalForm, Contact, ContractTypes, DefaultAttachmentDocId, DefaultTCADocumentId, DefaultTenderLength, Description, EOIActionPrjEntityIds, EOIInfoPrjEntityIds, EOIPrjDocSetting, EditPackagesType, EnabledConfidentiality, EnforceCloseDate, Id, InfoList, InvitContentEmailText, InvitEmailText, InvitationPrjDocSetting, InviteEmailSubjectName, IsAllowAttachments, IsAllowCreatePackage, IsDisplayPrjDetail, IsEnableAssessment, IsEnableCTR, IsEnableEOI, IsEnableInterView, IsEnablePostContract, IsEnablePreApprovalForm, IsEnableRecommendation, IsEnableSOW, IsInvitationTender, IsLumpsumAdded, IsPriceSubmissionMatch, IsPriceSubmissions, IsRecommendIncludeEvalPDF, IsRecommendIncludeEvalXLS, IsRecommendIncludeTpkgPDF, IsRecommendIncludeTsubAttachments, IsRecommendIncludeTsubPDF, IsRequireAmount, IsRequiresPackageApproval, IsScheduleRates, IsShowSubmissionProgress, IssueWhenAllReturned, Location, LockedBoxTender, NotShortlistedEmailText, PackageApprovalPrjDocSetting, PackageEmailSubjectName, PostContractForms, PreApprovalFormPrjDocSetting, PriceSubmissionText, RecommendationPrjDocSetting, SOWPrjDocSetting, ScheduleRatesName, SettingWeightedAssessments, ShortlistedEmailText, ShowWeightingsToBidder, TCAPrjdocSetting, TCPrjDocSetting, TINTVPrjDocSetting, TPKGPrjDocSetting, TSUBPrjDocSetting, TenderDatabase, UnlockBoxSecurityId, UnlockBoxType and WithdrawEmailText properties.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="TenderSetting", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Tender.Objects")]
    [global::System.SerializableAttribute()]
    public class TenderSetting : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Because the class is marked Serializable, field-based formatters would copy every field;
        /// NonSerialized keeps this unknown-element store out of them. The data contract serializer
        /// reaches the store only through the ExtensionData property, since the class implements
        /// IExtensibleDataObject, so unknown elements travel only along data contract paths.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField, repeated on every backing field below, lets a formatter that honours
        /// Serializable read a stream in which this field is absent without failing. The field then
        /// keeps its default, which here is a null list.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.Collections.Generic.List<AdditionalAssessmentItem> AdditionalAssessmentItemsField;
        
        /// <summary>
        /// Every PrjDocSetting field starts as null and nothing in this class creates an instance,
        /// so code reading AssessmentPrjDocSetting or any other document setting must handle null.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PrjDocSetting AssessmentPrjDocSettingField;
        
        /// <summary>
        /// If no value is ever assigned, this holds the zero value of UploadOptionType, whether or
        /// not the enum names a member with that value.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private UploadOptionType AttachmentUploadOptionField;
        
        /// <summary>
        /// String fields default to null, not to an empty string. A payload that omits
        /// AwardedCompanyRole therefore leaves it null, and callers that concatenate or compare it
        /// must expect that.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AwardedCompanyRoleField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.Collections.Generic.List<BidderForm> BidderFormsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PrjDocSetting CTRPrjDocSettingField;
        
        /// <summary>
        /// Plain bool flags like this one cannot tell "never set" from false. The
        /// Nullable&lt;bool&gt; fields further down keep that third state.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanAddBiddersFromApprovalFormField;
        
        /// <summary>
        /// The PrjUser object held here and the integer PrjUserId declared at the end of the class
        /// are stored separately. Assigning either one leaves the other untouched.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PrjUser ContactField;
        
        /// <summary>
        /// The element type here is TenderSettingContract, while InfoList below holds
        /// TenderSettingContact. The names differ by one letter, so check which list you mean
        /// before editing.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.Collections.Generic.List<TenderSettingContract> ContractTypesField;
        
        /// <summary>
        /// Both document id fields are 64-bit longs, while Id and the trailing *Id properties are
        /// 32-bit ints. Copying one of these longs into an int needs an explicit cast, which can
        /// truncate large values.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long DefaultAttachmentDocIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long DefaultTCADocumentIdField;
        
        /// <summary>
        /// The class does no range check on this value: zero, negative or very large numbers are
        /// stored and serialized exactly as given, and no unit is attached.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DefaultTenderLengthField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        /// <summary>
        /// Both EOI entity-id fields are held as opaque strings. Nothing here parses, splits or
        /// validates them, so any format rules live with whoever reads them.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EOIActionPrjEntityIdsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EOIInfoPrjEntityIdsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PrjDocSetting EOIPrjDocSettingField;
        
        /// <summary>
        /// The field, the property and its type all share the name EditPackagesType. Inside the
        /// class, C# resolves the bare name to the property when a member is wanted and to the type
        /// when a type is wanted.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private EditPackagesType EditPackagesTypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnabledConfidentialityField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnforceCloseDateField;
        
        /// <summary>
        /// An instance whose Id was never assigned reads 0. Only the caller can tell that default
        /// apart from a real id of 0.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.Collections.Generic.List<TenderSettingContact> InfoListField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InvitContentEmailTextField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InvitEmailTextField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PrjDocSetting InvitationPrjDocSettingField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InviteEmailSubjectNameField;
        
        /// <summary>
        /// Nullable&lt;bool&gt; gives three states (null, false, true), so a payload can leave
        /// IsAllowAttachments unspecified instead of forcing false. IsAllowCreatePackage and
        /// IsRequireAmount use the same shape.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IsAllowAttachmentsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IsAllowCreatePackageField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDisplayPrjDetailField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsEnableAssessmentField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsEnableCTRField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsEnableEOIField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsEnableInterViewField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsEnablePostContractField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsEnablePreApprovalFormField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsEnableRecommendationField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsEnableSOWField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsInvitationTenderField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsLumpsumAddedField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPriceSubmissionMatchField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPriceSubmissionsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRecommendIncludeEvalPDFField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRecommendIncludeEvalXLSField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRecommendIncludeTpkgPDFField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRecommendIncludeTsubAttachmentsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRecommendIncludeTsubPDFField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IsRequireAmountField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRequiresPackageApprovalField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsScheduleRatesField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsShowSubmissionProgressField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IssueWhenAllReturnedField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LocationField;
        
        /// <summary>
        /// The element and property are named LockedBoxTender, but the stored type is
        /// LockedBoxOptionType, an enum whose default is its zero value.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private LockedBoxOptionType LockedBoxTenderField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NotShortlistedEmailTextField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PrjDocSetting PackageApprovalPrjDocSettingField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PackageEmailSubjectNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.Collections.Generic.List<PostContractForm> PostContractFormsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PrjDocSetting PreApprovalFormPrjDocSettingField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PriceSubmissionTextField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PrjDocSetting RecommendationPrjDocSettingField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PrjDocSetting SOWPrjDocSettingField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ScheduleRatesNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.Collections.Generic.List<SettingWeightedAssessment> SettingWeightedAssessmentsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShortlistedEmailTextField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShowWeightingsToBidderField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PrjDocSetting TCAPrjdocSettingField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PrjDocSetting TCPrjDocSettingField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PrjDocSetting TINTVPrjDocSettingField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PrjDocSetting TPKGPrjDocSettingField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PrjDocSetting TSUBPrjDocSettingField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private TenderDatabase TenderDatabaseField;
        
        /// <summary>
        /// Nullable lets this security id be absent as null, which is different from 0.
        /// UnlockBoxType beside it is a plain enum and always has some value.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> UnlockBoxSecurityIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private UnlockBoxType UnlockBoxTypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WithdrawEmailTextField;
        
        /// <summary>
        /// Browsable(false) hides this member from property grids and designers. The serializer,
        /// not the user, is meant to fill it during reading and consume it during writing.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            // Unlike the contract properties, this setter neither compares values nor raises
            // PropertyChanged. Assigning it replaces the whole unknown-element store, so setting
            // null drops anything carried over from an earlier read.
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// DataMember with no arguments uses the property name as the element name and marks the
        /// member as not required. Renaming the property therefore changes the wire name. A missing
        /// element simply leaves the backing field at its default.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Collections.Generic.List<AdditionalAssessmentItem> AdditionalAssessmentItems {
            get {
                return this.AdditionalAssessmentItemsField;
            }
            set {
                // For lists, identity is what counts. Assigning a different List raises the event
                // even if its items match. Calling Add or Remove on the held list raises nothing,
                // and re-assigning the same mutated instance also raises nothing.
                if ((object.ReferenceEquals(this.AdditionalAssessmentItemsField, value) != true)) {
                    this.AdditionalAssessmentItemsField = value;
                    // The string passed here must spell the property name exactly. A mismatch
                    // still compiles, but listeners matching on the name would miss the change.
                    this.RaisePropertyChanged("AdditionalAssessmentItems");
                }
            }
        }
        
        /// <summary>
        /// This setter reports only a swap of the whole PrjDocSetting object. Editing members of
        /// the instance already held goes unnoticed at this level.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public PrjDocSetting AssessmentPrjDocSetting {
            get {
                return this.AssessmentPrjDocSettingField;
            }
            set {
                if ((object.ReferenceEquals(this.AssessmentPrjDocSettingField, value) != true)) {
                    this.AssessmentPrjDocSettingField = value;
                    this.RaisePropertyChanged("AssessmentPrjDocSetting");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public UploadOptionType AttachmentUploadOption {
            get {
                return this.AttachmentUploadOptionField;
            }
            set {
                // Enum values compare by their underlying number, so assigning the value already
                // held skips both the store and the event.
                if ((this.AttachmentUploadOptionField.Equals(value) != true)) {
                    this.AttachmentUploadOptionField = value;
                    this.RaisePropertyChanged("AttachmentUploadOption");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AwardedCompanyRole {
            get {
                return this.AwardedCompanyRoleField;
            }
            set {
                // Strings are compared by reference, not by content. If the field holds "A" and a
                // separately built string with the same text is assigned, ReferenceEquals is
                // false, so the field is overwritten and the event fires even though the text did
                // not change.
                if ((object.ReferenceEquals(this.AwardedCompanyRoleField, value) != true)) {
                    this.AwardedCompanyRoleField = value;
                    this.RaisePropertyChanged("AwardedCompanyRole");
                }
            }
        }
        
        /// <summary>
        /// BidderForms follows the list rule. Listeners see a new list only when a different List
        /// object is assigned, not when forms are added to or removed from the current one.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Collections.Generic.List<BidderForm> BidderForms {
            get {
                return this.BidderFormsField;
            }
            set {
                if ((object.ReferenceEquals(this.BidderFormsField, value) != true)) {
                    this.BidderFormsField = value;
                    this.RaisePropertyChanged("BidderForms");
                }
            }
        }
        
        /// <summary>
        /// Assigning null while the field already holds null is a no-op, because
        /// ReferenceEquals(null, null) is true. Going from null to an instance, or the reverse,
        /// raises the event.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public PrjDocSetting CTRPrjDocSetting {
            get {
                return this.CTRPrjDocSettingField;
            }
            set {
                if ((object.ReferenceEquals(this.CTRPrjDocSettingField, value) != true)) {
                    this.CTRPrjDocSettingField = value;
                    this.RaisePropertyChanged("CTRPrjDocSetting");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanAddBiddersFromApprovalForm {
            get {
                return this.CanAddBiddersFromApprovalFormField;
            }
            set {
                // Trace: the field is false and true is assigned. false.Equals(true) is false, so
                // the condition holds, the field becomes true and "CanAddBiddersFromApprovalForm"
                // is raised. Assigning true again stops at the check.
                if ((this.CanAddBiddersFromApprovalFormField.Equals(value) != true)) {
                    this.CanAddBiddersFromApprovalFormField = value;
                    this.RaisePropertyChanged("CanAddBiddersFromApprovalForm");
                }
            }
        }
        
        /// <summary>
        /// Replacing Contact does not update PrjUserId, and nothing in this class keeps the two in
        /// step.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public PrjUser Contact {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Collections.Generic.List<TenderSettingContract> ContractTypes {
            get {
                return this.ContractTypesField;
            }
            set {
                // Swapping in a new ContractTypes list raises the event once. Items added
                // afterwards to that same list raise nothing further from this class.
                if ((object.ReferenceEquals(this.ContractTypesField, value) != true)) {
                    this.ContractTypesField = value;
                    this.RaisePropertyChanged("ContractTypes");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long DefaultAttachmentDocId {
            get {
                return this.DefaultAttachmentDocIdField;
            }
            set {
                // long.Equals(long) is an exact numeric comparison. Any change, even by one, is
                // stored and announced, and zero is treated as an ordinary value.
                if ((this.DefaultAttachmentDocIdField.Equals(value) != true)) {
                    this.DefaultAttachmentDocIdField = value;
                    this.RaisePropertyChanged("DefaultAttachmentDocId");
                }
            }
        }
        
        /// <summary>
        /// Nothing in this class ties DefaultTCADocumentId to TCAPrjdocSetting or
        /// TCAPrjdocSettingId; each is stored and announced on its own.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long DefaultTCADocumentId {
            get {
                return this.DefaultTCADocumentIdField;
            }
            set {
                if ((this.DefaultTCADocumentIdField.Equals(value) != true)) {
                    this.DefaultTCADocumentIdField = value;
                    this.RaisePropertyChanged("DefaultTCADocumentId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int DefaultTenderLength {
            get {
                return this.DefaultTenderLengthField;
            }
            set {
                // Trace: with the field at 0 and 14 assigned, 0.Equals(14) is false, so 14 is
                // stored and "DefaultTenderLength" is raised. Assigning 14 again raises nothing.
                if ((this.DefaultTenderLengthField.Equals(value) != true)) {
                    this.DefaultTenderLengthField = value;
                    this.RaisePropertyChanged("DefaultTenderLength");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                // Two Description strings with equal text but different instances count as a
                // change under the reference check, so bound views may refresh without a visible
                // difference.
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EOIActionPrjEntityIds {
            get {
                return this.EOIActionPrjEntityIdsField;
            }
            set {
                // An empty string and null are different references, so moving between them raises
                // the event even though both can mean "no ids".
                if ((object.ReferenceEquals(this.EOIActionPrjEntityIdsField, value) != true)) {
                    this.EOIActionPrjEntityIdsField = value;
                    this.RaisePropertyChanged("EOIActionPrjEntityIds");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EOIInfoPrjEntityIds {
            get {
                return this.EOIInfoPrjEntityIdsField;
            }
            set {
                // This field and EOIActionPrjEntityIds are independent strings. Changing one never
                // raises the other's name.
                if ((object.ReferenceEquals(this.EOIInfoPrjEntityIdsField, value) != true)) {
                    this.EOIInfoPrjEntityIdsField = value;
                    this.RaisePropertyChanged("EOIInfoPrjEntityIds");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public PrjDocSetting EOIPrjDocSetting {
            get {
                return this.EOIPrjDocSettingField;
            }
            set {
                // Like the other document settings, this can be left null by a payload that omits
                // it. Nothing here checks it against IsEnableEOI.
                if ((object.ReferenceEquals(this.EOIPrjDocSettingField, value) != true)) {
                    this.EOIPrjDocSettingField = value;
                    this.RaisePropertyChanged("EOIPrjDocSetting");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public EditPackagesType EditPackagesType {
            get {
                return this.EditPackagesTypeField;
            }
            set {
                // Here EditPackagesTypeField.Equals resolves through the enum type, comparing
                // underlying values the same way as the other enum-backed setters.
                if ((this.EditPackagesTypeField.Equals(value) != true)) {
                    this.EditPackagesTypeField = value;
                    this.RaisePropertyChanged("EditPackagesType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool EnabledConfidentiality {
            get {
                return this.EnabledConfidentialityField;
            }
            set {
                // The property name lacks the Is prefix used by most flags. The event string and
                // wire element are exactly "EnabledConfidentiality".
                if ((this.EnabledConfidentialityField.Equals(value) != true)) {
                    this.EnabledConfidentialityField = value;
                    this.RaisePropertyChanged("EnabledConfidentiality");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool EnforceCloseDate {
            get {
                return this.EnforceCloseDateField;
            }
            set {
                // EnforceCloseDate is a stand-alone flag. No date field in this class is affected
                // by it.
                if ((this.EnforceCloseDateField.Equals(value) != true)) {
                    this.EnforceCloseDateField = value;
                    this.RaisePropertyChanged("EnforceCloseDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                // During reading, the data contract serializer assigns through these setters on a
                // new instance. That instance has no subscribers yet, so RaisePropertyChanged
                // finds a null handler and does nothing.
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Collections.Generic.List<TenderSettingContact> InfoList {
            get {
                return this.InfoListField;
            }
            set {
                // InfoList holds TenderSettingContact items and follows the same identity rule as
                // the other lists.
                if ((object.ReferenceEquals(this.InfoListField, value) != true)) {
                    this.InfoListField = value;
                    this.RaisePropertyChanged("InfoList");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string InvitContentEmailText {
            get {
                return this.InvitContentEmailTextField;
            }
            set {
                // InvitContentEmailText, InvitEmailText and InviteEmailSubjectName use different
                // stems ("Invit" and "Invite"), and each wire element is matched by its exact
                // spelling.
                if ((object.ReferenceEquals(this.InvitContentEmailTextField, value) != true)) {
                    this.InvitContentEmailTextField = value;
                    this.RaisePropertyChanged("InvitContentEmailText");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string InvitEmailText {
            get {
                return this.InvitEmailTextField;
            }
            set {
                if ((object.ReferenceEquals(this.InvitEmailTextField, value) != true)) {
                    this.InvitEmailTextField = value;
                    this.RaisePropertyChanged("InvitEmailText");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public PrjDocSetting InvitationPrjDocSetting {
            get {
                return this.InvitationPrjDocSettingField;
            }
            set {
                // The invitation document setting is stored independently of the
                // IsInvitationTender flag. Setting one does not touch the other.
                if ((object.ReferenceEquals(this.InvitationPrjDocSettingField, value) != true)) {
                    this.InvitationPrjDocSettingField = value;
                    this.RaisePropertyChanged("InvitationPrjDocSetting");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string InviteEmailSubjectName {
            get {
                return this.InviteEmailSubjectNameField;
            }
            set {
                if ((object.ReferenceEquals(this.InviteEmailSubjectNameField, value) != true)) {
                    this.InviteEmailSubjectNameField = value;
                    this.RaisePropertyChanged("InviteEmailSubjectName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsAllowAttachments {
            get {
                return this.IsAllowAttachmentsField;
            }
            set {
                // Nullable<bool>.Equals(object) returns true for null only when the field is also
                // null. Trace: field null, false assigned. The boxed false is not null, so Equals
                // is false, false is stored and "IsAllowAttachments" is raised.
                if ((this.IsAllowAttachmentsField.Equals(value) != true)) {
                    this.IsAllowAttachmentsField = value;
                    this.RaisePropertyChanged("IsAllowAttachments");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsAllowCreatePackage {
            get {
                return this.IsAllowCreatePackageField;
            }
            set {
                // Trace: the field holds true and null is assigned. true.Equals(null) is false, so
                // the field becomes null and "IsAllowCreatePackage" is raised, taking the flag
                // back to the unspecified state.
                if ((this.IsAllowCreatePackageField.Equals(value) != true)) {
                    this.IsAllowCreatePackageField = value;
                    this.RaisePropertyChanged("IsAllowCreatePackage");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDisplayPrjDetail {
            get {
                return this.IsDisplayPrjDetailField;
            }
            set {
                // A bool setter reaches the assignment only on an actual flip between false and
                // true, so each announced change here is a real toggle.
                if ((this.IsDisplayPrjDetailField.Equals(value) != true)) {
                    this.IsDisplayPrjDetailField = value;
                    this.RaisePropertyChanged("IsDisplayPrjDetail");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEnableAssessment {
            get {
                return this.IsEnableAssessmentField;
            }
            set {
                // No code in this class links the IsEnable* flags to their matching document
                // settings or lists. Turning IsEnableAssessment off leaves AssessmentPrjDocSetting
                // and SettingWeightedAssessments as they were.
                if ((this.IsEnableAssessmentField.Equals(value) != true)) {
                    this.IsEnableAssessmentField = value;
                    this.RaisePropertyChanged("IsEnableAssessment");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEnableCTR {
            get {
                return this.IsEnableCTRField;
            }
            set {
                if ((this.IsEnableCTRField.Equals(value) != true)) {
                    this.IsEnableCTRField = value;
                    this.RaisePropertyChanged("IsEnableCTR");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEnableEOI {
            get {
                return this.IsEnableEOIField;
            }
            set {
                // IsEnableEOI is announced on its own. The EOI id strings and EOIPrjDocSetting
                // keep their values when it changes.
                if ((this.IsEnableEOIField.Equals(value) != true)) {
                    this.IsEnableEOIField = value;
                    this.RaisePropertyChanged("IsEnableEOI");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEnableInterView {
            get {
                return this.IsEnableInterViewField;
            }
            set {
                // The name is spelled IsEnableInterView with a capital V. That spelling is both
                // the event name and the wire element name.
                if ((this.IsEnableInterViewField.Equals(value) != true)) {
                    this.IsEnableInterViewField = value;
                    this.RaisePropertyChanged("IsEnableInterView");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEnablePostContract {
            get {
                return this.IsEnablePostContractField;
            }
            set {
                if ((this.IsEnablePostContractField.Equals(value) != true)) {
                    this.IsEnablePostContractField = value;
                    this.RaisePropertyChanged("IsEnablePostContract");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEnablePreApprovalForm {
            get {
                return this.IsEnablePreApprovalFormField;
            }
            set {
                if ((this.IsEnablePreApprovalFormField.Equals(value) != true)) {
                    this.IsEnablePreApprovalFormField = value;
                    this.RaisePropertyChanged("IsEnablePreApprovalForm");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEnableRecommendation {
            get {
                return this.IsEnableRecommendationField;
            }
            set {
                if ((this.IsEnableRecommendationField.Equals(value) != true)) {
                    this.IsEnableRecommendationField = value;
                    this.RaisePropertyChanged("IsEnableRecommendation");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEnableSOW {
            get {
                return this.IsEnableSOWField;
            }
            set {
                if ((this.IsEnableSOWField.Equals(value) != true)) {
                    this.IsEnableSOWField = value;
                    this.RaisePropertyChanged("IsEnableSOW");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsInvitationTender {
            get {
                return this.IsInvitationTenderField;
            }
            set {
                if ((this.IsInvitationTenderField.Equals(value) != true)) {
                    this.IsInvitationTenderField = value;
                    this.RaisePropertyChanged("IsInvitationTender");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsLumpsumAdded {
            get {
                return this.IsLumpsumAddedField;
            }
            set {
                // IsLumpsumAdded is independent of IsPriceSubmissions and IsScheduleRates. The
                // class enforces no combination among them.
                if ((this.IsLumpsumAddedField.Equals(value) != true)) {
                    this.IsLumpsumAddedField = value;
                    this.RaisePropertyChanged("IsLumpsumAdded");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPriceSubmissionMatch {
            get {
                return this.IsPriceSubmissionMatchField;
            }
            set {
                // IsPriceSubmissionMatch and IsPriceSubmissions are separate flags, and
                // PriceSubmissionText is stored regardless of either.
                if ((this.IsPriceSubmissionMatchField.Equals(value) != true)) {
                    this.IsPriceSubmissionMatchField = value;
                    this.RaisePropertyChanged("IsPriceSubmissionMatch");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPriceSubmissions {
            get {
                return this.IsPriceSubmissionsField;
            }
            set {
                if ((this.IsPriceSubmissionsField.Equals(value) != true)) {
                    this.IsPriceSubmissionsField = value;
                    this.RaisePropertyChanged("IsPriceSubmissions");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRecommendIncludeEvalPDF {
            get {
                return this.IsRecommendIncludeEvalPDFField;
            }
            set {
                // The five IsRecommendInclude* flags are stored and announced one by one. Nothing
                // here requires IsEnableRecommendation to be true before they are set.
                if ((this.IsRecommendIncludeEvalPDFField.Equals(value) != true)) {
                    this.IsRecommendIncludeEvalPDFField = value;
                    this.RaisePropertyChanged("IsRecommendIncludeEvalPDF");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRecommendIncludeEvalXLS {
            get {
                return this.IsRecommendIncludeEvalXLSField;
            }
            set {
                if ((this.IsRecommendIncludeEvalXLSField.Equals(value) != true)) {
                    this.IsRecommendIncludeEvalXLSField = value;
                    this.RaisePropertyChanged("IsRecommendIncludeEvalXLS");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRecommendIncludeTpkgPDF {
            get {
                return this.IsRecommendIncludeTpkgPDFField;
            }
            set {
                if ((this.IsRecommendIncludeTpkgPDFField.Equals(value) != true)) {
                    this.IsRecommendIncludeTpkgPDFField = value;
                    this.RaisePropertyChanged("IsRecommendIncludeTpkgPDF");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRecommendIncludeTsubAttachments {
            get {
                return this.IsRecommendIncludeTsubAttachmentsField;
            }
            set {
                if ((this.IsRecommendIncludeTsubAttachmentsField.Equals(value) != true)) {
                    this.IsRecommendIncludeTsubAttachmentsField = value;
                    this.RaisePropertyChanged("IsRecommendIncludeTsubAttachments");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRecommendIncludeTsubPDF {
            get {
                return this.IsRecommendIncludeTsubPDFField;
            }
            set {
                if ((this.IsRecommendIncludeTsubPDFField.Equals(value) != true)) {
                    this.IsRecommendIncludeTsubPDFField = value;
                    this.RaisePropertyChanged("IsRecommendIncludeTsubPDF");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsRequireAmount {
            get {
                return this.IsRequireAmountField;
            }
            set {
                // IsRequireAmount follows the same three-state rule as IsAllowAttachments. Moving
                // between null and either bool raises the event.
                if ((this.IsRequireAmountField.Equals(value) != true)) {
                    this.IsRequireAmountField = value;
                    this.RaisePropertyChanged("IsRequireAmount");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRequiresPackageApproval {
            get {
                return this.IsRequiresPackageApprovalField;
            }
            set {
                if ((this.IsRequiresPackageApprovalField.Equals(value) != true)) {
                    this.IsRequiresPackageApprovalField = value;
                    this.RaisePropertyChanged("IsRequiresPackageApproval");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsScheduleRates {
            get {
                return this.IsScheduleRatesField;
            }
            set {
                // ScheduleRatesName is kept even while IsScheduleRates is false. The flag does not
                // clear the name.
                if ((this.IsScheduleRatesField.Equals(value) != true)) {
                    this.IsScheduleRatesField = value;
                    this.RaisePropertyChanged("IsScheduleRates");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsShowSubmissionProgress {
            get {
                return this.IsShowSubmissionProgressField;
            }
            set {
                if ((this.IsShowSubmissionProgressField.Equals(value) != true)) {
                    this.IsShowSubmissionProgressField = value;
                    this.RaisePropertyChanged("IsShowSubmissionProgress");
                }
            }
        }
        
        /// <summary>
        /// With no explicit Order, the data contract serializer writes members in ordinal order of
        /// their names. So IsRecommendIncludeTsubPDF is written before IssueWhenAllReturned,
        /// because uppercase R sorts before lowercase s.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IssueWhenAllReturned {
            get {
                return this.IssueWhenAllReturnedField;
            }
            set {
                if ((this.IssueWhenAllReturnedField.Equals(value) != true)) {
                    this.IssueWhenAllReturnedField = value;
                    this.RaisePropertyChanged("IssueWhenAllReturned");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Location {
            get {
                return this.LocationField;
            }
            set {
                // Location is another free-text string with null as its default and reference
                // comparison in the setter.
                if ((object.ReferenceEquals(this.LocationField, value) != true)) {
                    this.LocationField = value;
                    this.RaisePropertyChanged("Location");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public LockedBoxOptionType LockedBoxTender {
            get {
                return this.LockedBoxTenderField;
            }
            set {
                // Changing LockedBoxTender does not alter UnlockBoxType or UnlockBoxSecurityId.
                // Any rule between them lives outside this class.
                if ((this.LockedBoxTenderField.Equals(value) != true)) {
                    this.LockedBoxTenderField = value;
                    this.RaisePropertyChanged("LockedBoxTender");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NotShortlistedEmailText {
            get {
                return this.NotShortlistedEmailTextField;
            }
            set {
                // NotShortlistedEmailText and ShortlistedEmailText are separate texts. Neither
                // falls back to the other when null.
                if ((object.ReferenceEquals(this.NotShortlistedEmailTextField, value) != true)) {
                    this.NotShortlistedEmailTextField = value;
                    this.RaisePropertyChanged("NotShortlistedEmailText");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public PrjDocSetting PackageApprovalPrjDocSetting {
            get {
                return this.PackageApprovalPrjDocSettingField;
            }
            set {
                // The package approval document setting is kept apart from the
                // IsRequiresPackageApproval flag, and each raises only its own name.
                if ((object.ReferenceEquals(this.PackageApprovalPrjDocSettingField, value) != true)) {
                    this.PackageApprovalPrjDocSettingField = value;
                    this.RaisePropertyChanged("PackageApprovalPrjDocSetting");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PackageEmailSubjectName {
            get {
                return this.PackageEmailSubjectNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PackageEmailSubjectNameField, value) != true)) {
                    this.PackageEmailSubjectNameField = value;
                    this.RaisePropertyChanged("PackageEmailSubjectName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Collections.Generic.List<PostContractForm> PostContractForms {
            get {
                return this.PostContractFormsField;
            }
            set {
                // PostContractForms is not cleared or checked when IsEnablePostContract changes.
                if ((object.ReferenceEquals(this.PostContractFormsField, value) != true)) {
                    this.PostContractFormsField = value;
                    this.RaisePropertyChanged("PostContractForms");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public PrjDocSetting PreApprovalFormPrjDocSetting {
            get {
                return this.PreApprovalFormPrjDocSettingField;
            }
            set {
                if ((object.ReferenceEquals(this.PreApprovalFormPrjDocSettingField, value) != true)) {
                    this.PreApprovalFormPrjDocSettingField = value;
                    this.RaisePropertyChanged("PreApprovalFormPrjDocSetting");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PriceSubmissionText {
            get {
                return this.PriceSubmissionTextField;
            }
            set {
                // PriceSubmissionText is raised only on a reference change, like the other
                // strings.
                if ((object.ReferenceEquals(this.PriceSubmissionTextField, value) != true)) {
                    this.PriceSubmissionTextField = value;
                    this.RaisePropertyChanged("PriceSubmissionText");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public PrjDocSetting RecommendationPrjDocSetting {
            get {
                return this.RecommendationPrjDocSettingField;
            }
            set {
                if ((object.ReferenceEquals(this.RecommendationPrjDocSettingField, value) != true)) {
                    this.RecommendationPrjDocSettingField = value;
                    this.RaisePropertyChanged("RecommendationPrjDocSetting");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public PrjDocSetting SOWPrjDocSetting {
            get {
                return this.SOWPrjDocSettingField;
            }
            set {
                if ((object.ReferenceEquals(this.SOWPrjDocSettingField, value) != true)) {
                    this.SOWPrjDocSettingField = value;
                    this.RaisePropertyChanged("SOWPrjDocSetting");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ScheduleRatesName {
            get {
                return this.ScheduleRatesNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ScheduleRatesNameField, value) != true)) {
                    this.ScheduleRatesNameField = value;
                    this.RaisePropertyChanged("ScheduleRatesName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Collections.Generic.List<SettingWeightedAssessment> SettingWeightedAssessments {
            get {
                return this.SettingWeightedAssessmentsField;
            }
            set {
                // The weighted-assessment list and ShowWeightingsToBidder are independent. Whether
                // weightings are shown does not affect what this list holds.
                if ((object.ReferenceEquals(this.SettingWeightedAssessmentsField, value) != true)) {
                    this.SettingWeightedAssessmentsField = value;
                    this.RaisePropertyChanged("SettingWeightedAssessments");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ShortlistedEmailText {
            get {
                return this.ShortlistedEmailTextField;
            }
            set {
                if ((object.ReferenceEquals(this.ShortlistedEmailTextField, value) != true)) {
                    this.ShortlistedEmailTextField = value;
                    this.RaisePropertyChanged("ShortlistedEmailText");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowWeightingsToBidder {
            get {
                return this.ShowWeightingsToBidderField;
            }
            set {
                if ((this.ShowWeightingsToBidderField.Equals(value) != true)) {
                    this.ShowWeightingsToBidderField = value;
                    this.RaisePropertyChanged("ShowWeightingsToBidder");
                }
            }
        }
        
        /// <summary>
        /// The member is spelled TCAPrjdocSetting with a lowercase "doc", unlike the other
        /// *PrjDocSetting members. Element names are case-sensitive, so that exact spelling is what
        /// goes on the wire.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public PrjDocSetting TCAPrjdocSetting {
            get {
                return this.TCAPrjdocSettingField;
            }
            set {
                if ((object.ReferenceEquals(this.TCAPrjdocSettingField, value) != true)) {
                    this.TCAPrjdocSettingField = value;
                    this.RaisePropertyChanged("TCAPrjdocSetting");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public PrjDocSetting TCPrjDocSetting {
            get {
                return this.TCPrjDocSettingField;
            }
            set {
                if ((object.ReferenceEquals(this.TCPrjDocSettingField, value) != true)) {
                    this.TCPrjDocSettingField = value;
                    this.RaisePropertyChanged("TCPrjDocSetting");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public PrjDocSetting TINTVPrjDocSetting {
            get {
                return this.TINTVPrjDocSettingField;
            }
            set {
                if ((object.ReferenceEquals(this.TINTVPrjDocSettingField, value) != true)) {
                    this.TINTVPrjDocSettingField = value;
                    this.RaisePropertyChanged("TINTVPrjDocSetting");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public PrjDocSetting TPKGPrjDocSetting {
            get {
                return this.TPKGPrjDocSettingField;
            }
            set {
                if ((object.ReferenceEquals(this.TPKGPrjDocSettingField, value) != true)) {
                    this.TPKGPrjDocSettingField = value;
                    this.RaisePropertyChanged("TPKGPrjDocSetting");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public PrjDocSetting TSUBPrjDocSetting {
            get {
                return this.TSUBPrjDocSettingField;
            }
            set {
                if ((object.ReferenceEquals(this.TSUBPrjDocSettingField, value) != true)) {
                    this.TSUBPrjDocSettingField = value;
                    this.RaisePropertyChanged("TSUBPrjDocSetting");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public TenderDatabase TenderDatabase {
            get {
                return this.TenderDatabaseField;
            }
            set {
                // TenderDatabase shares its name with its type, as EditPackagesType does. The
                // integer TenderDatabaseId at the end is not updated when this object is replaced.
                if ((object.ReferenceEquals(this.TenderDatabaseField, value) != true)) {
                    this.TenderDatabaseField = value;
                    this.RaisePropertyChanged("TenderDatabase");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> UnlockBoxSecurityId {
            get {
                return this.UnlockBoxSecurityIdField;
            }
            set {
                // Nullable<int>.Equals treats null and 0 as different, so moving from null to 0 is
                // stored and announced.
                if ((this.UnlockBoxSecurityIdField.Equals(value) != true)) {
                    this.UnlockBoxSecurityIdField = value;
                    this.RaisePropertyChanged("UnlockBoxSecurityId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public UnlockBoxType UnlockBoxType {
            get {
                return this.UnlockBoxTypeField;
            }
            set {
                if ((this.UnlockBoxTypeField.Equals(value) != true)) {
                    this.UnlockBoxTypeField = value;
                    this.RaisePropertyChanged("UnlockBoxType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string WithdrawEmailText {
            get {
                return this.WithdrawEmailTextField;
            }
            set {
                // WithdrawEmailText is the last contract member, both in source and in the ordinal
                // order the serializer writes.
                if ((object.ReferenceEquals(this.WithdrawEmailTextField, value) != true)) {
                    this.WithdrawEmailTextField = value;
                    this.RaisePropertyChanged("WithdrawEmailText");
                }
            }
        }

        /// <summary>
        /// The event field stays null until the first handler subscribes. Objects built by the
        /// deserializer start with no handlers.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each contract setter calls this after assigning its field, so handlers that read the
        /// property see the new value. It is protected, so derived types can raise the same event.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null test and the call cannot cause a null dereference.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // A fresh PropertyChangedEventArgs is built for every raise, with this instance as
                // the sender.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// These auto-properties carry no DataMember, so the data contract serializer neither reads
        /// nor writes them. They also raise no PropertyChanged, and a fresh object always starts
        /// with every one at 0.
        /// </summary>
        public int PrjUserId { get; set; }
        /// <summary>
        /// TCPrjDocSettingId is not derived from TCPrjDocSetting. Assigning the object leaves this
        /// integer as it was.
        /// </summary>
        public int TCPrjDocSettingId { get; set; }
        /// <summary>
        /// TSUBPrjDocSettingId and TSUBPrjDocSetting are stored independently, and neither setter
        /// updates the other.
        /// </summary>
        public int TSUBPrjDocSettingId { get; set; }
        /// <summary>
        /// TPKGPrjDocSettingId holds whatever the caller assigns. No code here reads it back from
        /// TPKGPrjDocSetting.
        /// </summary>
        public int TPKGPrjDocSettingId { get; set; }
        /// <summary>
        /// TenderDatabaseId stays 0 after deserialization even when a TenderDatabase object
        /// arrived, because this property is outside the contract.
        /// </summary>
        public int TenderDatabaseId { get; set; }
        /// <summary>
        /// AssessmentPrjDocSettingId is a plain int slot. Nothing keeps it matched to the
        /// AssessmentPrjDocSetting object.
        /// </summary>
        public int AssessmentPrjDocSettingId { get; set; }
        /// <summary>
        /// CTRPrjDocSettingId changes silently, with no event, unlike CTRPrjDocSetting above.
        /// </summary>
        public int CTRPrjDocSettingId { get; set; }
        /// <summary>
        /// EOIPrjDocSettingId is unaffected by EOIPrjDocSetting being null or replaced.
        /// </summary>
        public int EOIPrjDocSettingId { get; set; }
        /// <summary>
        /// InvitationPrjDocSettingId is written only by explicit assignment from outside this
        /// class.
        /// </summary>
        public int InvitationPrjDocSettingId { get; set; }
        /// <summary>
        /// PackageApprovalPrjDocSettingId does not follow the PackageApprovalPrjDocSetting
        /// property.
        /// </summary>
        public int PackageApprovalPrjDocSettingId { get; set; }
        /// <summary>
        /// PreApprovalFormPrjDocSettingId defaults to 0 and is never set by this class itself.
        /// </summary>
        public int PreApprovalFormPrjDocSettingId { get; set; }
        /// <summary>
        /// RecommendationPrjDocSettingId carries no change notification, so bound views do not
        /// refresh when it is assigned.
        /// </summary>
        public int RecommendationPrjDocSettingId { get; set; }
        /// <summary>
        /// SOWPrjDocSettingId is independent of both SOWPrjDocSetting and IsEnableSOW.
        /// </summary>
        public int SOWPrjDocSettingId { get; set; }
        /// <summary>
        /// TINTVPrjDocSettingId is outside the contract, so a round trip through the serializer
        /// resets it to 0.
        /// </summary>
        public int TINTVPrjDocSettingId { get; set; }
        /// <summary>
        /// TCAPrjdocSettingId keeps the lowercase "doc" spelling of TCAPrjdocSetting. Code
        /// searching by name must match that casing.
        /// </summary>
        public int TCAPrjdocSettingId { get; set; }
    }
}

#pragma warning restore 1591
