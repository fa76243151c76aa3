/*
 * Holds the state of one document screen. It covers the document and a second CxDocument, the
 * status list, signatures, field value lists, conflict items, lock flags, due date, address and
 * coordinates, and status actions.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using System.Collections.Generic;

namespace LORDAVIO.Client.Android.Contract.DocumentContract
{
    public class ViewModel
    {
        /// <summary>
        /// The setters on Document, PositiveDocument and the status, field and conflict lists are
        /// internal. These properties stay null until code in this assembly assigns them.
        /// </summary>
        public CxDocument Document { get; internal set; }
        public CxDocument PositiveDocument { get; internal set; }
        /// <summary>
        /// Reads through Document, so it throws NullReferenceException if read before Document is
        /// set.
        /// </summary>
        public PrjDocSetting PrjDocSetting => Document.PrjDocSetting;
        public IList<PrjDocSettingDocStatus> DocumentStatusList { get; internal set; }
        /// <summary>
        /// Unlike the property lists, these public fields, along with StatusActionList and
        /// ActionButtonPrjUFIds, start as empty lists and can be replaced from anywhere.
        /// </summary>
        public IList<UserSignature> UserSignatureList = new List<UserSignature>();
        public IList<SignatureUserField> SignatureUserFieldList = new List<SignatureUserField>();
        public IList<UserfieldValue> DisableFieldList { get; internal set; }
        public IList<UserfieldValue> DocumentFieldList { get; internal set; }
        public IList<UserfieldValue> OriginalDocumentFieldList { get; internal set; }
        public List<KeyValuePair<string, List<ConflictItem>>> ConflictItems { get; internal set; }
        public DocumentEditType DocumentEditType { get; set; }
        public int LockedUFBaseId { get; set; }
        public bool IsStatusDisable { get; set; }
        public bool IsAddressLocked { get; set; }
        public bool IsInfoLocked { get; set; }
        public bool IsStatusLocked { get; set; }
        public bool IsDueDateLocked { get; set; }
        public bool IsLocked { get; set; }
        public string CurrentAddress { get; set; }
        public List<StatusAction> StatusActionList = new List<StatusAction>();
        public List<int> ActionButtonPrjUFIds = new List<int>();
        public bool EnableSave { get; set; }
        public bool NeedGpsLocation { get; set; }
        public bool IsCompleteLoadDisplayStatus { get; set; }
        public ConverterLatLng OriginalLatLng { get; set; }
        public ConverterLatLng CurrentLatLng { get; set; }
        public bool IsReady { get; set; }
        public bool ShowLock { get; set; }
        public System.DateTime DueDate { get; set; }
        public bool IsSplitFromDoc { get; set; }
    }
}
