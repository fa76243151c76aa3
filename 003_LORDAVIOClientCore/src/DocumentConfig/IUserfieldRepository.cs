/*
 * Declares the storage contract for a setting's user fields and several related stores. These are
 * option lists, security, type-specific user field details, plan settings, revision plans, plan
 * annotations and user signatures. Lookups take either a setting id, a user field id or a base
 * user field id, depending on the member. Annotation and signature ids come from next-id queries.
 * Annotation deletes can target a revision, a creation type with an optional pin filter, or an
 * explicit list.
 */
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.DocumentConfig
{
    public interface IUserfieldRepository
    {
        /// <summary>
        /// Will return all the status which is Active
        /// </summary>
        /// <param name="prjDocSettingId"></param>
        IList<UserFieldOption> GetUserfieldOptions(int prjDocSettingId, bool includeNotViewable = false);

        /// <summary>
        /// resetOptions defaults to true.
        /// </summary>
        IList<UserFieldOption> GetUserfieldOptionsByUserfieldId(int userfieldId, bool resetOptions = true);

        /// <summary>
        /// Will return all the status which is Active
        /// </summary>
        /// <param name="prjDocSettingId"></param>
        IList<PrjDocSettingUserField> GetUserfields(int prjDocSettingId, bool includeNotViewable = false);

        /// <summary>
        /// Batch overload taking a List&lt;int&gt; of setting ids, with no includeNotViewable flag.
        /// </summary>
        IList<PrjDocSettingUserField> GetUserfields(List<int> prjDocSettingIds);

        PrjDocSettingUserField GetPrjDocSettingUserfieldById(int prjDocSettingUFId);

        /// <summary>
        /// Finds one user field by setting id plus a string ufCode, instead of by its own id.
        /// </summary>
        PrjDocSettingUserField GetPrjDocSettingUserfield(int prjDocSettingId, string ufCode);

        ContactDisplayType GetContactUserFieldDisplayType(int userFieldId);

        string GetDateUserFieldDisplayFormat(int userFieldId);

        PrjDocSettingUFSecurity GetPrjDocSettingUFSecurity(int userFieldId);

        void SavePlanSetting(PlanSetting defectSetting);

        PlanSetting GetPlanSetting();

        void SaveRevisionPlan(RevisionPlan defectPlan);

        void DeleteRevisionPlan(int id);

        IList<RevisionPlan> GetRevisionPlan();

        void DeleteAnnotations(int revisionId);

        /// <summary>
        /// isSaveLocal defaults to true here, the opposite of the document service's SaveDocument
        /// default.
        /// </summary>
        void SaveAnnotation(CxAnnotation annotation, bool isSaveLocal = true);

        IList<CxAnnotation> GetAnnotations(int revisionId);

        IList<CxAnnotation> GetAnnotationsByDocumentId(long documentId);

        int GetNextAnnotationId();

        long GetRevisionPlanLastTimestamp();

        /// <summary>
        /// No defaults here, so callers pass all three arguments. onlyPin is a nullable bool, so
        /// null is a third choice separate from true and false.
        /// </summary>
        void DeleteAnnonationsByCondition(int revisionId, AnnotationCreatedType deleteType, bool? onlyPin);

        void DeletePinAnnotations(List<CxAnnotation> pinAnnotations);

        /// <summary>
        /// checkSameSource defaults to true.
        /// </summary>
        RevisionPlan GetRevisionPlan(Revision revision, bool checkSameSource = true);

        long GetAnnotationLastTimestampByRevisionId(int revisionId);

        void SaveUserSignature(UserSignature userSignature);
        IList<UserSignature> GetUserSignature(int globalUserId);

        IList<SignatureUserField> GetSignatureUserFields(List<int> userFieldIds);

        int GetNextSignatureId();

        /// <summary>
        /// prjDocSettingUFId defaults to 0 when only the base id is given.
        /// </summary>
        GPSUserField GetGpsUserfieldById(int baseUserfieldId, int prjDocSettingUFId = 0);

        CalculationField GetCalculationUserfieldById(int baseUserfieldId);

        NumericUserField GetNumericUserfieldById(int baseUserfieldId);
        List<PrjDocSettingUserField> GetPrjDocSettingUserFields(List<int> baseUserfieldIds);
        /// <summary>
        /// Returns DocListUserField rather than PrjDocSettingUserField for the same kind of base id
        /// list.
        /// </summary>
        List<DocListUserField> GetDocListUFByIds(List<int> baseUserfieldIds);
    }
}
