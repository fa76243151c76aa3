using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using System.Collections.Generic;

namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    /// <summary>
    /// Binding repository for designer.
    /// </summary>
    public class DocumentPageDesignTimeBindRepository : DocumentPageBindRepository
    {
        /// <summary>
        /// Load the metadata for the specified document type and document.
        /// </summary>
        /// <param name="docTypeId">The document type ID.</param>
        /// <param name="documentId">The document ID.</param>
        public override void LoadDocumentTypeAndDocumentAsync(int docTypeId, long documentId)
        {

        }

        /// <summary>
        /// Load the document's userfield options.
        /// </summary>
        /// <param name="docTypeId">The document type ID.</param>
        /// <param name="userFields">The user fields.</param>
        public override void LoadUserfieldOptionsAsync(int docTypeId, IList<PrjDocSettingUserField> userFields)
        {

        }

        /// <summary>Load the document's conflict items.</summary>
        /// <param name="document">document has conflict items.</param>
        public override void LoadConflictedItemsAsync(CxDocument document)
        {
        }

        /// <summary>Validate the specified document.</summary>
        /// <param name="businessDocument">the target document.</param>
        /// <param name="businessDocumentType">the document setting type.</param>
        public override void ValidateDocumentAsync(CxDocument businessDocument, PrjDocSetting businessDocumentType)
        {
        }

        /// <summary>Finds the contact from user code.</summary>
        /// <param name="userCode">the user code.</param>
        /// <param name="changeWhoAttention">the contact button.</param>
        public override void FindContactFromUserCodeAsync(string userCode, ContactAction changeWhoAttention)
        {
        }

        /// <summary>
        /// Load Contact Async.
        /// </summary>
        /// <param name="userfieldId">The userfield ID.</param>
        /// <param name="userCode">The user code.</param>
        public override void LoadContactAsync(int userfieldId, string userCode)
        {
        }
    }
}
