/*
 * Loads and validates data for a document page. Each public method passes a work delegate and a
 * completion delegate to Async<T>.RunAsync. The work resolves services through Ioc and queries
 * them, and the completion hands what it receives to a Raise...Completed method inherited from
 * DocumentPageBindRepository. When an event needs several values, the work packs them into a
 * KeyValuePair, Tuple, DualParameterEventArgs or the nested DocumentTypeAndDocumentAsyncData for
 * the completion to unpack. The class keeps no state of its own; contact lookups read the
 * session's ProjectId inside the work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;

namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    public class DocumentPageRunTimeBindRepository : DocumentPageBindRepository
    {
        public override void ValidateDocumentAsync(CxDocument businessDocument, PrjDocSetting businessDocumentType)
        {
            // The document travels with its validation message, so the completed handler receives
            // both without keeping its own reference to the document.
            Async<KeyValuePair<CxDocument, DocumentValidateMessage>>.RunAsync(
                () =>
                {
                    var validateMessage = Ioc.Resolve<IDocumentService>()
                        .ValidateDocumentOnSubmit(businessDocument, businessDocumentType);
                    return new KeyValuePair<CxDocument, DocumentValidateMessage>(
                        businessDocument, validateMessage);
                },
                data => { RaiseValidateDocumentCompleted(data.Key, data.Value); });
        }
        public override void LoadDocumentTypeAndDocumentAsync(int documentTypeId, long documentId)
        {
            Async<DocumentTypeAndDocumentAsyncData>.RunAsync(
                () =>
                {
                    return GetDocumentTypeAndDocumentAsyncData(documentTypeId, documentId);
                },
                data =>
                {
                    RaiseLoadDocumentTypeAndDocumentCompleted(data.BusinessDocType,
                        data.BusinessDocTypeStatuses,
                        data.BusinessDocTypeUserfields,
                        data.BusinessDocument
                        );
                });
        }
        /// <summary>
        /// A found document's PrjDocSettingId overrides documentTypeId, and documentId 0 skips the
        /// document lookup. Example: documentId 0 with documentTypeId 12 loads setting 12 and no
        /// document; documentId 40 whose PrjDocSettingId is 7 loads setting 7, whatever
        /// documentTypeId says.
        /// </summary>
        private DocumentTypeAndDocumentAsyncData GetDocumentTypeAndDocumentAsyncData(int documentTypeId, long documentId)
        {

            var document = documentId == 0 ? null : Ioc.Resolve<IDocumentService>().GetDocument(documentId, false);
            var businessDocTypeId = document != null ? document.PrjDocSettingId : documentTypeId;

            // A type id of 0 gives a null setting, and then the statuses and userfields in the
            // result stay null too.
            var documentTypeSettings = businessDocTypeId == 0 ? null : Ioc.Resolve<IDocumentSettingService>().GetPrjDocSetting(businessDocTypeId);

            var asyncData = new DocumentTypeAndDocumentAsyncData()
            {
                BusinessDocType = documentTypeSettings,
                BusinessDocument = document,
                BusinessDocTypeStatuses = null,
                BusinessDocTypeUserfields = null,

            };
            if (documentTypeSettings != null)
            {
                asyncData.BusinessDocTypeStatuses = Ioc.Resolve<IPrjDocSettingDocStatusService>()
                        .GetStatuses(documentTypeSettings.Id, false);
                asyncData.BusinessDocTypeUserfields = Ioc.Resolve<IUserfieldService>()
                        .GetUserfields(documentTypeSettings.Id, false);
            }
            return asyncData;
        }
        /// <summary>
        /// Bundles the four results so they cross from the work delegate to the completion delegate
        /// as one value.
        /// </summary>
        private class DocumentTypeAndDocumentAsyncData
        {
            public PrjDocSetting BusinessDocType { get; set; }
            public IList<PrjDocSettingDocStatus> BusinessDocTypeStatuses { get; set; }
            public IList<PrjDocSettingUserField> BusinessDocTypeUserfields { get; set; }
            public CxDocument BusinessDocument { get; set; }
        }
        public override void LoadUserfieldOptionsAsync(int docTypeId, IList<PrjDocSettingUserField> userFields)
        {
            Async<IDictionary<PrjDocSettingUserField, IList<UserFieldOption>>>.RunAsync(
                () =>
                {
                    var comboValues = new Dictionary<PrjDocSettingUserField, IList<UserFieldOption>>();
                    // Options for the whole document type are fetched once and then split per
                    // field in memory.
                    var tempComboItems = Ioc.Resolve<IUserfieldService>()
                       .GetUserfieldOptions(docTypeId, true);
                    foreach (var userfield in userFields)
                    {
                        // An option belongs to a field when its SelectableUserFieldId equals the
                        // field's UserFieldBaseId. For example, options with ids 5, 5 and 7 give a
                        // field of base id 5 two entries and a field of base id 9 an empty array.
                        comboValues[userfield] = tempComboItems
                            .Where(opt => opt.SelectableUserFieldId == userfield.UserFieldBaseId)
                            .ToArray();
                    }
                    return comboValues;
                },
                data =>
                {
                    RaiseLoadUserfieldOptionsCompleted(data);
                });
        }
        public override void LoadConflictedItemsAsync(CxDocument document)
        {
            Async<IList<ConflictItem>>.RunAsync(
                () => Ioc.Resolve<IDocumentService>().GetDocumentConflicts(document), 
                data =>
                {
                    RaiseLoadConflictedItemsCompleted(data);
                });
        }
        
        
        
        
        public override void FindContactFromUserCodeAsync(string userCode, ContactAction action)
        {
            // The action passes through unchanged, so the handler knows what to do with the
            // PrjUser found by code in the session's project.
            Async<Tuple<ContactAction, PrjUser>>.RunAsync(
                () =>
                {
                    var projectId = CXApplication.Current.Session.ProjectId;
                    var foundUsers = Ioc.Resolve<IPrjUserService>()
                        .GetPrjUserByCode(projectId, userCode);                   

                    return new Tuple<ContactAction, PrjUser>(action, foundUsers);
                },
                data =>
                {
                    RaiseFindContactFromUserCodeCompleted(data.Item1, data.Item2);
                });
        }

        public override void LoadContactAsync(int userfieldId, string userCode)
        {
            Async<DualParameterEventArgs<int, string>>.RunAsync(
                () =>
                {
                    var projectId = CXApplication.Current.Session.ProjectId;
                    var foundContact = Ioc.Resolve<IPrjUserService>()
                        .GetPrjUserByCode(projectId, userCode);
                    // When no user matches, the code itself is returned as the display text;
                    // userfieldId tells the handler which field the text belongs to.
                    return new DualParameterEventArgs<int, string>(userfieldId, foundContact == null ? userCode : foundContact.GlobalUser.DisplayName);
                },
                RaiseLoadContactAsyncCompleted);
        }
    }
}
