/*
 * Shared plumbing for sync helpers. Each overload fetches objects from the service through a
 * supplied delegate, using the RequestItem given at construction, hands them to a client save
 * delegate, and turns the outcome into a SyncResultItem. The overloads differ only in how
 * requested IDs are passed (int or long, array, list, or dictionary keyed by ID); the dictionary
 * forms can also run an interim step on the fetched items before saving. Counts come from the
 * requested and returned items, and timestamps come from the dictionary the save returns, read by
 * the keys "HighTimestamp" and "LowTimestamp".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public abstract class SyncHelperBase
    {
        /// <summary>
        /// Passed unchanged to every service delegate, and supplies LastSyncTimestamp when there is
        /// nothing to sync.
        /// </summary>
        protected RequestItem _requestItem;

        protected SyncHelperBase(RequestItem requestItem)
        {
            _requestItem = requestItem;
        }

        /// <summary>
        /// The save delegate returns a dictionary from which the timestamps are read by key name.
        /// </summary>
        protected delegate IDictionary<string, object> ClientSaveInvoker<T>(IEnumerable<T> objects);
        protected delegate IEnumerable<T> GetServiceObjectsByDictionaryInvoker<T>(RequestItem requestItem, Dictionary<int, long> requestedDocs);
        protected delegate IEnumerable<T> GetServiceObjectsByIdListInvoker<T>(RequestItem requestItem, List<int> ids);
        protected delegate IEnumerable<T> GetServiceObjectsByIdsInvoker<T>(RequestItem requestItem, int[] ids);
        protected delegate IEnumerable<T> GetServiceObjectsByLongDictionaryInvoker<T>(RequestItem requestItem, Dictionary<long, long> requestedDocs);
        protected delegate IEnumerable<T> GetServiceObjectsByLongIdListInvoker<T>(RequestItem requestItem, List<long> ids);
        protected delegate IEnumerable<T> GetServiceObjectsByLongIdsInvoker<T>(RequestItem requestItem, long[] ids);
        protected delegate IEnumerable<int> GetServiceObjectsIdsInvoker(RequestItem requestItem);
        protected delegate IEnumerable<T> GetServiceObjectsInvoker<T>(RequestItem requestItem);
        /// <summary>
        /// Runs on the fetched items before they are saved, in the dictionary-based overloads.
        /// </summary>
        protected delegate void PerformInterimStep<T>(IEnumerable<T> objects);

        /// <summary>
        /// ids is enumerated twice, once to build the argument and once to count it, so it must
        /// yield the same sequence each time.
        /// </summary>
        protected SyncResultItem SyncServiceObject<T>(IEnumerable<int> ids, GetServiceObjectsByIdsInvoker<T> serviceGetObjectsByIdsMethod,
                                                        ClientSaveInvoker<T> clientSave)
        {
            var items = serviceGetObjectsByIdsMethod(_requestItem, ids.ToArray());
            return ProcessResult(items, ids.Count(), clientSave);
        }

        protected SyncResultItem SyncServiceObject<T>(IEnumerable<int> ids, GetServiceObjectsByIdListInvoker<T> serviceGetObjectsByIdsMethod,
                                                        ClientSaveInvoker<T> clientSave)
        {
            var items = serviceGetObjectsByIdsMethod(_requestItem, ids.ToList());
            return ProcessResult(items, ids.Count(), clientSave);
        }

        protected SyncResultItem SyncServiceObject<T>(IEnumerable<long> ids, GetServiceObjectsByLongIdListInvoker<T> serviceGetObjectsByIdsMethod,
                                                        ClientSaveInvoker<T> clientSave)
        {
            var items = serviceGetObjectsByIdsMethod(_requestItem, ids.ToList());
            return ProcessResult(items, ids.Count(), clientSave);
        }

        protected SyncResultItem SyncServiceObject<T>(IEnumerable<long> ids, GetServiceObjectsByLongIdsInvoker<T> serviceGetObjectsByIdsMethod,
                                                        ClientSaveInvoker<T> clientSave)
        {
            var items = serviceGetObjectsByIdsMethod(_requestItem, ids.ToArray());
            return ProcessResult(items, ids.Count(), clientSave);
        }

        /// <summary>
        /// There is no empty-result shortcut here: both counts are the number of items returned,
        /// the save always runs, and its result must contain "HighTimestamp" or the indexer throws.
        /// LowTimestamp is not set, and items is enumerated for each Count and again by the save.
        /// </summary>
        protected SyncResultItem SyncServiceObject<T>(GetServiceObjectsInvoker<T> serviceGetObjectsMethod,
                                                        ClientSaveInvoker<T> clientSave)
        {
            var items = serviceGetObjectsMethod(_requestItem);

            SyncResultItem result = new SyncResultItem
            {
                ActuallySyncedItems = items.Count(),
                FinshedItems = items.Count(),
            };

            result.HighTimestamp = Convert.ToInt64(clientSave(items)["HighTimestamp"]);
           
            return result;
        }

        /// <summary>
        /// With no ids, the save is skipped and HighTimestamp falls back to the request's
        /// LastSyncTimestamp. Otherwise both counts equal the number of ids, and the save result
        /// must contain "HighTimestamp".
        /// </summary>
        protected SyncResultItem SyncObjectSecurity(IEnumerable<ItemSync> ids, ClientSaveInvoker<ItemSync> clientSave)
        {
            var result = new SyncResultItem
            {
                ActuallySyncedItems = 0,
                FinshedItems = 0
            };

            if (!ids.Any())
            {
                result.HighTimestamp = _requestItem.LastSyncTimestamp;
                return result;
            }

            result.ActuallySyncedItems = ids.Count();
            result.FinshedItems = ids.Count();

            result.HighTimestamp = Convert.ToInt64(clientSave(ids)["HighTimestamp"]);
            return result;
        }

        protected SyncResultItem SyncServiceObject<T>(Dictionary<int, long> requestedDocs, GetServiceObjectsByDictionaryInvoker<T> serviceGetObjectsMethod, ClientSaveInvoker<T> clientSave)
        {
            // Same as the next overload, with no interim step.
            return SyncServiceObject(requestedDocs, serviceGetObjectsMethod, null, clientSave);
        }

        protected SyncResultItem SyncServiceObject<T>(Dictionary<int, long> requestedDocs, GetServiceObjectsByDictionaryInvoker<T> serviceGetObjectsMethod, PerformInterimStep<T> interimStep, ClientSaveInvoker<T> clientSave)
        {
            // The interim step sees the same items that are then saved and counted.
            var items = serviceGetObjectsMethod(_requestItem, requestedDocs);
            if (interimStep != null)
            {
                interimStep(items);
            }

            // requestedDocs.Count() is the number of requested keys, so FinshedItems reflects what
            // was asked for, not what came back.
            return ProcessResult(items, requestedDocs.Count(), clientSave);
        }

        protected SyncResultItem SyncServiceObject<T>(Dictionary<long, long> requestedDocs, GetServiceObjectsByLongDictionaryInvoker<T> serviceGetObjectsMethod, ClientSaveInvoker<T> clientSave)
        {
            return SyncServiceObject(requestedDocs, serviceGetObjectsMethod, null, clientSave);
        }

        protected SyncResultItem SyncServiceObject<T>(Dictionary<long, long> requestedDocs, GetServiceObjectsByLongDictionaryInvoker<T> serviceGetObjectsMethod, PerformInterimStep<T> interimStep, ClientSaveInvoker<T> clientSave)
        {
            var items = serviceGetObjectsMethod(_requestItem, requestedDocs);
            if (interimStep != null)
            {
                interimStep(items);
            }

            return ProcessResult(items, requestedDocs.Count(), clientSave);
        }

        /// <summary>
        /// Example: 10 requested and 8 returned gives ActuallySyncedItems 8 and FinshedItems 10. A
        /// null items value counts as 0 returned.
        /// </summary>
        private SyncResultItem ProcessResult<T>(IEnumerable<T> items, int requestedCount, ClientSaveInvoker<T> clientSave)
        {
            var result = new SyncResultItem
            {
                ActuallySyncedItems = 0,
                FinshedItems = 0
            };

            // The shortcut needs both nothing requested and nothing returned; then the save is
            // skipped and HighTimestamp stays at LastSyncTimestamp. Items returned for zero
            // requests are still saved.
            if (requestedCount == 0 && (items == null || !items.Any()))
            {
                result.HighTimestamp = _requestItem.LastSyncTimestamp;
                return result;
            }

            result.ActuallySyncedItems = items == null ? 0 : items.Count();
            result.FinshedItems = requestedCount;

            // The save receives items exactly as returned, including null when IDs were requested
            // but the service returned null.
            var saveResult = clientSave(items);
            // Each timestamp is copied only when the save reports it; otherwise it keeps whatever
            // value SyncResultItem starts with. Convert.ToInt64 accepts any convertible value,
            // such as a boxed int or a numeric string.
            if (saveResult.ContainsKey("HighTimestamp"))
            {
                result.HighTimestamp = Convert.ToInt64(saveResult["HighTimestamp"]);
            }
            if (saveResult.ContainsKey("LowTimestamp"))
            {
                result.LowTimestamp = Convert.ToInt64(saveResult["LowTimestamp"]);
            }

            return result;
        }
    }
}
