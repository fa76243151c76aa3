/*
 * Serves user field configuration for document settings, along with plan settings, revision plans,
 * annotations, signatures and typed user field lookups, all read from or written to the injected
 * IUserfieldRepository. Almost every method forwards its arguments unchanged and returns the
 * repository's result. GetUserfieldOptionsByCode is the one with its own logic: it turns an option
 * code string into the option paths it covers and picks matching options from a list the caller
 * supplies, without touching the repository.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.DocumentConfig
{
    public class UserfieldService : IUserfieldService
    {
        /// <summary>
        /// Assigned only in the constructor; derived classes read it through Repository.
        /// </summary>
        private IUserfieldRepository _userfieldRepository;
        protected IUserfieldRepository Repository { get => _userfieldRepository; }

        public UserfieldService(IUserfieldRepository userfieldRepository)
        {
            _userfieldRepository = userfieldRepository;
        }

        public IList<UserFieldOption> GetUserfieldOptions(int prjDocSettingId, bool includeNotViewable = false)
        {
            return _userfieldRepository.GetUserfieldOptions(prjDocSettingId, includeNotViewable);
        }

        /// <summary>
        /// resetOptions defaults to true and is passed through; its effect is decided by the
        /// repository.
        /// </summary>
        public IList<UserFieldOption> GetUserfieldOptionsByUserfieldId(int userfieldId, bool resetOptions = true)
        {
            return _userfieldRepository.GetUserfieldOptionsByUserfieldId(userfieldId, resetOptions);
        }

        public IList<PrjDocSettingUserField> GetUserfields(int prjDocSettingId, bool includeNotViewable = false)
        {
            return _userfieldRepository.GetUserfields(prjDocSettingId, includeNotViewable);
        }

        public IList<PrjDocSettingUserField> GetUserfields(List<int> prjDocSettingIds)
        {
            return _userfieldRepository.GetUserfields(prjDocSettingIds);
        }

        public PrjDocSettingUserField GetPrjDocSettingUserfieldById(int prjDocSettingUFId)
        {
            return _userfieldRepository.GetPrjDocSettingUserfieldById(prjDocSettingUFId);
        }

        public LORDAVIO.Client.Connector.CXApi.PrjDocSettingUserField GetPrjDocSettingUserfield(int prjDocSettingId, string ufCode)
        {
            return _userfieldRepository.GetPrjDocSettingUserfield(prjDocSettingId, ufCode);
        }

        public ContactDisplayType GetContactUserFieldDisplayType(int userFieldId)
        {
            return _userfieldRepository.GetContactUserFieldDisplayType(userFieldId);
        }

        public string GetDateUserFieldDisplayFormat(int userFieldId)
        {
            return _userfieldRepository.GetDateUserFieldDisplayFormat(userFieldId);
        }

        public PrjDocSettingUFSecurity GetPrjDocSettingUFSecurity(int userFieldId)
        {
           return _userfieldRepository.GetPrjDocSettingUFSecurity(userFieldId);
        }

        /// <summary>
        /// Returns a new empty list when the code is null or empty, before optionList is used. For
        /// MultipleChoiceOptionList, the code is read as a slash-separated path and expanded to
        /// every prefix: "/A/B" gives "/A" and "/A/B", so options at each of those paths are
        /// returned. Any other type matches the code as a single path. Matching ignores case, and
        /// the results are sorted by Level, ascending.
        /// </summary>
        public IList<UserFieldOption> GetUserfieldOptionsByCode(IList<UserFieldOption> optionList, string userfieldOptionCode, UserFieldType userFieldType)
        {
            List<string> userfieldOptionCodes = new List<string>();

            if (string.IsNullOrEmpty(userfieldOptionCode))
            {
                return new List<UserFieldOption>();
            }

            if (userFieldType == UserFieldType.MultipleChoiceOptionList)
            {
                // Empty segments are skipped, so a leading, trailing or doubled slash adds
                // nothing: "A//B/" still gives "/A" and "/A/B".
                foreach (var item in userfieldOptionCode.Split('/'))
                {
                    if (item != string.Empty)
                    {
                        string code = "/" + item;
                        // Each new code extends the last one added, building cumulative prefixes;
                        // the first segment starts the chain.
                        if (userfieldOptionCodes.Count == 0)
                        { 
                            userfieldOptionCodes.Add(code);
                        }
                        else
                        {
                            userfieldOptionCodes.Add(userfieldOptionCodes.ElementAt(userfieldOptionCodes.Count - 1) + code);
                        } 
                    }
                }
            }
            else
            {
                // Used as is, so for these types a code containing slashes is matched whole rather
                // than split.
                userfieldOptionCodes.Add(userfieldOptionCode);
            }

            // Uppercased here, and Path is uppercased in the filter below, which makes the
            // comparison case-insensitive: "/a" matches an option whose Path is "/A".
            userfieldOptionCodes = userfieldOptionCodes.Select(x => x.ToUpper()).ToList();

            // Keeps options in optionList order. All options sharing a matching Path are kept, and
            // a code with no matching option simply contributes nothing.
            var customDefinedList = optionList.Where(option => userfieldOptionCodes.Contains(option.Path.ToUpper())).ToList();


            // OrderBy is stable, so options with equal Level keep their optionList order.
            return customDefinedList.OrderBy(x => x.Level).ToList();
        }

        public void SavePlanSetting(PlanSetting defectSetting)
        {
           _userfieldRepository.SavePlanSetting(defectSetting);
        }

        public PlanSetting GetPlanSetting()
        {
            return _userfieldRepository.GetPlanSetting();
        }

        public void SaveRevisionPlan(RevisionPlan defectPlan)
        {
            _userfieldRepository.SaveRevisionPlan(defectPlan);
        }

        public void DeleteRevisionPlan(int id)
        {
            _userfieldRepository.DeleteRevisionPlan(id);
        }

        public IList<RevisionPlan> GetRevisionPlan()
        {
            return _userfieldRepository.GetRevisionPlan();
        }

        public void DeleteAnnotations(int revisionId)
        {
            _userfieldRepository.DeleteAnnotations(revisionId);
        }

        /// <summary>
        /// isSaveLocal defaults to true here, unlike SaveAttachment and SaveDocument, where it
        /// defaults to false.
        /// </summary>
        public void SaveAnnotation(CxAnnotation annotation, bool isSaveLocal = true)
        {
            _userfieldRepository.SaveAnnotation(annotation, isSaveLocal);
        }

        public IList<CxAnnotation> GetAnnotations(int revisionId)
        {
            return _userfieldRepository.GetAnnotations(revisionId);
        }

        public IList<CxAnnotation> GetAnnotationsByDocumentId(long documentId)
        {
            return _userfieldRepository.GetAnnotationsByDocumentId(documentId);
        }

        public int GetNextAnnotationId()
        {
            return _userfieldRepository.GetNextAnnotationId();
        }

        public long GetRevisionPlanLastTimestamp()
        {
            return _userfieldRepository.GetRevisionPlanLastTimestamp();
        }

        /// <summary>
        /// onlyPin is nullable and reaches the repository as given, null included; deleteType
        /// selects by AnnotationCreatedType.
        /// </summary>
        public void DeleteAnnonationsByCondition(int revisionId, AnnotationCreatedType deleteType, bool? onlyPin)
        {
            _userfieldRepository.DeleteAnnonationsByCondition(revisionId, deleteType, onlyPin);
        }

        public void DeletePinAnnotations(List<CxAnnotation> pinAnnotations)
        {
            _userfieldRepository.DeletePinAnnotations(pinAnnotations);
        }

        /// <summary>
        /// An overload of the parameterless GetRevisionPlan: this one takes a Revision and
        /// checkSameSource (default true) and returns a single plan instead of a list.
        /// </summary>
        public RevisionPlan GetRevisionPlan(Revision revision, bool checkSameSource = true)
        {
            return _userfieldRepository.GetRevisionPlan(revision, checkSameSource);
        }

        public long GetAnnotationLastTimestampByRevisionId(int revisionId)
        {
            return _userfieldRepository.GetAnnotationLastTimestampByRevisionId(revisionId);
        }

        public void SaveUserSignature(UserSignature userSignature)
        {
            _userfieldRepository.SaveUserSignature(userSignature);
        }

        public IList<UserSignature> GetUserSignature(int globalUserId)
        {
            return _userfieldRepository.GetUserSignature(globalUserId);
        }

        public IList<SignatureUserField> GetSignatureUserFields(List<int> userFieldIds)
        {
          return _userfieldRepository.GetSignatureUserFields(userFieldIds);
        }

        public int GetNextSignatureId()
        {
           return  _userfieldRepository.GetNextSignatureId();
        }

        /// <summary>
        /// prjDocSettingUFId defaults to 0 and is forwarded as 0 when omitted.
        /// </summary>
        public GPSUserField GetGpsUserfieldById(int baseUserfieldId, int prjDocSettingUFId = 0)
        {
            return _userfieldRepository.GetGpsUserfieldById(baseUserfieldId, prjDocSettingUFId);
        }

        public CalculationField GetCalculationUserfieldById(int baseUserfieldId)
        {
            return _userfieldRepository.GetCalculationUserfieldById(baseUserfieldId);
        }
        
        public NumericUserField GetNumericUserfieldById(int baseUserfieldId)
        {
            return _userfieldRepository.GetNumericUserfieldById(baseUserfieldId);
        }

        public List<DocListUserField> GetDocListUFByIds(List<int> baseUserfieldIds)
        {
            return _userfieldRepository.GetDocListUFByIds(baseUserfieldIds);
        }
        
        public List<PrjDocSettingUserField> GetPrjDocSettingUserFields(List<int> baseUserfieldIds)
        {
            return _userfieldRepository.GetPrjDocSettingUserFields(baseUserfieldIds);
        }
    }
}
