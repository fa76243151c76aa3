/*
 * Works out which CPI XMLs to download for the prj doc settings named in the request, telling the
 * server which revision is already held locally for each. The local revisions are gathered into a
 * dictionary and sent with the request item to GetCpiXmlIds. The returned ids are split into
 * DownloadCpiXmlTask batches, with 100 passed as the batch size. No timestamp is read or saved.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core._3DModel;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadCpiXmlRequest : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // The dictionary is keyed by prj doc setting id, and each entry starts at revision 0.
            // Add throws if the request lists the same object id twice.
            var prjDocSettingRevDic =new Dictionary<int,int>();
            foreach (SyncTaskObjectId syncTaskObjectId in SyncRequest.SyncTaskObjectIds)
            {
                prjDocSettingRevDic.Add((int)syncTaskObjectId.ObjectId, 0);
            }
            
            IList<CpiXml> existCpiXmls = Ioc.Resolve<ICpiXmlService>().GetCpiXmlsByPrjDocSetting(SyncRequest.SyncTaskObjectIds.Select(x=>(int)x.ObjectId).ToList());
            if (existCpiXmls != null && existCpiXmls.Any())
            {
                // Only settings that were in the request are updated. For example, requested ids 3
                // and 4 with a local XML for 3 at revision 2 give {3: 2, 4: 0}.
                foreach (var cpiXml in existCpiXmls)
                {
                    if (prjDocSettingRevDic.ContainsKey(cpiXml.PrjDocSettingId))
                    {
                        prjDocSettingRevDic[cpiXml.PrjDocSettingId] = cpiXml.Revision;
                    }
                }
            }


            var requestItem = QueueManagerHelper.GetRequestItem(this);
            var itemSyncs = CXApplication.ServiceManager.GetCpiXmlIds(requestItem,prjDocSettingRevDic);
            if (itemSyncs == null || !itemSyncs.Any())
            {
                return new SyncTaskExecuter[] { };
            }

            return QueueManagerHelper.GetTasksInBatches(this, itemSyncs,
                 (requestSplitter, ids) => new DownloadCpiXmlTask() { ItemSyncs = ids, RequestSplitter = requestSplitter }, 100);
        }


        public override TimestampDirectionType TimestampDirectionType
        {
            get
            {
                return TimestampDirectionType.PushTimestamp;
            }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.None; }
        }

        public override long GetTimeStamp()
        {
            return 0;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {
            // for cpi xml, we don't save time stamp. 
        }

    }
}
