/*
 * Saves and loads TenderPackageDoc records. A save also takes a project-user id, and reads go by
 * project doc setting id or own id.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Tender
{
    public interface ITenderPackageDocRepository
    {
        void Save(TenderPackageDoc tenderPackageDoc, int prjUserId);

        IEnumerable<TenderPackageDoc> GetByPrjDocSettingId(int prjDocSettingId);

        TenderPackageDoc GetById(int tpkgDocId);
    }
}
