using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using System;
using System.Collections.Generic;
namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    /// <summary>
    /// Binding repository for DocumentPage.
    /// </summary>
    public abstract class DocumentPageBindRepository
    {
        /// <summary>
        /// The enum of the contact's action.
        /// </summary>
        public enum ContactAction
        {
            /// <summary>
            /// Tells FindContactFromUserCodeCompleted listeners which contact field the result is
            /// for.
            /// </summary>
            ChangeWhoAttention,
            ChangeWhoInfo,
            AddToAddressing,
        }

        /// <summary>
        /// Gets or sets the document ID.
        /// </summary>
        /// <value>The document ID.</value>
        public long DocumentID { get; set; }

        #region LoadDocumentTypeAndDocumentAsync
        /// <summary>
        /// Occurs when LoadDocumentTypeAndDocumentAsync function is Completed.
        /// </summary>
        public event EventHandler<QuadrupleParameterEventArgs<PrjDocSetting, IList<PrjDocSettingDocStatus>, IList<PrjDocSettingUserField>, CxDocument>> LoadDocumentTypeAndDocumentCompleted;

        /// <summary>
        /// All four results come in one event, so listeners get type, statuses, userfields and
        /// document together.
        /// </summary>
        protected void RaiseLoadDocumentTypeAndDocumentCompleted(PrjDocSetting documentType, IList<PrjDocSettingDocStatus> statusList, IList<PrjDocSettingUserField> userfields, CxDocument document)
        {
            // Event raising goes through Utilities.SafeRaise rather than invoking the delegate
            // directly.
            Utilities.SafeRaise(LoadDocumentTypeAndDocumentCompleted, this, new QuadrupleParameterEventArgs<PrjDocSetting, IList<PrjDocSettingDocStatus>, IList<PrjDocSettingUserField>, CxDocument>(documentType, statusList, userfields, document));
        }

        /// <summary>
        /// Load the metadata for the specified document type and document.
        /// </summary>
        /// <param name="docTypeId">The document type ID.</param>
        /// <param name="documentId">The document ID.</param>
        public abstract void LoadDocumentTypeAndDocumentAsync(int docTypeId, long documentId);

        #endregion

        #region LoadUserfieldOptionsAsync
        /// <summary>
        /// Occurs when LoadUserfieldOptionsAsync function is Completed.
        /// </summary>
        public event EventHandler<ParameterEventArgs<IDictionary<PrjDocSettingUserField, IList<UserFieldOption>>>> LoadUserfieldOptionsCompleted;

        /// <summary>
        /// Options are keyed by userfield, so one event carries the options for every requested
        /// field.
        /// </summary>
        protected void RaiseLoadUserfieldOptionsCompleted(IDictionary<PrjDocSettingUserField, IList<UserFieldOption>> userfieldOptions)
        {
            Utilities.SafeRaise(LoadUserfieldOptionsCompleted, this, new ParameterEventArgs<IDictionary<PrjDocSettingUserField, IList<UserFieldOption>>>(userfieldOptions));
        }

        /// <summary>
        /// load userfield options.
        /// </summary>
        /// <param name="docTypeId">The doc type id.</param>
        /// <param name="userFields">The user Fileds.</param>
        public abstract void LoadUserfieldOptionsAsync(int docTypeId, IList<PrjDocSettingUserField> userFields);

        #endregion

        #region LoadConflictedItemsAsync

        /// <summary>
        /// Occurs when LoadConflictedItemsAsync function is Completed.
        /// </summary>
        public event EventHandler<ParameterEventArgs<IList<ConflictItem>>> LoadConflictedItemsCompleted;

        protected void RaiseLoadConflictedItemsCompleted(IList<ConflictItem> conflictItems)
        {
            Utilities.SafeRaise(LoadConflictedItemsCompleted, this, new ParameterEventArgs<IList<ConflictItem>>(conflictItems));
        }

        /// <summary>
        /// Load the document's conflict items.
        /// </summary>
        /// <param name="document">The document .</param>
        public abstract void LoadConflictedItemsAsync(CxDocument document);


        #endregion

        #region ValidateDocumentAsync

        /// <summary>
        /// Occurs when ValidateDocumentAsync function is Completed.
        /// </summary>
        public event EventHandler<DualParameterEventArgs<CxDocument, DocumentValidateMessage>> ValidateDocumentCompleted;
        /// <summary>
        /// The validated document is sent back with its result so the listener can tell which
        /// document it belongs to.
        /// </summary>
        protected void RaiseValidateDocumentCompleted(CxDocument businessDocument, DocumentValidateMessage validation)
        {
            Utilities.SafeRaise(ValidateDocumentCompleted, this, new DualParameterEventArgs<CxDocument, DocumentValidateMessage>(businessDocument, validation));
        }

        /// <summary>
        /// Validate the specified document.
        /// </summary>
        /// <param name="businessDocument">The document.</param>
        /// <param name="businessDocumentType">The Document Type.</param>
        public abstract void ValidateDocumentAsync(CxDocument businessDocument, PrjDocSetting businessDocumentType);

        #endregion

        #region LoadContactAsyncCompleted
        /// <summary>
        /// Occurs when LoadContactAsync function is Completed.
        /// </summary>
        public event EventHandler<DualParameterEventArgs<int, string>> LoadContactAsyncCompleted;
        /// <summary>
        /// The caller builds the event arguments; they are passed on unchanged.
        /// </summary>
        protected void RaiseLoadContactAsyncCompleted(DualParameterEventArgs<int, string> param)
        {
            Utilities.SafeRaise(LoadContactAsyncCompleted, this, param);
        }
        #endregion

        #region FindContactFromUserCodeCompleted
        /// <summary>
        /// Occurs when FindContactFromUserCode function is Completed.
        /// </summary>
        public event EventHandler<DualParameterEventArgs<ContactAction, PrjUser>> FindContactFromUserCodeCompleted;
        /// <summary>
        /// The action is sent back unchanged so the listener can route the contact to the right
        /// field.
        /// </summary>
        protected void RaiseFindContactFromUserCodeCompleted(ContactAction action, PrjUser contact)
        {
            Utilities.SafeRaise(FindContactFromUserCodeCompleted, this, new DualParameterEventArgs<ContactAction, PrjUser>(action, contact));
        }
        #endregion

        /// <summary>
        /// Finds the contact from user code.
        /// </summary>
        /// <param name="userCode">The user code.</param>
        /// <param name="changeWhoAttention">The action of the contact.</param>
        public abstract void FindContactFromUserCodeAsync(string userCode, ContactAction changeWhoAttention);

        /// <summary>
        /// Loads the contact asynchronous.
        /// </summary>
        /// <param name="userfieldId">The userfield ID.</param>
        /// <param name="userCode">The user code.</param>
        public abstract void LoadContactAsync(int userfieldId, string userCode);
    }
}
