/*
 * Registers the table scripts by overriding AddScripts from TableScriptManagerBase, which supplies
 * the Add methods used here. Each call pairs a table type with a script object, and the calls are
 * grouped by area: users, documents, document settings, search, sync, registers and a final block.
 * Two of the calls use the generic TableScript<T> rather than a named script class. What the base
 * does with these registrations, and whether their order matters, is decided in the base and not
 * here.
 */
using LORDAVIO.Client.Core.DB.Script;
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
namespace LORDAVIO.Mobile.Common;

public class ScriptManager : TableScriptManagerBase
{
    /// <summary>
    /// Each line is one registration, so a new table needs its own Add call in this method, with
    /// its type argument and its script class naming the same table.
    /// </summary>
    protected override void AddScripts()
    {
        //User
        Add<TblUsr_Session>(new TblUsr_Session_Script());
        // The type argument fixes which table the script belongs to. For example,
        // Add<TblPrj_Project> takes a TblPrj_Project_Script, and the same Tbl/_Script naming holds
        // for every generic Add call in this method.
        Add<TblPrj_Project>(new TblPrj_Project_Script());
        Add<TblUsr_PrjRole>(new TblUsr_PrjRole_Script());
        Add<TblUsr_PrjRole_Security>(new TblUsr_PrjRole_Security_Script());
        Add<TblUsr_PrjCompany>(new TblUsr_PrjCompany_Script());
        Add<TblUsr_PrjCompany_Security>(new TblUsr_PrjCompany_Security_Script());
        Add<TblUsr_GlobalCompany>(new TblUsr_GlobalCompany_Script());
        Add<TblUsr_PrjUser>(new TblUsr_PrjUser_Script());
        Add<TblUsr_UserEmail>(new TblUsr_UserEmail_Script());
        Add<TblUsr_ClientError>(new TblUsr_ClientError_Script());
        // TblUsr_PrjUser_Security comes a few lines after TblUsr_PrjUser rather than directly
        // after it, as the role and company security tables do, so neighbouring lines are not
        // always a table and its security table.
        Add<TblUsr_PrjUser_Security>(new TblUsr_PrjUser_Security_Script());
        Add<TblUsr_GlobalUser>(new TblUsr_GlobalUser_Script());
        Add<TblUsr_ContactInfo>(new TblUsr_ContactInfo_Script());

        //Document
        Add<TblDoc_Addressee>(new TblDoc_Addressee_Script());
        Add<TblDoc_Attachment>(new TblDoc_Attachment_Script());
        Add<TblDoc_Document>(new TblDoc_Document_Script());
        Add<TblDoc_Document_Security>(new TblDoc_Document_Security_Script());
        Add<TblDoc_Log>(new TblDoc_Log_Script());
        Add<TblDir_Folder>(new TblDir_Folder_Script());
        // TblUsr_Timestamp sits among the document and folder tables despite its TblUsr prefix.
        // The group comments are only a reading aid and have no effect on registration.
        Add<TblUsr_Timestamp>(new TblUsr_Timestamp_Script());
        Add<TblDir_Folder_Security>(new TblDir_Folder_Security_Script());

        //Document Setting
        Add<TblDs_PrjDocSetting>(new TblDs_PrjDocSetting_Script());
        Add<TblDs_DocumentSetting>(new TblDs_DocumentSetting_Script());
        Add<TblDs_PrjDocSetting_Security>(new TblDs_PrjDocSetting_Security_Script());
        Add<TblDs_PrjDocSettingUF>(new TblDs_PrjDocSettingUF_Script());
        // TblDS_UserfieldBase has a capital S in its prefix, unlike the other TblDs tables, and
        // the type and its script must be written with that exact casing.
        Add<TblDS_UserfieldBase>(new TblDS_UserfieldBase_Script());
        Add<TblDs_PrjDocSettingUF_Security>(new TblDs_PrjDocSettingUF_Security_Script());
        Add<TblDs_PrjDocSettingDocStatus>(new TblDs_PrjDocSettingDocStatus_Script());
        Add<TblDs_DocumentStatus>(new TblDs_DocumentStatus_Script());
        Add<TblDs_PrjDocSettingDocStatus_Security>(new TblDs_PrjDocSettingDocStatus_Security_Script());
        Add<TblDs_DocumentType>(new TblDs_DocumentType_Script());
        Add<TblDs_DocumentDefaults>(new TblDs_DocumentDefaults_Script());
        Add<TblDs_DocumentSettingDetails>(new TblDs_DocumentSettingDetails_Script());
        Add<TblDs_AddressingSetting>(new TblDs_AddressingSetting_Script());
        Add<TblDs_SpecialSetting>(new TblDs_SpecialSetting_Script());
        Add<TblDs_ContactUF>(new TblDs_ContactUF_Script());
        Add<TblDs_DateUF>(new TblDs_DateUF_Script());
        Add<TblDs_NumericUF>(new TblDs_NumericUF_Script());
        Add<TblDs_SelectableUF>(new TblDs_SelectableUF_Script());
        Add<TblDs_UserfieldOption>(new TblDs_UserfieldOption_Script());

        //Search
        Add<TblSrch_Favorite>(new TblSrch_Favorite_Script());
        Add<TblSrch_FavoriteCriterion>(new TblSrch_FavoriteCriterion_Script());

        //Other table
        Add<TblDoc_DocumentField>(new TblDoc_DocumentField_Script());
        Add<TblDoc_RelatedDocument>(new TblDoc_RelatedDocument_Script());

        Add<TblDoc_Notification>(new TblDoc_Notification_Script());

        //Sync
        Add<TblSync_SyncItem>(new TblSync_SyncItem_Script());
        Add<TblSync_SyncRequest>(new TblSync_SyncRequest_Script());
        Add<TblSync_SyncTask>(new TblSync_SyncTask_Script());
        Add<TblSync_SyncTaskObjectId>(new TblSync_SyncTaskObjectId_Script());
        // From here to the Register heading, the types carry Bl, Usr, Ds and Dir prefixes even
        // though they sit under the Sync comment.
        Add<TblBl_ServerVersion>(new TblBl_ServerVersion_Script());
        Add<TblUsr_LoginInfo>(new TblUsr_LoginInfo_Script());
        Add<TblDs_StatusApprover>(new TblDs_StatusApprover_Script());
        Add<TblDir_FileInfo>(new TblDir_FileInfo_Script());
        
        //Register
        Add<TblReg_RegisterDoc>(new TblReg_RegisterDoc_Script());
        Add<TblReg_Revision>(new TblReg_Revision_Script());
        Add<TblReg_Revision_Security>(new TblReg_Revision_Security_Script());
        Add<TblReg_RevisionStatus>(new TblReg_RevisionStatus_Script());

        //Client hard code
        Add(new TableScript<TblUsr_TransmittalDoc>());
        Add(new TableScript<TblUsr_SelectedDocCode>());

        // TblUsr_TransmittalDoc was already given a generic TableScript three lines up and gets
        // its named script here as well, while TblUsr_SelectedDocCode keeps only the generic one.
        // Which of the two TransmittalDoc entries applies depends on how the base Add handles a
        // second entry for the same type.
        Add<TblUsr_TransmittalDoc>(new TblUsr_TransmittalDoc_Script());
        Add<TblUsr_PrjEntity>(new TblUsr_PrjEntity_Script());
        Add<TblUsr_PrjEntity_Security>(new TblUsr_PrjEntity_Security_Script());
        Add<TblUsr_PrjEntityMember>(new TblUsr_PrjEntityMember_Script());
        Add<TblUsr_Distribution>(new TblUsr_Distribution_Script());
        Add<TblReg_RevisionType>(new TblReg_RevisionType_Script());
        Add<TblReg_RevisionDiscipline>(new TblReg_RevisionDiscipline_Script());
        Add<TblDoc_UserfieldValue>(new TblDoc_UserfieldValue_Script());
        Add<TblDoc_UserfieldBigTextValue>(new TblDoc_UserfieldBigTextValue_Script());
        Add<TblDoc_UserfieldOptionValue>(new TblDoc_UserfieldOptionValue_Script());
        Add<TblDoc_UserfieldAttachValue>(new TblDoc_UserfieldAttachValue_Script());
        Add<TblDoc_UserfieldDocumentValue>(new TblDoc_UserfieldDocumentValue_Script());
        Add<TblDoc_ContactPrjEntityValue>(new TblDoc_ContactPrjEntityValue_Script());
        Add<TblDs_DocListUF>(new TblDs_DocListUF_Script());
        Add<TblDs_StatusAction>(new TblDs_StatusAction_Script());
        Add<TblDs_StatusAction_Security>(new TblDs_StatusAction_Security_Script());
        Add<TblDef_DefectPlan>(new TblDef_DefectPlan_Script());
        Add<TblDef_DefectSetting>(new TblDef_DefectSetting_Script());
        Add<TblReg_Annotation>(new TblReg_Annotation_Script());
        Add<TblReg_CxAnnotation>(new TblReg_CxAnnotation_Script());
        Add<TblDoc_RecentlyCreatePrjDocSetting>(new TblDoc_RecentlyCreatePrjDocSetting_Script());
        Add<TblDoc_RecentlyCreateDocument>(new TblDoc_RecentlyCreateDocument_Script());
        Add<TblDs_FormLayout>(new TblDs_FormLayout_Script());
        Add<TblDs_SignatureUF>(new TblDs_SignatureUF_Script());
        // Tblusr_UserSignature has a lowercase u in its prefix, and its script class uses the same
        // spelling.
        Add<Tblusr_UserSignature>(new Tblusr_UserSignature_Script());
        Add<TblDs_GPSUF>(new TblDs_GPSUF_Script());
        Add<TblDs_CalculationUF>(new TblDs_CalculationUF_Script());
        Add<TblDoc_UserfieldPinValue>(new TblDoc_UserfieldPinValue_Script());
        Add<TblDs_DocumentStatusGroup>(new TblDs_DocumentStatusGroup_Script());
        Add<TblDoc_FormWorkflow>(new TblDoc_FormWorkflow_Script());
        Add<TblDoc_FormWorkflowSecurity>(new TblDoc_FormWorkflowSecurity_Script());
        Add<TblUsr_ExternalUser>(new TblUsr_ExternalUser_Script());
        Add<TblDs_UserfieldDefaultValue>(new TblDs_UserfieldDefaultValue_Script());
        Add<TblDoc_DocumentSearch>(new TblDoc_DocumentSearch_Script());
        // This is the last registration. Before adding a new table after it, search this method
        // for that type, because TblUsr_TransmittalDoc shows that one type can appear more than
        // once.
        Add<TblDs_UserfieldFormatRule>(new TblDs_UserfieldFormatRule_Script());
    }
}
