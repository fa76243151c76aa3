/*
 * Keeps, for each string key, a list of download entries identified by Id, so separate lists or
 * screens can track their own downloads. AddTask creates or updates an entry and attaches a
 * progress handler. GetTaskByID looks an entry up. RemoveTask and ClearTasks detach handlers
 * through DownloadInfo.ClearHandlerForEvent before dropping entries. The static dictionary is the
 * only state, and Id lookups return the first match in a key's list.
 */
namespace LORDAVIO.Client.Android.Manager
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    /// <summary>
    /// 下载任务管理类
    /// </summary>
    public static class DownloadAttachmentManager
    {
        /// <summary>
        /// A key appears only after AddTask has created its list through EnsureTaskList, and it
        /// disappears again on ClearTasks.
        /// </summary>
        public static Dictionary<string, System.Collections.Generic.IList<DownloadInfo>> DownloadtaskList { get; } = new Dictionary<string, System.Collections.Generic.IList<DownloadInfo>>();
        
        public static void AddTask(string key, int Id, int position, bool isDownloaded, EventHandler<DownloadInfoEventArg> eventHandler)
        {
            var curList = EnsureTaskList(key);
            var task = curList.FirstOrDefault(x => x.Id == Id);
            if (task == null)
            {
                task = new DownloadInfo() { Id = Id,Position = position, IsDownloaded = isDownloaded };
                curList.Add(task);
            }
            else
            {
                task.IsDownloaded = isDownloaded;
                task.Position = position;
            }
            // Removing the handler before adding it means a repeated AddTask with the same Id and
            // handler still leaves exactly one subscription.
            task.DownloadProgress -= eventHandler;
            task.DownloadProgress += eventHandler;
        }

        private static IList<DownloadInfo> EnsureTaskList(string key)
        {
            IList<DownloadInfo> curList = null;
            if (DownloadtaskList.ContainsKey(key))
            {
                curList = DownloadtaskList[key];
            }
            else
            {
                curList = new List<DownloadInfo>();
                DownloadtaskList.Add(key, curList);
            }

            return curList;
        }

        /// <summary>
        /// The key must already be in the dictionary, because its indexer throws
        /// KeyNotFoundException otherwise. An unknown taskId is ignored.
        /// </summary>
        public static void RemoveTask(string key,int taskId)
        {
              var curList= DownloadtaskList[key];
            if (curList != null)
            {
                var task = curList.FirstOrDefault(x => x.Id == taskId);
                if (task != null)
                {
                    task.ClearHandlerForEvent();
                    curList.Remove(task);
                }
            }
        }

        /// <summary>
        /// The key has the same precondition as in RemoveTask. Returns null when no entry in the
        /// key's list has the Id.
        /// </summary>
        public static DownloadInfo GetTaskByID(string key,int taskId)
        {
            var curList = DownloadtaskList[key];
            if (curList != null)
            {
                var task = curList.FirstOrDefault(x => x.Id == taskId);
                return task;
            }
            return null;
        }

        public static void ClearTasks(string key)
        {
            if (DownloadtaskList.ContainsKey(key))
            {
                var curList = DownloadtaskList[key];
                if (curList != null)
                {
                    // Handlers are cleared on a copy of the list so that each entry stops
                    // notifying its subscribers before the list is emptied and the key removed.
                    curList.ToList().ForEach(x => { x.ClearHandlerForEvent(); });
                    curList.Clear();
                    DownloadtaskList.Remove(key);
                }
            }
        }

        /// <summary>
        /// Does nothing when it is given a null handler.
        /// </summary>
        public static void CleanDelegatesForEvent(this EventHandler<DownloadInfoEventArg> eventObj)
        {
            if (eventObj != null)
            {
                var delegates = eventObj.GetInvocationList();

                foreach (var del in delegates)
                {
                    var method = del.GetType().GetProperty("Method").GetValue(del, null);
                eventObj -= del as EventHandler<DownloadInfoEventArg>;
                }
            }
        }
    }

    public class DownloadInfoEventArg : EventArgs
    {
        public DownloadInfo DownloadInfo { get; set; }
    }
}
