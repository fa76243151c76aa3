/*
 * The presenter pushes user, company, group and distribution lists to the contacts screen and says
 * whether a search found anything.
 */
using System.Collections.Generic;
using Android.Views;

namespace LORDAVIO.Client.Android.Contract.ContactContract
{
    public interface IView : IBaseView<Presenter>
    {
        void SetData(IList<ContactsModel> prjUsers, IList<ContactsModel> prjCompanies, IList<ContactsModel> groups, IList<DistributionModel> distributions);

        void ShowSearchResult(bool isEmpty);
    }
}
