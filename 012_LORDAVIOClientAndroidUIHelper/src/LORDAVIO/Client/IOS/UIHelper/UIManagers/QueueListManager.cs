/*
 * Maps sync request objects to queue manager items; the body builds a new empty list on each call
 * and returns it without reading the argument.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync;

namespace LORDAVIO.Client.IOS.UIHelper.UIManagers
{
    public class QueueListManager
    {
        public IList<QueueManagerItem> ConvertSyncRequestsToQueueManagerList(IList<object> syncRequests)
        {
            List<QueueManagerItem> returnItems = new List<QueueManagerItem>();

            return returnItems;
        }
    }
}
