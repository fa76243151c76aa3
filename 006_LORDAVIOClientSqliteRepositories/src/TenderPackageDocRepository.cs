using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Tender;
using LORDAVIO.Client.Database.Sqlite.Mapping;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    public class TenderPackageDocRepository : ITenderPackageDocRepository
    {
        /// <summary>
        /// The package's document is saved first, with its security row for prjUserId, then the package itself.
        /// Failures are logged and swallowed, as in the other repositories.
        /// </summary>
        public void Save(TenderPackageDoc tenderPackageDoc, int prjUserId)
        {
            try
            {
                new DocumentRepository().SaveDocument(tenderPackageDoc.Document, prjUserId, false);
                SqliteSession.SaveOrUpdate(tenderPackageDoc, false, true);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { tenderPackageDoc, prjUserId });
            }
        }

        public IEnumerable<TenderPackageDoc> GetByPrjDocSettingId(int prjDocSettingId)
        {
            return SqliteSession.Query(SqliteSession.CreateQuery<TenderPackageDoc>()
                    .LoadOther(x => x.CreateQueryPart(m => m.Document))
                    .Where(x => x.Document.PrjDocSettingId == prjDocSettingId)
            );
        }

        /// <summary>
        /// Returns null when no package has this id; the package comes with its document.
        /// </summary>
        public TenderPackageDoc GetById(int tpkgDocId)
        {
            return SqliteSession.Query(SqliteSession.CreateQuery<TenderPackageDoc>()
                    .LoadOther(x => x.CreateQueryPart(m => m.Document))
                    .Where(x => x.Id == tpkgDocId)
            ).FirstOrDefault();
        }
    }
}
