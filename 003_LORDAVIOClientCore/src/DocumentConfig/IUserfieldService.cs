/*
 * Declares the user field contract for callers and repeats the user field repository's members.
 * The only additions are GetUserfieldOptionsByCode and default values on
 * DeleteAnnonationsByCondition. Callers read option lists, user fields, their security and
 * type-specific details. They also manage plan settings, revision plans, annotations and
 * signatures. Annotation and signature ids come from next-id queries before saving.
 */
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.DocumentConfig
{
    public interface IUserfieldService
    {
        IList<UserFieldOption> GetUserfieldOptions(int prjDocSettingId, bool includeNotViewable = false);
        IList<UserFieldOption> GetUserfieldOptionsByUserfieldId(int userfieldId, bool resetOptions = true);
        /// <summary>
        /// Unlike the other option queries, this one filters a list the caller supplies, by option
        /// code and user field type, rather than loading by id.
        /// </summary>
        IList<UserFieldOption> GetUserfieldOptionsByCode(IList<UserFieldOption> optionList, string userfieldOptionCode, UserFieldType userFieldType);

        IList<PrjDocSettingUserField> GetUserfields(int prjDocSettingId, bool includeNotViewable = false);
        /// <summary>
        /// The multi-setting overload has no includeNotViewable flag.
        /// </summary>
        IList<PrjDocSettingUserField> GetUserfields(List<int> prjDocSettingIds);

        PrjDocSettingUserField GetPrjDocSettingUserfieldById(int prjDocSettingUFId);

        PrjDocSettingUserField GetPrjDocSettingUserfield(int prjDocSettingId, string ufCode);

        ContactDisplayType GetContactUserFieldDisplayType(int userFieldId);

        string GetDateUserFieldDisplayFormat(int userFieldId);

        PrjDocSettingUFSecurity GetPrjDocSettingUFSecurity(int userFieldId);

        /// <summary>
        /// Save the cx default info.
        /// </summary>
        /// <param name="defectSetting"></param>
        void SavePlanSetting(PlanSetting defectSetting);

        void SaveRevisionPlan(RevisionPlan defectPlan);

        void DeleteRevisionPlan(int id);

        IList<RevisionPlan> GetRevisionPlan();

        /// <summary>
        /// Get the default info.
        /// </summary>
        PlanSetting GetPlanSetting();

        /// <summary>
        /// checkSameSource defaults to true, as in the repository.
        /// </summary>
        RevisionPlan GetRevisionPlan(Revision revision, bool checkSameSource = true);

        void DeleteAnnotations(int revisionId);

        /// <summary>
        /// isSaveLocal defaults to true.
        /// </summary>
        void SaveAnnotation(CxAnnotation annotation, bool isSaveLocal = true);

        IList<CxAnnotation> GetAnnotations(int revisionId);

        IList<CxAnnotation> GetAnnotationsByDocumentId(long documentId);

        int GetNextAnnotationId();

        long GetRevisionPlanLastTimestamp();

        /// <summary>
        /// Defaults to AnnotationCreatedType.Local and a null onlyPin, while the repository
        /// declares no defaults. Calls through this interface may therefore omit both. A null
        /// onlyPin is distinct from false.
        /// </summary>
        void DeleteAnnonationsByCondition(int revisionId, AnnotationCreatedType deleteType = AnnotationCreatedType.Local, bool? onlyPin = null);

        void DeletePinAnnotations(List<CxAnnotation> pinAnnotations);

        long GetAnnotationLastTimestampByRevisionId(int revisionId);
        void SaveUserSignature(UserSignature userSignature);
        IList<UserSignature> GetUserSignature(int globalUserId);
        IList<SignatureUserField> GetSignatureUserFields(List<int> userFieldIds);

        int GetNextSignatureId();

        /// <summary>
        /// prjDocSettingUFId defaults to 0.
        /// </summary>
        GPSUserField GetGpsUserfieldById(int baseUserfieldId, int prjDocSettingUFId = 0);

        CalculationField GetCalculationUserfieldById(int baseUserfieldId);

        NumericUserField GetNumericUserfieldById(int baseUserfieldId);
        List<PrjDocSettingUserField> GetPrjDocSettingUserFields(List<int> baseUserfieldIds);
        List<DocListUserField> GetDocListUFByIds(List<int> baseUserfieldIds);
    }
}
