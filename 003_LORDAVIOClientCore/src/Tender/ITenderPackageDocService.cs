/*
 * Service contract for TenderPackageDoc records that matches the package-doc repository one to
 * one.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Tender
{
    public interface ITenderPackageDocService
    {
        void Save(TenderPackageDoc tenderPackageDoc, int prjUserId);

        IEnumerable<TenderPackageDoc> GetByPrjDocSettingId(int prjDocSettingId);

        TenderPackageDoc GetById(int tpkgDocId);
    }
}
