/*
 * Registers the mobile client's object-to-table mappings and then wires up the links between the
 * mapped objects, through two overrides of MappingSetupBase. SetupClassMappings pairs each client
 * object type with a table obtained from TableFactory, optionally with a flag, and for user-field
 * subtypes with a second, shared base table. SetUpRelationships then fetches registered mappings
 * with Get<T>() and chains References and HasMany calls, each naming the column that holds the
 * link. Every type that appears in a Get or References call in the second method is registered in
 * the first. Both methods only declare mappings; loading and saving rows happens elsewhere.
 */
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Mobile.Common
{
    /// <summary>
    /// Concrete mapping set for the mobile client, filling in the two registration steps that
    /// MappingSetupBase declares as overridable.
    /// </summary>
    public class MappingSetup : MappingSetupBase
    {
        /// <summary>
        /// Pairs each client object type with its table, one Add call per type. The boolean second
        /// argument is chosen per type: true, false or left out. No call in this method depends on
        /// the outcome of another.
        /// </summary>
        public override void SetupClassMappings()
        {
            // Calls with an explicit flag pass a table instance from TableFactory.Get plus true or
            // false; the flag is forwarded unchanged to the base class.
            this.Add<LoginInfo>(TableFactory.Get<TblUsr_LoginInfo>(), true);
            this.Add<CxSession>(TableFactory.Get<TblUsr_Session>(), false);
            this.Add<CxServerVersion>(TableFactory.Get<TblBl_ServerVersion>(), false);
            this.Add<PrjUser>(TableFactory.Get<TblUsr_PrjUser>());
            this.Add<PrjUserSecurity>(TableFactory.Get<TblUsr_PrjUser_Security>(), true);
            this.Add<PrjCompany>(TableFactory.Get<TblUsr_PrjCompany>(), false);
            this.Add<GlobalUser>(TableFactory.Get<TblUsr_GlobalUser>(), false);
            this.Add<Contact>(TableFactory.Get<TblUsr_ContactInfo>(), true);
            this.Add<UserEmail>(TableFactory.Get<TblUsr_UserEmail>(), false);
            this.Add<GlobalCompany>(TableFactory.Get<TblUsr_GlobalCompany>(), false);
            this.Add<PrjRole>(TableFactory.Get<TblUsr_PrjRole>(), false);
            this.Add<UserTimestamp>(TableFactory.Get<TblUsr_Timestamp>(), true);
            this.Add<PrjRoleSecurity>(TableFactory.Get<TblUsr_PrjRole_Security>(), true);
            this.Add<Folder>(TableFactory.Get<TblDir_Folder>(), false);
            this.Add<CxProject>(TableFactory.Get<TblPrj_Project>(), false);           
            this.Add<FolderSecurity>(TableFactory.Get<TblDir_Folder_Security>(), true);
            this.Add<PrjCompanySecurity>(TableFactory.Get<TblUsr_PrjCompany_Security>(), true);
            this.Add<PrjDocSetting>(TableFactory.Get<TblDs_PrjDocSetting>(), false);
            this.Add<PrjDocSettingSecurity>(TableFactory.Get<TblDs_PrjDocSetting_Security>(), true);            
            this.Add<PrjDocSettingDocStatus>(TableFactory.Get<TblDs_PrjDocSettingDocStatus>(), false);
            this.Add<PrjDocSettingDocStatusSecurity>(TableFactory.Get<TblDs_PrjDocSettingDocStatus_Security>(), true);
            this.Add<PrjDocSettingUserField>(TableFactory.Get<TblDs_PrjDocSettingUF>(), false);
            this.Add<PrjDocSettingUFSecurity>(TableFactory.Get<TblDs_PrjDocSettingUF_Security>(), true);            
            // UserFieldBase gets its own mapping on TblDS_UserfieldBase before any of its subtypes
            // is added below.
            this.Add<UserFieldBase>(TableFactory.Get<TblDS_UserfieldBase>(), false);
            this.Add<UserFieldOption>(TableFactory.Get<TblDs_UserfieldOption>(), false);
            // Each user-field subtype is added with two tables: its own specific table and the
            // shared TblDS_UserfieldBase table, with the base type as the second type argument. A
            // new subtype follows the same pattern, for example Add<NewUF, UserFieldBase>(its
            // table, base table, false).
            this.Add<DateUserField, UserFieldBase>(TableFactory.Get<TblDs_DateUF>(), TableFactory.Get<TblDS_UserfieldBase>(), false);
            this.Add<NumericUserField, UserFieldBase>(TableFactory.Get<TblDs_NumericUF>(), TableFactory.Get<TblDS_UserfieldBase>(), false);            
            this.Add<SelectableUserField, UserFieldBase >(TableFactory.Get<TblDs_SelectableUF>(), TableFactory.Get<TblDS_UserfieldBase>(), false);
            this.Add<ContactUserField, UserFieldBase>(TableFactory.Get<TblDs_ContactUF>(), TableFactory.Get<TblDS_UserfieldBase>(), false);
            this.Add<DocListUserField, UserFieldBase>(TableFactory.Get<TblDs_DocListUF>(), TableFactory.Get<TblDS_UserfieldBase>(), false);
            this.Add<SignatureUserField, UserFieldBase>(TableFactory.Get<TblDs_SignatureUF>(), TableFactory.Get<TblDS_UserfieldBase>(), false);
            this.Add<GPSUserField, UserFieldBase>(TableFactory.Get<TblDs_GPSUF>(), TableFactory.Get<TblDS_UserfieldBase>(), false);
            this.Add<CalculationField, UserFieldBase>(TableFactory.Get<TblDs_CalculationUF>(), TableFactory.Get<TblDS_UserfieldBase>(), false);
            this.Add<DocumentSetting>(TableFactory.Get<TblDs_DocumentSetting>(), false);
            this.Add<DocumentType>(TableFactory.Get<TblDs_DocumentType>(), false);
            this.Add<DocumentStatus>(TableFactory.Get<TblDs_DocumentStatus>(), false);
            this.Add<DocumentDefaults>(TableFactory.Get<TblDs_DocumentDefaults>(), false);
            this.Add<DocumentSettingDetails>(TableFactory.Get<TblDs_DocumentSettingDetails>(), false);
            this.Add<AddressingSetting>(TableFactory.Get<TblDs_AddressingSetting>(), false);
            this.Add<SpecialSetting>(TableFactory.Get<TblDs_SpecialSetting>(), false);
            // Document-related types; DocumentSecurity is the only one in this group passed true.
            this.Add<CxDocument>(TableFactory.Get<TblDoc_Document>(),false);
            this.Add<DocumentSecurity>(TableFactory.Get<TblDoc_Document_Security>(),true);
            this.Add<CxAddressee>(TableFactory.Get<TblDoc_Addressee>(),false);
            this.Add<CxAttachment>(TableFactory.Get<TblDoc_Attachment>(), false);
            this.Add<CxDocumentLog>(TableFactory.Get<TblDoc_Log>(), false);
            this.Add<CxRelatedDocument>(TableFactory.Get<TblDoc_RelatedDocument>(), false);
            // Favourite and FavouriteCriterion, like several value tables further down, omit the
            // flag and fall back to the one-argument Add.
            this.Add<Favourite>(TableFactory.Get<TblSrch_Favorite>());
            this.Add<FavouriteCriterion>(TableFactory.Get<TblSrch_FavoriteCriterion>());
            this.Add<Notification>(TableFactory.Get<TblDoc_Notification>(), false);
            // All four sync types are registered with true; SyncRequest, SyncTask and SyncItem are
            // linked to each other in SetUpRelationships.
            this.Add<SyncRequest>(TableFactory.Get<TblSync_SyncRequest>(), true);
            this.Add<SyncTaskObjectId>(TableFactory.Get<TblSync_SyncTaskObjectId>(), true);
            this.Add<SyncTask>(TableFactory.Get<TblSync_SyncTask>(), true);
            this.Add<SyncItem>(TableFactory.Get<TblSync_SyncItem>(), true);
            this.Add<ClientError>(TableFactory.Get<TblUsr_ClientError>(), false);
            this.Add<CxFileInfo>(TableFactory.Get<TblDir_FileInfo>(), false);
            this.Add<RegisterDoc>(TableFactory.Get<TblReg_RegisterDoc>(), false);           
            this.Add<Revision>(TableFactory.Get<TblReg_Revision>(), false);
            this.Add<RevisionSecurity>(TableFactory.Get<TblReg_Revision_Security>(), true);
            this.Add<RevisionStatus>(TableFactory.Get<TblReg_RevisionStatus>(), false);
            this.Add<TransmittalDoc>(TableFactory.Get<TblUsr_TransmittalDoc>(), false);
            this.Add<SelectedDocCode>(TableFactory.Get<TblUsr_SelectedDocCode>(), true);
            this.Add<PrjDocSettingDocStatusApprover>(TableFactory.Get<TblDs_StatusApprover>(), true);
            this.Add<PrjEntity>(TableFactory.Get<TblUsr_PrjEntity>(), false);
            this.Add<PrjEntitySecurity>(TableFactory.Get<TblUsr_PrjEntity_Security>(), true);
            this.Add<Distribution>(TableFactory.Get<TblUsr_Distribution>(), false);
            this.Add<DocRevisionType>(TableFactory.Get<TblReg_RevisionType>(), false);
            this.Add<RevisionDiscipline>(TableFactory.Get<TblReg_RevisionDiscipline>(), false);
            // Per-document user-field value types; UserfieldBigTextValue is the only one here that
            // passes an explicit flag.
            this.Add<UserfieldValue>(TableFactory.Get<TblDoc_UserfieldValue>());
            this.Add<UserfieldBigTextValue>(TableFactory.Get<TblDoc_UserfieldBigTextValue>(), true);
            this.Add<ContactPrjEntityValue>(TableFactory.Get<TblDoc_ContactPrjEntityValue>());
            this.Add<UserfieldOptionValue>(TableFactory.Get<TblDoc_UserfieldOptionValue>());
            this.Add<UserfieldDocumentValue>(TableFactory.Get<TblDoc_UserfieldDocumentValue>());
            this.Add<UserfieldAttachmentValue>(TableFactory.Get<TblDoc_UserfieldAttachValue>());
            this.Add<UserfieldPinValue>(TableFactory.Get<TblDoc_UserfieldPinValue>());
            this.Add<StatusAction>(TableFactory.Get<TblDs_StatusAction>());
            this.Add<StatusActionSecurity>(TableFactory.Get<TblDs_StatusAction_Security>(), true);
            // PlanSetting and RevisionPlan map to tables under the TblDef prefix,
            // TblDef_DefectSetting and TblDef_DefectPlan, and are linked in SetUpRelationships.
            this.Add<PlanSetting>(TableFactory.Get<TblDef_DefectSetting>());
            this.Add<RevisionPlan>(TableFactory.Get<TblDef_DefectPlan>());
            // Annotation and CxAnnotation are separate types with separate tables, and each is
            // later linked to CxDocument through its own ColDocumentId.
            this.Add<Annotation>(TableFactory.Get<TblReg_Annotation>(), false);
            this.Add<CxAnnotation>(TableFactory.Get<TblReg_CxAnnotation>(), false);
            this.Add<RecentlyCreatePrjDocSettingIds>(TableFactory.Get<TblDoc_RecentlyCreatePrjDocSetting>(), true);
            this.Add<RecentlyCreateDocumentIds>(TableFactory.Get<TblDoc_RecentlyCreateDocument>(), true);
            this.Add<FormLayoutGrid>(TableFactory.Get<TblDs_FormLayout>(), true);
            this.Add<UserSignature>(TableFactory.Get<Tblusr_UserSignature>(), false);
            this.Add<DocumentStatusGroup>(TableFactory.Get<TblDs_DocumentStatusGroup>(), false);
            this.Add<FormWorkflow>(TableFactory.Get<TblDoc_FormWorkflow>(), false);
            this.Add<FormWorkflowSecurity>(TableFactory.Get<TblDoc_FormWorkflowSecurity>(), true);
            this.Add<ExternalUser>(TableFactory.Get<TblUsr_ExternalUser>(), false);
            this.Add<UserfieldDefaultValue>(TableFactory.Get<TblDs_UserfieldDefaultValue>(), false);
            this.Add<DocumentSearch>(TableFactory.Get<TblDoc_DocumentSearch>(), false);
            this.Add<UserfieldFormatRule>(TableFactory.Get<TblDs_UserfieldFormatRule>(), false);           
        }

        /// <summary>
        /// Declares links between already registered mappings. Get&lt;T&gt;() returns the mapping
        /// for T so calls can be chained. References takes a column on T's own table that points to
        /// the referenced object, while HasMany takes a column on the child's table that points
        /// back to T. Some calls pass named options (updateable, isNullable, isReferenceIdIsLong)
        /// straight through to the base class.
        /// </summary>
        public override void SetUpRelationships()
        {
            // Tables used by more than one link below are fetched once into locals; tables needed
            // by a single link are fetched inline instead.
            var usrPrjUser = TableFactory.Get<TblUsr_PrjUser>();
            var usrPrjCompany = TableFactory.Get<TblUsr_PrjCompany>();
            var prjUserSecurity = TableFactory.Get<TblUsr_PrjUser_Security>();
            var prjRoleSecruity = TableFactory.Get<TblUsr_PrjRole_Security>();
            var prjCompanySecurity = TableFactory.Get<TblUsr_PrjCompany_Security>();
            var prjDocSettingSecurity = TableFactory.Get<TblDs_PrjDocSetting_Security>();
            var prjDocSetting = TableFactory.Get<TblDs_PrjDocSetting>();
            var prjDocSettingDocStatus = TableFactory.Get<TblDs_PrjDocSettingDocStatus>();
            var prjDocSettingUserFIeld = TableFactory.Get<TblDs_PrjDocSettingUF>();
            var docSetting = TableFactory.Get<TblDs_DocumentSetting>();
            var doc = TableFactory.Get<TblDoc_Document>();
            var docSecurity = TableFactory.Get<TblDoc_Document_Security>();
            var prjDocSettingUfsecurity = TableFactory.Get<TblDs_PrjDocSettingUF_Security>();
            var favoriteCriterion = TableFactory.Get<TblSrch_FavoriteCriterion>();
            var revision = TableFactory.Get<TblReg_Revision>();
            var statusApprover = TableFactory.Get<TblDs_StatusApprover>();
            var prjEntitySecurity = TableFactory.Get<TblUsr_PrjEntity_Security>();
            var prjDocSettingDocStatusSecurity = TableFactory.Get<TblDs_PrjDocSettingDocStatus_Security>();

            // LoginInfo's ServerVersion property is resolved through the ColServerVersionId column
            // of the login-info table.
            Get<LoginInfo>().References<CxServerVersion>(x => x.ServerVersion, TableFactory.Get<TblUsr_LoginInfo>().ColServerVersionId);

            // A session points to both a project user and a login; only the PrjUser link passes
            // updateable: false.
            Get<CxSession>()
                .References<PrjUser>(x => x.PrjUser, TableFactory.Get<TblUsr_Session>().ColPrjUserId, updateable: false)
                .References<LoginInfo>(x => x.LoginInfo, TableFactory.Get<TblUsr_Session>().ColLoginInfoId);

            Get<GlobalUser>().References<Contact>(x => x.Contact, TableFactory.Get<TblUsr_GlobalUser>().ColContactId);

            // Each security mapping in this method references its parent object through a column
            // on the security table and passes updateable: false. For example, PrjUserSecurity
            // uses TblUsr_PrjUser_Security.ColPrjUserId.
            Get<PrjUserSecurity>()
                .References<PrjUser>(x => x.PrjUser, prjUserSecurity.ColPrjUserId, updateable: false);

            Get<PrjRoleSecurity>()
                .References<PrjRole>(x => x.PrjRole, prjRoleSecruity.ColPrjRoleId, updateable: false);

            // PrjUser holds four foreign-key columns on TblUsr_PrjUser. Only the project link
            // passes updateable: false; the GlobalUser, Contact and UserEmail links keep the base
            // default.
            Get<PrjUser>()
                .References<GlobalUser>(x => x.GlobalUser, usrPrjUser.ColGlobalUserId)
                .References<Contact>(x => x.Contact, usrPrjUser.ColContactId)
                .References<UserEmail>(x => x.UserEmail, usrPrjUser.ColUserEmailId)
                .References<CxProject>(x => x.Project, usrPrjUser.ColProjectId, updateable: false);

            Get<PrjCompanySecurity>()
                .References<PrjCompany>(x => x.PrjCompany, prjCompanySecurity.ColPrjCompanyId, updateable: false);
            // A project company links to a global company and a contact, and GlobalCompany below
            // links to a contact as well, so Contact is reachable from users and companies at both
            // levels.
            Get<PrjCompany>()
                .References<GlobalCompany>(x => x.GlobalCompany, usrPrjCompany.ColGlobalCompanyId)
                .References<Contact>(x => x.Contact, usrPrjCompany.ColContactId);

            Get<GlobalCompany>().References<Contact>(x => x.Contact, TableFactory.Get<TblUsr_GlobalCompany>().ColContactId);

            Get<FolderSecurity>()
                .References<Folder>(x => x.Folder, TableFactory.Get<TblDir_Folder_Security>().ColFolderId, updateable: false);

            Get<PrjDocSettingSecurity>()
                .References<PrjDocSetting>(x => x.PrjDocSetting, prjDocSettingSecurity.ColPrjDocSettingId, updateable: false);
            // PrjDocSetting combines two References with three HasMany lists; each list is keyed
            // by a ColPrjDocSettingId column on the child table (doc status, user field, status
            // approver), not on TblDs_PrjDocSetting.
            Get<PrjDocSetting>()
                .References<DocumentSetting>(x => x.DocumentSetting, prjDocSetting.ColDocumentSettingId)
                .References<CxProject>(x => x.Project, prjDocSetting.ColProjectId, updateable: false)
                .HasMany(x => x.PrjDocSettingDocStatusList, prjDocSettingDocStatus.ColPrjDocSettingId)
                .HasMany(x => x.PrjDocSettingUserFieldList, prjDocSettingUserFIeld.ColPrjDocSettingId)
                .HasMany(x => x.PrjDocSettingDocStatusApproverList, statusApprover.ColPrjDocSettingId);

            // DocumentSetting gathers five sub-settings, each through its own id column on
            // TblDs_DocumentSetting.
            Get<DocumentSetting>()
                .References<DocumentType>(x => x.DocumentType, docSetting.ColDocumentTypeId)
                .References<DocumentDefaults>(x => x.DocumentDefaults, docSetting.ColDocumentDefaultsId)
                .References<DocumentSettingDetails>(x => x.DocumentSettingDetails, docSetting.ColDocumentSettingDetailsId)
                .References<AddressingSetting>(x => x.AddressingSetting, docSetting.ColAddressingSettingId)
                .References<SpecialSetting>(x => x.SpecialSetting, docSetting.ColSpecialSettingID);

            // The UserField property is typed as UserFieldBase, so the column can point to a row
            // of any registered subtype.
            Get<PrjDocSettingUserField>()
                .References<UserFieldBase>(x => x.UserField, prjDocSettingUserFIeld.ColUserFieldBaseId);

            // OptionList is declared on the SelectableUserField subtype, keyed by
            // ColSelectableUserFieldId on TblDs_UserfieldOption, rather than on the base type.
            Get<SelectableUserField>()
                .HasMany(x => x.OptionList, TableFactory.Get<TblDs_UserfieldOption>().ColSelectableUserFieldId);

            // Default values and format rules hang off the base type, so every user-field subtype
            // shares these two lists.
            Get<UserFieldBase>()
                .HasMany(x => x.UserfieldDefaultValues, TableFactory.Get<TblDs_UserfieldDefaultValue>().ColUserfieldBaseId)
                .HasMany(x => x.UserfieldFormatRules, TableFactory.Get<TblDs_UserfieldFormatRule>().ColUserfieldBaseId);

            Get<PrjDocSettingDocStatus>()
                .References<DocumentStatus>(x => x.DocumentStatus, prjDocSettingDocStatus.ColDocumentStatusId);

            // The same TblDoc_Document_Security.ColDocumentId column is used here for the
            // child-to-parent link and below for CxDocument's DocumentSecurites list, so both
            // directions read one column.
            Get<DocumentSecurity>()
                .References<CxDocument>(x => x.Document, docSecurity.ColDocumentId, updateable: false);
            // DocumentSearch is referenced through doc.ColId, the document's own id column, so a
            // document and its search row share the same key. The six HasMany lists are each keyed
            // by ColDocumentId on their child table.
            Get<CxDocument>()
                .References<PrjDocSetting>(x => x.PrjDocSetting, doc.ColPrjDocSettingId, updateable: false)
                .References<PrjDocSettingDocStatus>(x => x.PrjDocSettingDocStatus, doc.ColPrjDocSettingDocStatusId, updateable: false)
                .References<DocumentSearch>(x => x.DocumentSearch, doc.ColId, updateable: false)
                .HasMany(x => x.UserFieldValues, TableFactory.Get<TblDoc_UserfieldValue>().ColDocumentId)
                .HasMany(x => x.FilteredLogs, TableFactory.Get<TblDoc_Log>().ColDocumentId)
                .HasMany(x => x.Addresses, TableFactory.Get<TblDoc_Addressee>().ColDocumentId)
                .HasMany(x => x.Attachments, TableFactory.Get<TblDoc_Attachment>().ColDocumentId)
                .HasMany(x => x.RelatedDocuments, TableFactory.Get<TblDoc_RelatedDocument>().ColDocumentId)
                .HasMany(x => x.DocumentSecurites, TableFactory.Get<TblDoc_Document_Security>().ColDocumentId);

            // A user-field value references a pin value through a column on its own table and owns
            // four child lists, each keyed by ColUserfieldValueId on the child table.
            Get<UserfieldValue>()
                .References<UserfieldPinValue>(x => x.UserfieldPinValue, TableFactory.Get<TblDoc_UserfieldValue>().ColUserfieldPinValueId, updateable: false)
                .HasMany(x => x.ContactPrjEntities, TableFactory.Get<TblDoc_ContactPrjEntityValue>().ColUserfieldValueId)
                .HasMany(x => x.UserfieldOptionValues, TableFactory.Get<TblDoc_UserfieldOptionValue>().ColUserfieldValueId)
                .HasMany(x => x.UserfieldDocumentValues, TableFactory.Get<TblDoc_UserfieldDocumentValue>().ColUserfieldValueId)
                .HasMany(x => x.UserfieldAttachmentValues, TableFactory.Get<TblDoc_UserfieldAttachValue>().ColUserfieldValueId);

            // Selected options point back to the UserFieldOption rows that
            // SelectableUserField.OptionList also loads.
            Get<UserfieldOptionValue>()
                .References<UserFieldOption>(x => x.UserfieldOption, TableFactory.Get<TblDoc_UserfieldOptionValue>().ColUserfieldOptionId, updateable: false);

            Get<PrjDocSettingUFSecurity>()
                .References<PrjDocSettingUserField>(x => x.PrjDocSettingUserField, prjDocSettingUfsecurity.ColPrjDocSettingUFId, updateable: false);

            // Favourite criteria are found by ColFavouriteId on TblSrch_FavoriteCriterion.
            Get<Favourite>()
                .HasMany(x => x.Criterions, favoriteCriterion.ColFavouriteId);

            // SyncRequest owns object-id rows; SyncTask below points back to the request and owns
            // its items, giving request, task, item as the chain.
            Get<SyncRequest>()
                .HasMany(x => x.SyncTaskObjectIds, TableFactory.Get<TblSync_SyncTaskObjectId>().ColSyncRequestId);

            Get<SyncTask>()
                .References<SyncRequest>(x => x.SyncRequest, TableFactory.Get<TblSync_SyncTask>().ColSyncRequestId, updateable: false)
                .HasMany(x => x.SyncItems, TableFactory.Get<TblSync_SyncItem>().ColSyncTaskId);

            // RevisionSecurity follows the same parent-link pattern as the other security
            // mappings.
            Get<RevisionSecurity>()
                .References<Revision>(x => x.Revision, TableFactory.Get<TblReg_Revision_Security>().ColRevisionId, updateable: false);

            // RegisterDoc and TransmittalDoc are the two Revision links that pass isNullable: true
            // and isReferenceIdIsLong: true instead of updateable: false. Together with
            // RegisterDoc.Document below, these are the only three References in this method that
            // use those options.
            Get<Revision>()
                .References<CxFileInfo>(x => x.FileInfo, revision.ColFileInfoId, updateable: false)
                .References<RegisterDoc>(x => x.RegisterDoc, revision.ColRegisterDocId, isNullable: true, isReferenceIdIsLong: true)
                .References<TransmittalDoc>(x => x.TransmittalDoc, revision.ColTransmittalDocId, isNullable: true, isReferenceIdIsLong: true)
                .References<RevisionStatus>(x => x.Status, revision.ColRevisionStatusId, updateable: false);

            // The Folder link keeps the base defaults, while the Document link is marked nullable
            // with a long id.
            Get<RegisterDoc>()
                .References<Folder>(x => x.Folder, TableFactory.Get<TblReg_RegisterDoc>().ColFolderId)
                .References<CxDocument>(x => x.Document, TableFactory.Get<TblReg_RegisterDoc>().ColDocumentId, isNullable: true, isReferenceIdIsLong: true);

            // The PrjEntity reference is read from the ColUserGroupId column of
            // TblUsr_PrjEntity_Security.
            Get<PrjEntitySecurity>()
                .References<PrjEntity>(x => x.PrjEntity, prjEntitySecurity.ColUserGroupId, updateable: false);

            // Status security rows point to the project-setting status they guard.
            Get<PrjDocSettingDocStatusSecurity>()
                .References<PrjDocSettingDocStatus>(x => x.PrjDocSettingDocStatus, prjDocSettingDocStatusSecurity.ColPrjDocSettingDocStatusId, updateable: false);

            // The property names statusAction here and planSetting below are lowercase and must
            // match the object members as written.
            Get<StatusActionSecurity>()
                .References<StatusAction>(x => x.statusAction, TableFactory.Get<TblDs_StatusAction_Security>().ColStatusActionId, updateable: false);

            // Category is resolved as a UserFieldOption through ColCategoryId, and the setting
            // through ColSettingId, both on TblDef_DefectPlan.
            Get<RevisionPlan>()
                .References<PlanSetting>(x => x.planSetting, TableFactory.Get<TblDef_DefectPlan>().ColSettingId, updateable: false)
                .References<UserFieldOption>(x => x.Category, TableFactory.Get<TblDef_DefectPlan>().ColCategoryId, updateable: false);

            // Both annotation types link to the same CxDocument type, each through the
            // ColDocumentId of its own table.
            Get<Annotation>()
                .References<CxDocument>(x => x.Document, TableFactory.Get<TblReg_Annotation>().ColDocumentId, updateable: false);

            Get<CxAnnotation>()
                .References<CxDocument>(x => x.Document, TableFactory.Get<TblReg_CxAnnotation>().ColDocumentId, updateable: false);
            // Last link: workflow security rows point to their FormWorkflow, following the same
            // pattern as the other security mappings.
            Get<FormWorkflowSecurity>()
                .References<FormWorkflow>(x => x.FormWorkflow, TableFactory.Get<TblDoc_FormWorkflowSecurity>().ColFormWorkflowId, updateable: false);
        }
    }
}
