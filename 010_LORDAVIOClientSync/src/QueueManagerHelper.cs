/*
 * Extension methods that turn a SyncRequestSplitter into sync tasks. GetRequestItem builds a
 * request carrying the user's session and the request timestamp. One GetTasksInBatches overload
 * passes that request to a delegate that returns item ids. The other overload cuts the ids into
 * fixed-size groups and hands each group to createSyncTask.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Sync
{
    public static class QueueManagerHelper
    {
        public static RequestItem GetRequestItem(this SyncRequestSplitter source)
        {
            var requestItem = new RequestItem();
            requestItem.Session = CXApplication.Current.SessionManager.Get(source.SyncRequest.PrjUserId);
            // Up requests send the request timestamp as LastSyncTimestamp, and any other direction
            // sends it as LowSyncTimestamp.
            if (source.TimestampDirectionType == TimestampDirectionType.Up)
            {
                requestItem.LastSyncTimestamp = source.SyncRequest.RequestTimestamp;
            }
            else
            {
                requestItem.LowSyncTimestamp = source.SyncRequest.RequestTimestamp;
            }
            return requestItem;
        }

        public static IEnumerable<SyncTaskExecuter> GetTasksInBatches(this SyncRequestSplitter source, 
            GetServiceObjectsIdsInvoker serviceGetIdsMethod, CreateSyncTask createSyncTask, int batchNum = 10)
        { 
            var ids = serviceGetIdsMethod.Invoke(GetRequestItem(source));
            return GetTasksInBatches(source, ids, createSyncTask, batchNum);
        }


        public static IEnumerable<SyncTaskExecuter> GetTasksInBatches(this SyncRequestSplitter source, IEnumerable<ItemSync> ids, 
            CreateSyncTask createSyncTask, int batchNum = 10)
        {
            if (ids == null || !ids.Any())
            {
                return new SyncTaskExecuter[0];
            }

            IList<SyncTaskExecuter> tasks = new List<SyncTaskExecuter>();
            // Rounds up so that a partial group still gets a task: 25 ids with batchNum 10 give 3
            // tasks of 10, 10 and 5 ids. Null or empty ids give no tasks.
            var batchNumCount = Convert.ToInt32(Math.Ceiling((double)ids.Count() / batchNum));
            for (var i = 0; i < batchNumCount; i++)
            {
                tasks.Add(createSyncTask(source, ids.Skip(i*batchNum).Take(batchNum)));
            }
            return tasks;
        }
    }
}
