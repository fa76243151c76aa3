/*
 * Works out which documents of the project document setting named by ObjectId need downloading,
 * and emits the download tasks for them. It asks the server for changed document ids. For a user
 * who can reach company-private documents, it also asks for every id from timestamp 0 and keeps
 * those not stored locally or also reported as changed. Candidates are compared with local copies
 * by timestamp. The differing ones go into batched document tasks, one PDF task each, and batched
 * follow-up tasks chosen by the setting's document type code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.Sync.SyncHelpers;
using IoC = LORDAVIO.Client.Core.Ioc;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests;

public class DownloadDocumentsWithPdf : DownloadLatestDocumentsRequest
{
    public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
    {
        var requestItem = QueueManagerHelper.GetRequestItem(this);
        var syncDocumentHelper = new DocumentSyncHelper(requestItem);
        // The helper holds requestItem, so this first call runs with the request item's current
        // LastSyncTimestamp.
        var documentIds = syncDocumentHelper.GetSyncDocumentIdsFromApi((int)ObjectId);
        var prjDocSetting = IoC.Resolve<IDocumentSettingService>().GetPrjDocSetting((int)ObjectId);

        // If company user can access company private, set lastSyncTimestamp to 0 for serach possible private doc ids.
        if (requestItem.Session.PrjUser.CanAccessCompanyPrivate)
        {
            // The helper reads LastSyncTimestamp from the shared requestItem, so it is zeroed only
            // for the second call and then restored; otherwise the 0 would carry into later use of
            // the request item.
            var actualLastSyncTimestamp = requestItem.LastSyncTimestamp;
            requestItem.LastSyncTimestamp = 0;
            var possibleDocIds = syncDocumentHelper.GetSyncDocumentIdsFromApi((int)ObjectId);
            requestItem.LastSyncTimestamp = actualLastSyncTimestamp;

            // Exclude possible DocIds which docId that already downloaded.
            var alreadyDownloadDocIds = IoC.Resolve<IDocumentService>().GetDocumentIdsByPrjSettingId((int)ObjectId);
            // Local ids that the server also reports as changed are dropped from the exclusion
            // list, so those documents stay in the result and are refreshed. Example: local
            // {1,2,3} and changed {2} leave the exclusion as {1,3}.
            if (alreadyDownloadDocIds.Any() && documentIds.Any())
            {
                alreadyDownloadDocIds = alreadyDownloadDocIds.Where(x => !documentIds.Select(y => y.Id).Contains(x)).ToArray();
            }

            // documentIds is replaced by every id from the full query except the excluded ones.
            // Continuing the example, full ids {1,2,3,4} become {2,4}.
            documentIds = possibleDocIds
                .Where(x => !alreadyDownloadDocIds.Contains(x.Id))
                .ToArray();
        }
        
        var documentIdList = documentIds.Select(x => x.Id).ToList();
        var documents = IoC.Resolve<IDocumentService>().GetDocuments(documentIdList);
        var diffDocumentIds = new List<ItemSync>();
        foreach (var itemSync in documentIds)
        {
            var doc = documents.FirstOrDefault(x => x.Id == itemSync.Id);
            // A document is queued when the server gives no timestamp, no local copy exists, or
            // the local copy is older. The queued ItemSync carries the local timestamp (0 when
            // missing), not the server's. Example: server 50 and local 40 queue Timestamp 40.
            if (itemSync.Timestamp == 0 || doc == null || doc.Timestamp < itemSync.Timestamp)
            {
                diffDocumentIds.Add(new ItemSync()
                {
                    Id = itemSync.Id,
                    Timestamp = doc == null ? 0 : doc.Timestamp
                });
            }
        }

        // ItemCount counts every candidate id, including those skipped as up to date.
        ItemCount = documentIds.Count();
        var task = new List<SyncTaskExecuter>();

        // Only the differing ids are passed on, with 10 as the batch size argument.
        var docTask = QueueManagerHelper.GetTasksInBatches(this, diffDocumentIds, (requestSplitter,ids) =>
        {
            return new DownloadDocumentTask(){ItemSyncs = ids, RequestSplitter = requestSplitter};
        }, 10);
        
        task.AddRange(docTask);

        // IsDownloadFormPdf returns true, so a PDF task is added for each differing document.
        if (IsDownloadFormPdf())
        {
            task.AddRange(GetDownloadPdfTasks(diffDocumentIds.ToArray()).ToList());
        }

        // Type-specific tasks receive the same differing ids. A null setting or an unmatched code
        // adds no tasks.
        task.AddRange(GetDownloadContractAdaministratorDataTasks(prjDocSetting, diffDocumentIds.ToArray()));
        return task;
    }

    private bool IsDownloadFormPdf()
    {
        return true;
    }

    private IEnumerable<SyncTaskExecuter> GetDownloadPdfTasks(ItemSync[] items)
    {
        // Each PDF task gets its own single-id ItemSync with no timestamp, so PDF work is not
        // batched.
        var docTask = items.Select(item => new DownloadDocumentAsPdfTask
        {
            RequestSplitter = this,
            ItemSyncs = new[] {new ItemSync () { Id = item.Id}
        }
        });

        return docTask;
    }

    private IEnumerable<SyncTaskExecuter> GetDownloadContractAdaministratorDataTasks(PrjDocSetting prjdocSetting, ItemSync[] items)
    {
        // The ?. chain turns a missing setting, document setting or document type into a null
        // code, which falls to default. Each matched code maps to exactly one task type, batched
        // with 10 as the size argument.
        switch (prjdocSetting?.DocumentSetting?.DocumentType?.Code)
        {
            case "BGT":
                return QueueManagerHelper.GetTasksInBatches(this, items, (requestSplitter,ids) =>
                {
                    return new DownloadBudgetDocTask() { ItemSyncs = ids, RequestSplitter = requestSplitter };
                }, 10);
            case "BVR":
                return QueueManagerHelper.GetTasksInBatches(this, items, (requestSplitter, ids) =>
                {
                    return new DownloadBudgetVariationDocTask() { ItemSyncs = ids, RequestSplitter = requestSplitter };
                }, 10);
            case "BTR":
                return QueueManagerHelper.GetTasksInBatches(this, items, (requestSplitter, ids) =>
                {
                    return new DownloadBudgetTransferDocTask() { ItemSyncs = ids, RequestSplitter = requestSplitter };
                }, 10);
            case "FOR":
                return QueueManagerHelper.GetTasksInBatches(this, items, (requestSplitter, ids) =>
                {
                    return new DownloadBudgetForecastDocTask() { ItemSyncs = ids, RequestSplitter = requestSplitter };
                }, 10);
            case "CTR":
                return QueueManagerHelper.GetTasksInBatches(this, items, (requestSplitter, ids) =>
                {
                    return new DownloadContractDocTask() { ItemSyncs = ids, RequestSplitter = requestSplitter };
                }, 10);
            case "HCV":
                return QueueManagerHelper.GetTasksInBatches(this, items, (requestSplitter, ids) =>
                {
                    return new DownloadContractVariationDocTask() { ItemSyncs = ids, RequestSplitter = requestSplitter };
                }, 10);
            case "CLM":
                return QueueManagerHelper.GetTasksInBatches(this, items, (requestSplitter, ids) =>
                {
                    return new DownloadClaimDocTask() { ItemSyncs = ids, RequestSplitter = requestSplitter };
                }, 10);
            case "PPC":
                return QueueManagerHelper.GetTasksInBatches(this, items, (requestSplitter, ids) =>
                {
                    return new DownloadPaymentCertificateDocTask() { ItemSyncs = ids, RequestSplitter = requestSplitter};
                }, 10);

            default:
                return new SyncTaskExecuter[0];
        }
    }
}
