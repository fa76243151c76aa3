// The stand-in for the remote CXApi service: its data, held in memory and loaded at start from
// data.json (accounts with passwords, and per project its users, companies, roles, groups,
// distribution list, folders, form settings, documents, revisions and their files), and the versions it gives out.
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using LORDAVIO.Client.Connector.CXApi;
using Newtonsoft.Json;

namespace LORDAVIO.Stubs.CXApiServer
{
    /// <summary>A person who can sign in; GlobalUserId ties the account to its PrjUser in each project.</summary>
    public class Account
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public int GlobalUserId { get; set; }
    }

    /// <summary>What one project user may see; a list left out means all of the project.</summary>
    public class Access
    {
        public List<int> PrjDocSettingIds { get; set; }
        public List<int> FolderIds { get; set; }
        public List<int> PrjRoleIds { get; set; }
    }

    /// <summary>One project and everything in it.</summary>
    public class ProjectData
    {
        public CxProject Project { get; set; }
        public List<PrjUser> PrjUsers { get; set; } = new List<PrjUser>();
        public List<PrjCompany> PrjCompanies { get; set; } = new List<PrjCompany>();
        public List<PrjRole> PrjRoles { get; set; } = new List<PrjRole>();
        public List<PrjEntity> UserGroups { get; set; } = new List<PrjEntity>();
        public List<Distribution> DistributionList { get; set; } = new List<Distribution>();
        public List<ExternalUser> ExternalUsers { get; set; } = new List<ExternalUser>();
        public List<Folder> Folders { get; set; } = new List<Folder>();
        public List<PrjDocSetting> PrjDocSettings { get; set; } = new List<PrjDocSetting>();
        public List<FormLayout> FormLayouts { get; set; } = new List<FormLayout>();
        public List<CxDocument> Documents { get; set; } = new List<CxDocument>();
        public List<CxDocumentLog> DocumentLogs { get; set; } = new List<CxDocumentLog>();
        public List<Notification> Notifications { get; set; } = new List<Notification>();
        public List<Revision> Revisions { get; set; } = new List<Revision>();
        public List<RevisionStatus> RevisionStatuses { get; set; } = new List<RevisionStatus>();
        public List<DocRevisionType> RevisionTypes { get; set; } = new List<DocRevisionType>();
        public List<RevisionDiscipline> RevisionDisciplines { get; set; } = new List<RevisionDiscipline>();
        public List<RevisionPlan> RevisionPlans { get; set; } = new List<RevisionPlan>();
        public List<CxAnnotation> Annotations { get; set; } = new List<CxAnnotation>();
        public PlanSetting PlanSetting { get; set; }
        public List<Folder> SavedSearchFolders { get; set; } = new List<Folder>();
        public List<SavedSearch> SavedSearches { get; set; } = new List<SavedSearch>();
        public Dictionary<int, Access> Access { get; set; } = new Dictionary<int, Access>();

        /// <summary>
        /// Gives a stored document what goes out with it: its status, and the option chosen in
        /// each select value (the file holds only their ids), and empty lists for none.
        /// </summary>
        public void Complete(CxDocument doc)
        {
            var setting = PrjDocSettings.FirstOrDefault(x => x.Id == doc.PrjDocSettingId);
            doc.PrjDocSettingDocStatus = setting?.PrjDocSettingDocStatusList?.FirstOrDefault(x => x.Id == doc.PrjDocSettingDocStatusId);
            doc.Attachments = doc.Attachments ?? new List<CxAttachment>();
            doc.Addresses = doc.Addresses ?? new List<CxAddressee>();
            doc.RelatedDocuments = doc.RelatedDocuments ?? new List<CxRelatedDocument>();
            doc.UserFieldValues = doc.UserFieldValues ?? new List<UserfieldValue>();
            var options = setting?.PrjDocSettingUserFieldList?.Select(x => x.UserField).OfType<SelectableUserField>().SelectMany(x => x.OptionList ?? new List<UserFieldOption>()).ToList();
            foreach (var value in doc.UserFieldValues)
            {
                value.UserfieldOptionValues = value.UserfieldOptionValues ?? new List<UserfieldOptionValue>();
                value.UserfieldOptionValues.ForEach(o => o.UserfieldOption = options?.FirstOrDefault(x => x.Id == o.UserfieldOptionId) ?? o.UserfieldOption);
            }
        }
    }

    public class Versions
    {
        public string Api { get; set; }
        public string StoreApp { get; set; }
    }

    public class Store
    {
        /// <summary>Files go out in chunks of this many bytes, the size the client sends them in.</summary>
        public const int ChunkSize = 512000;

        public List<Account> Accounts { get; set; } = new List<Account>();
        public List<ProjectData> Projects { get; set; } = new List<ProjectData>();
        public List<UserSignature> Signatures { get; set; } = new List<UserSignature>();
        /// <summary>File contents in base64, keyed "revision/{FileInfo.Id}", "attachment/{Id}", "signature/{Id}".</summary>
        public Dictionary<string, string> Files { get; set; } = new Dictionary<string, string>();

        /// <summary>The latest timestamp handed out; every change takes the next one.</summary>
        public long Timestamp { get; set; }

        /// <summary>The API version that a login's answer names, and the app version on the store's details page.</summary>
        public Versions Versions { get; set; }

        private int _lastId;

        public static Store Load(string path)
        {
            // "$type" names the user field kind (SelectableUserField, DateUserField, ...) where the file holds one.
            var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto, MissingMemberHandling = MissingMemberHandling.Error };
            var store = JsonConvert.DeserializeObject<Store>(File.ReadAllText(path), settings);
            foreach (var data in store.Projects)
            {
                // Each project user carries its project, from which the client builds its project list.
                data.PrjUsers.ForEach(u => { u.ProjectId = data.Project.Id; u.Project = data.Project; });
                // A company carries its project too (the client files its companies by project).
                data.PrjCompanies.ForEach(c => c.ProjectId = data.Project.Id);
                // An external user carries its company; a setting its (maybe empty) custom splits, a user
                // field its defaults and format rules.
                data.ExternalUsers.ForEach(u => u.PrjCompany = data.PrjCompanies.FirstOrDefault(c => c.Id == u.PrjCompanyId));
                data.PrjDocSettings.ForEach(s => s.PrjDocSettingCustomSplitList = s.PrjDocSettingCustomSplitList ?? new List<PrjDocSettingCustomSplit>());
                foreach (var field in data.PrjDocSettings.SelectMany(s => s.PrjDocSettingUserFieldList ?? new List<PrjDocSettingUserField>()).Select(f => f.UserField).Where(f => f != null))
                {
                    field.UserfieldDefaultValues = field.UserfieldDefaultValues ?? new List<UserfieldDefaultValue>();
                    field.UserfieldFormatRules = field.UserfieldFormatRules ?? new List<UserfieldFormatRule>();
                }
                data.Documents.ForEach(d => data.Complete(d));
            }
            // New ids start above those of the file, which stay below 1000.
            store._lastId = 1000;
            return store;
        }

        public long NextTimestamp()
        {
            return ++Timestamp;
        }

        public int NextId()
        {
            return ++_lastId;
        }

        /// <summary>
        /// The password as the client sends it: PasswordEncryptor gives Base64 of the SHA-256 of
        /// the UTF-8 password.
        /// </summary>
        public static string EncodePassword(string password)
        {
            return Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(password)));
        }

        public Account FindAccount(string email)
        {
            return Accounts.FirstOrDefault(a => string.Equals(a.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public byte[] GetFile(string key)
        {
            return Files.TryGetValue(key, out var data) ? Convert.FromBase64String(data) : null;
        }

        public void PutFile(string key, byte[] data)
        {
            Files[key] = Convert.ToBase64String(data);
        }
    }
}
