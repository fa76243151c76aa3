/*
 * Fetches document comments from the server for a batch of documents and stores them locally as
 * document log entries. GetDocumentComments builds an id-to-timestamp map from the request and
 * passes it to the server. SaveDocumentLog then writes every returned log in one transaction.
 */
using System.Linq;
using System.Collections.Generic;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class CommentSyncHepler : SyncHelperBase
    {
        private IDocumentService _documentService = Core.Ioc.Resolve<IDocumentService>();

        public CommentSyncHepler(RequestItem requestItem)
            : base(requestItem) { }
          

        public SyncResultItem GetDocumentComments(ItemSync[] itemSyncs)
        {
            var result = new SyncResultItem
            {
                ActuallySyncedItems = 0,
                FinshedItems = 0
            };

            //Filter duplicate id
            var filterItemSyncs = new List<ItemSync>();

            itemSyncs.ForEach(x =>
            {
                if (filterItemSyncs.Find(y => y.Id == x.Id) == null)
                    filterItemSyncs.Add(x);
            });

            // Each Timestamp is cast to int for the request.
            var dic = filterItemSyncs.ToDictionary(x => x.Id, x => (int)x.Timestamp);

            var commentFullData = CXApplication.ServiceManager.GetDocumentComments(_requestItem, dic).ToList();

            if (commentFullData.Any())
            {
                SaveDocumentLog(commentFullData);
            }

            // Both counts are the number of distinct ids sent, whatever the server returned.
            result.ActuallySyncedItems = dic.Count();
            result.FinshedItems = dic.Count();
            return result;
        }

        private void SaveDocumentLog(IEnumerable<CxDocumentLog> cxDocumentLogs)
        {
            // Null input still opens and commits an empty transaction.
            using (ITransactionWrapper transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                if (cxDocumentLogs != null)
                {
                    foreach (CxDocumentLog cxDocumentLog in cxDocumentLogs)
                    {
                        _documentService.SaveDocumentLog(cxDocumentLog);
                    }
                }
                transaction.Commit();

            }
        }
    }
}
