/*
 * Loads a project's contacts, user groups and document distributions on a background thread,
 * reshapes them into indexed sections and hands them to the view. It also filters those sections
 * by search text and builds the section labels for them. LoadContacts fetches from the three
 * resolved services and converts each result into ContactsModel or DistributionModel sections. It
 * then calls view.SetData once with all of them. The search methods filter the result of
 * Utilities.Clone, not the passed list, and report emptiness to the view. The constructor
 * registers this presenter with the view through SetPresenter.
 */
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Contact;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LORDAVIO.Client.Android.Contract.ContactContract
{
    public class Presenter : IBasePresenter
    {
        private IView view;
        private IPrjCompanyService prjCompanyService;
        private IUserGroupService userGroupService;
        private IDistributionService distributionService;

        public Presenter(IView view)
        {
            this.view = view;
            prjCompanyService = Core.Ioc.Resolve<IPrjCompanyService>();
            userGroupService = Core.Ioc.Resolve<IUserGroupService>();
            distributionService = Core.Ioc.Resolve<IDistributionService>();
            this.view.SetPresenter(this);
        }

        /// <summary>
        /// async void: callers cannot await this or catch its exceptions, and an exception thrown
        /// inside the Task.Run is caught here.
        /// </summary>
        public async void LoadContacts(int projectId, int prjUserId, string docSettingCode)
        {
            view.StartLoading();
            try
            {
            // The three service calls and the conversions run on a thread-pool thread. StopLoading
            // in the finally block runs only after this task has finished, whether it succeeded or
            // failed.
            await Task.Run(() =>
            {
                var companyResult = prjCompanyService.GetAccessibleCompanies(projectId, prjUserId);
                var groupResult = userGroupService.GetUserGroups(projectId, prjUserId, false);
                IList<DistributionModel> distributions = null;

                // When docSettingCode is null or empty, no distributions are fetched and the view
                // receives null for them.
                if (!string.IsNullOrEmpty(docSettingCode))
                {
                    var data = distributionService.GetDistribution(projectId, docSettingCode);
                    distributions = ConvertDistributionToDataModels(data, docSettingCode).ToList();
                }

                var companies = ConvertCompanyToDataModels(companyResult);
                var groups = ConvertGroupToDataModels(groupResult);

                // SetData is called from inside the Task.Run delegate, so it runs on the
                // background thread and not on the thread that called LoadContacts.
                view.SetData(companies.Item1, companies.Item2, groups, distributions);
            });
            }
            catch (Exception)
            {
            }
            finally
            {
                view.StopLoading();
            }
        }

        /// <summary>
        /// Item1 holds one section per first letter across every user of every company. Item2 holds
        /// one section per company that has a name, sorted by that name. An empty input gives two
        /// empty lists.
        /// </summary>
        private Tuple<IList<ContactsModel>, IList<ContactsModel>> ConvertCompanyToDataModels(IList<PrjCompany> prjCompanies)
        {
            List<ContactsModel> companies = new List<ContactsModel>();
            List<ContactsModel> contacts = new List<ContactsModel>();
            if (prjCompanies.Any())
            {
                // This list is materialised before the header rows are inserted below, so those
                // synthetic rows never appear in the letter sections.
                var userList = prjCompanies.SelectMany(x => x.PrjUsers).ToList();
                // One index letter per distinct first character of the upper-cased display name.
                // Users with an empty name get no letter and are left out of the sections.
                var indexNames = userList.Where(x => !string.IsNullOrEmpty(x.GlobalUser.DisplayName)).Select(x => { return x.GlobalUser.DisplayName.ToUpper()[0]; }).Distinct().OrderBy(x => x);

                foreach (var indexName in indexNames)
                {
                    var contactsModel = new ContactsModel { IndexName = indexName.ToString().ToUpper() };
                    // For example, users "anna", "Bob" and "alex" give letters A and B. Section A
                    // then holds anna and alex.
                    contactsModel.Users = userList.Where(x => !string.IsNullOrEmpty(x.GlobalUser.DisplayName) && x.GlobalUser.DisplayName.ToUpper().StartsWith(contactsModel.IndexName)).ToList();
                    companies.Add(contactsModel);
                }

                foreach (var company in prjCompanies)
                {
                    if (!string.IsNullOrEmpty(company.GlobalCompany.CompanyName))
                    {
                        // Users is the company's own PrjUsers list, so the Insert below adds the
                        // header row to that list itself.
                        ContactsModel contactsModel = new ContactsModel { IndexName = company.GlobalCompany.CompanyName, Users = company.PrjUsers };
                        // Puts a whole-company row at the top of the section. Its code is the
                        // company code plus "-*", for example "C01-*", and its Id is the company's
                        // Id.
                        contactsModel.Users.Insert(0, new PrjUser() { PrjUserCode = company.PrjCompanyCode + "-*", Description = company.GlobalCompany.CompanyName, Id = company.Id, Status = RowStatusType.Active });
                        contacts.Add(contactsModel);
                    }
                }
                contacts = contacts.OrderBy(x => x.IndexName).ToList();
            }

            return new Tuple<IList<ContactsModel>, IList<ContactsModel>>(companies, contacts);
        }

        /// <summary>
        /// Groups with an empty MembersCode are skipped. The returned sections are sorted by group
        /// description.
        /// </summary>
        private IList<ContactsModel> ConvertGroupToDataModels(IList<PrjEntity> groups)
        {
            List<ContactsModel> result = new List<ContactsModel>();
            foreach (var group in groups)
            {
                if (!string.IsNullOrEmpty(group.MembersCode))
                {
                    ContactsModel contactsModel = new ContactsModel();
                    contactsModel.IndexName = group.Description;
                    contactsModel.Users = group.PrjUsers;
                    // These are member codes with no matching PrjUser in the group. Each becomes a
                    // placeholder row with Id 0, which the search matches by code.
                    var prjUsercodeNotExists = group.MembersCode.Split(',').Where(x => !group.PrjUsers.Any(y => y.PrjUserCode == x)).ToList();

                    foreach (var prjUsercode in prjUsercodeNotExists)
                    {
                        // Each insert goes to the front, so placeholders end up in reverse order.
                        // For "U1,U2,X9" with users U1 and U2, only an X9 row is added.
                        contactsModel.Users.Insert(0, new PrjUser() { PrjUserCode = prjUsercode, Description = prjUsercode, Id = 0, Status = RowStatusType.Active });
                    }
                    // Inserted last, so the group row "(description)" with code group.Code + "-*"
                    // always sits at index 0.
                    contactsModel.Users.Insert(0, new PrjUser() { PrjUserCode = group.Code + "-*", Description = "(" + group.Description + ")", Id = group.Id, Status = RowStatusType.Active });
                    result.Add(contactsModel);
                }
            }

            return result.OrderBy(x => x.IndexName).ToList();
        }

        /// <summary>
        /// This is an iterator, so the filtering only runs when the caller enumerates it, here
        /// through ToList in LoadContacts. A distribution is kept if it applies to all doc settings
        /// or if its comma-separated list has the exact code.
        /// </summary>
        private IEnumerable<DistributionModel> ConvertDistributionToDataModels(IList<Distribution> listDistribution, string docSettingCode)
        {
            List<Distribution> distributionList = new List<Distribution>();
            foreach (var distribution in listDistribution)
            {
                if (distribution.IsApplyToAllPrjDocSettings || distribution.DistributionPrjDocSettingList.Split(',').Contains(docSettingCode))
                {
                    distributionList.Add(distribution);
                }
            }

            var indexNames = distributionList.Where(x => !string.IsNullOrEmpty(x.Name)).Select(x => { return x.Name.ToUpper()[0]; }).Distinct().OrderBy(x => x);

            foreach (var indexName in indexNames)
            {
                var distributionModel = new DistributionModel { IndexName = indexName.ToString().ToUpper() };
                distributionModel.Distributions = distributionList.Where(x => !string.IsNullOrEmpty(x.Name) && x.Name.ToUpper().StartsWith(distributionModel.IndexName)).ToList();
                yield return distributionModel;
            }
        }

        public IList<ContactsModel> GetSearchResult(IList<ContactsModel> list, string forSearchString, SelectedSegment selectedSegment)
        {
            list = Utilities.Clone(list);

            return list.Where(x =>
            {
                // A user is kept in three cases. The first is when its display name contains the
                // text. The second is when it is an Id-0 row without GlobalUser whose code
                // contains the text. The third, outside the Consultant segment, is when the
                // section name contains the text, which keeps every user of that section. The
                // values are lowered but forSearchString is not, so upper-case search text never
                // matches.
                x.Users = x.Users.Where(y =>
                (y.GlobalUser != null && y.GlobalUser.DisplayName.ToLower().Contains(forSearchString))
                || (y.GlobalUser == null && y.Id == 0 && y.PrjUserCode.ToLower().Contains(forSearchString))
                || (selectedSegment != SelectedSegment.Consultant && x.IndexName.ToLower().Contains(forSearchString))
                ).ToList();
                // Sections left with no users are dropped from the result.
                return x.Users.Count() > 0;

            }).ToList();
        }

        public IList<DistributionModel> GetSearchResult(IList<DistributionModel> list, string forSearchString)
        {
            list = Utilities.Clone(list);

            return list.Where(x =>
            {
                x.Distributions = x.Distributions.Where(y =>
                y.Name.ToLower().Contains(forSearchString)
                ).ToList();
                return x.Distributions.Count() > 0;

            }).ToList();
        }

        /// <summary>
        /// Outside the Consultant segment, only the first character of each contact section name is
        /// used, for example "Acme" becomes "A". Any item that is not a ContactsModel is cast to
        /// DistributionModel.
        /// </summary>
        public string[] GetIndexNames<T>(IList<T> models, SelectedSegment selectedSegment)
        {
            string[] mSectionNames = new string[models.Count];

            for (int i = 0; i < models.Count; i++)
            {
                var contactsModel = models[i] as ContactsModel;
                if (contactsModel != null)
                {
                    mSectionNames[i] = selectedSegment == SelectedSegment.Consultant ? contactsModel.IndexName : contactsModel.IndexName.Substring(0, 1);
                }
                else
                {
                    var distributionModel = models[i] as DistributionModel;
                    mSectionNames[i] = distributionModel.IndexName.Substring(0, 1);
                }
            }

            return mSectionNames;
        }

        public void SearchProcess(IList<ContactsModel> list, string forSearchString, SelectedSegment selectedSegment, ref IList<ContactsModel> result)
        {
            result = GetSearchResult(list, forSearchString, selectedSegment);
            // ShowSearchResult receives true when the search found nothing.
            view.ShowSearchResult(!result.Any());
        }

        public void SearchProcess(IList<DistributionModel> list, string forSearchString, ref IList<DistributionModel> result)
        {
            result = GetSearchResult(list, forSearchString);
            view.ShowSearchResult(!result.Any());
        }
    }
}
