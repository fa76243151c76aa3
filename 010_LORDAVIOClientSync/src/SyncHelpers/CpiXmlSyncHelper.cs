/*
 * Pulls CpiXml and Object3D records for a set of ids, and one chunked CpiXml file, from the
 * server. The records go into the local database and the file goes under the user's backup
 * location. GetCpiXmls and GetObject3Ds give SyncServiceObject the matching ServiceManager fetch
 * method and a save callback. Both callbacks write through the one cpiXmlService held by this
 * helper. DownloadCpiXmlFile works on its own: it asks for chunks in order from index 0, and the
 * first response tells it how many follow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core._3DModel;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.File.Backup;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class CpiXmlSyncHelper : SyncHelperBase, IDisposable
    {
        /// <summary>
        /// Resolved from the Ioc container once per helper instance by the field initializer, and
        /// shared by both save callbacks.
        /// </summary>
        ICpiXmlService cpiXmlService = Ioc.Resolve<ICpiXmlService>();

        public CpiXmlSyncHelper(RequestItem requestItem) : base(requestItem)
        {
        }

        public QueueManager.SyncResultItem GetCpiXmls(IEnumerable<int> ids)
        {
            return SyncServiceObject<CpiXml>(ids, CXApplication.ServiceManager.GetCpiXmls, SaveCpiXmls);
        }

        /// <summary>
        /// Save callback for GetCpiXmls. A null or empty batch returns a dictionary holding
        /// HighTimestamp 0. Otherwise each record is saved inside one transaction, and Commit is
        /// reached only after every SaveCpiXml call has returned, so a save that throws leaves the
        /// using block without committing.
        /// </summary>
        private IDictionary<string, object> SaveCpiXmls(IEnumerable<CpiXml> cpiXmls)
        {
            IDictionary<string, object> dicTimestamp = new Dictionary<string, object>();
            if (cpiXmls == null || !cpiXmls.Any())
            {
                dicTimestamp.Add("HighTimestamp", 0);
                return dicTimestamp;
            }

            using (ITransactionWrapper transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var cpiXml in cpiXmls)
                {
                    cpiXmlService.SaveCpiXml(cpiXml);
                }
                transaction.Commit();
                return dicTimestamp;
            }
        }

        public QueueManager.SyncResultItem GetObject3Ds(IEnumerable<int> ids)
        {
            return SyncServiceObject<Object3D>(ids, CXApplication.ServiceManager.GetObject3Ds, SaveObject3Ds);
        }

        /// <summary>
        /// Works like SaveCpiXmls for Object3D records, saved through the same cpiXmlService and in
        /// one transaction.
        /// </summary>
        private IDictionary<string, object> SaveObject3Ds(IEnumerable<Object3D> object3Ds)
        {
            IDictionary<string, object> dicTimestamp = new Dictionary<string, object>();
            if (object3Ds == null || !object3Ds.Any())
            {
                dicTimestamp.Add("HighTimestamp", 0);
                return dicTimestamp;
            }

            using (ITransactionWrapper transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var object3D in object3Ds)
                {
                    cpiXmlService.SaveObject3D(object3D);
                }
                transaction.Commit();
                return dicTimestamp;
            }
        }

        public QueueManager.SyncResultItem DownloadCpiXmlFile(int prjDocSettingId)
        {
            var result = new QueueManager.SyncResultItem() { IsFailed = false };
            // totalChunk starts at 1 only so the loop runs once; chunk 0 then replaces it with the
            // real ChunkTotal. For example, ChunkTotal 4 fetches steps 0, 1, 2 and 3.
            var totalChunk = 1;
            var step = 0;
            var path = String.Empty;
            while (step < totalChunk)
            {
                var response = CXApplication.ServiceManager.GetCpiXmlFile(_requestItem, prjDocSettingId, step);
                if (step == 0)
                {
                    totalChunk = response.FileInfo.ChunkTotal;
                    // SaveFirstChunk returns the path it wrote, and each later chunk is saved to
                    // that path together with its step index.
                    path = FileDownloadHelper.SaveFirstChunk(_requestItem.Session.LoginInfo.BackupLocation, response, true, false);
                }
                else
                    FileDownloadHelper.SaveFollowingChunk(path, response, step);

                step++;
            }

            return result;
        }

        public void Dispose()
        {
        }
    }
}
