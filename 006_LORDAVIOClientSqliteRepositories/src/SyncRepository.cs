/*
 * Stores sync requests and their sync tasks in SQLite for a queue runner that pulls work one
 * record at a time. GetNextRequest and GetNextTask each pick the top eligible row and remember its
 * id in an in-memory list. Later picks exclude those ids until a save, delete or undispatch
 * releases them, or ClearTakenTaskIds empties both lists. Most queries are limited to the current
 * session's PrjUserId. InitalRequest and InitalTask reset rows left taken from an earlier run, and
 * MaintainRequestStatus marks requests with exhausted tasks as errors and deletes finished ones.
 */
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Database.Sqlite;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
namespace LORDAVIO.Client.Sqlite.Repositories
{
    /// <summary>
    /// The two taken-id lists are per-instance state shared by every method below, so the same
    /// repository object must serve both the picks and the later saves or deletes for the exclusion
    /// to work.
    /// </summary>
    public class SyncRepository : ISyncRepository
    {
        /// <summary>
        /// Ids returned by GetNextTask. Each id stays excluded from later GetNextTask queries until
        /// RemoveTakenTaskId or ClearTakenTaskIds drops it; the row's IsTaken column is not changed
        /// by being listed here.
        /// </summary>
        IList<int> HasTakenTaskIds = new List<int>();
        /// <summary>
        /// Ids returned by GetNextRequest, excluded from later picks the same way until
        /// RemoveTakenRequestId or ClearTakenTaskIds drops them.
        /// </summary>
        IList<int> HasTakenRequestIds = new List<int>();
        /// <summary>
        /// 保存一个同步请求
        /// </summary>
        /// <param name="request"></param>
        public void SaveRequest(SyncRequest request)
        {
            try
            {
                // A request that has left WaitingForProcess is released from the taken list. A
                // request still waiting stays excluded from GetNextRequest, so saving it does not
                // make it pickable again.
                if (request.Status != SyncRequestStatusType.WaitingForProcess)
                {
                    RemoveTakenRequestId(request.Id);
                }

                // When the parent request is already stopped, the method returns before writing
                // anything, so a child of a stopped request is never saved.
                if (request.ParentSyncRequestId > 0)
                {
                    var parentSyncRequest = GetRequest(request.ParentSyncRequestId);
                    if (parentSyncRequest != null && parentSyncRequest.Status == SyncRequestStatusType.Stop)
                        return;

                }

                // A Stop already stored for this row overrides the status on the passed object, so
                // a stale object cannot undo a stop written by StopRequest.
                if (request.Id > 0)
                {
                    var db = GetRequest(request.Id);
                    if (db != null && db.Status == SyncRequestStatusType.Stop)
                        request.Status = SyncRequestStatusType.Stop;
                }

                // This must be evaluated before the save, because after the save the code uses
                // request.Id as the new row's id in the exclusion condition.
                bool isUpdateCustomData = request.Id == 0 && request.RequestSourceType == SyncRequestSourceType.Local;
                SqliteSession.SaveOrUpdate(request);

                if (isUpdateCustomData)
                {
                    // After a new Local request is inserted, every other Local row is switched to
                    // Custom, leaving the new row as the only one marked Local.
                    var tb = CXMappings.Get<SyncRequest>().Table as TblSync_SyncRequest;
                    SimpleCondition where = SimpleCondition.NotEqual(tb.ColId, request.Id);
                    SimpleCondition where1 = SimpleCondition.Equal(tb.ColRequestSourceType, SyncRequestSourceType.Local);
                    SqliteClient.Current.ExecuteNonQuery(
                        DbOperationFactory.Update(tb)
                            .Update(SimpleCondition.Equal(tb.ColRequestSourceType, SyncRequestSourceType.Custom))
                            .Where(true, where, where1));

                }
            }
            catch (Exception ex)
            {
                // Failures are logged together with the request and swallowed, so the caller
                // cannot tell that the save did not happen.
                LORDAVIO.Client.Core.LogHelper.Error(this, ex, new[] { request });
            }
        }

        /// <summary>
        /// 获取所有同步请求
        /// </summary>
        /// <returns></returns>
        public IList<SyncRequest> GetRequests()
        {
            // With no session there is no user to filter by, so an empty list is returned without
            // querying.
            if (CXApplication.Current.Session == null)
                return new List<SyncRequest>();

            var query = SqliteSession.CreateQuery<SyncRequest>()
                .Where(x => x.TodoTotal > 0 && x.DoneTotal < x.TodoTotal && x.PrjUserId == CXApplication.Current.Session.PrjUserId);
            // Status values are passed as ints to match the stored column. Rows in Error, Failed
            // or Canceled are dropped here and returned by GetFailedRequests instead.
            var notInCondition = new NotInCondition((CXMappings.Get<SyncRequest>().Table as TblSync_SyncRequest).ColStatus, string.Empty, (new object[] { (int)SyncRequestStatusType.Error, (int)SyncRequestStatusType.Failed, (int)SyncRequestStatusType.Canceled }));
            query.Where(notInCondition);
            return SqliteSession.Query(query);
        }

        /// <summary>
        /// 根据ID获取某个同步请求
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public SyncRequest GetRequest(int id)
        {
            // Returns null when no row has this id.
            return SqliteSession.Query(SqliteSession.CreateQuery<SyncRequest>().Where(t => t.Id == id)).FirstOrDefault();
        }

        public SyncRequest GetRequestByTypeAndObjId(string objType, int objId)
        {
            // Returns the first row for the current user with this type and object id, or null if
            // none exists.
            return SqliteSession.Query(SqliteSession.CreateQuery<SyncRequest>().Where(t => t.SplitterObjectType == objType && t.ObjectId == objId && t.PrjUserId == CXApplication.Current.Session.PrjUserId)).FirstOrDefault();
        }

        /// <summary>
        /// 根据请求类型获取同步请求
        /// </summary>
        /// <param name="objType"></param>
        /// <returns></returns>
        public IList<SyncRequest> GetRequestByType(string objType)
        {
            // Every request of this type for the current user, in any status.
            return SqliteSession.Query(SqliteSession.CreateQuery<SyncRequest>()
                .Where(t => t.SplitterObjectType == objType && t.PrjUserId == CXApplication.Current.Session.PrjUserId));
        }

        /// <summary>
        /// 获取下一个同步请求
        /// </summary>
        /// <returns></returns>
        public SyncRequest GetNextRequest()
        {
            #region 加载其他表，创建sql语句

            // The request table is needed for the column objects used in the NOT IN and ORDER BY
            // clauses below.
            var tb = CXMappings.Get<SyncRequest>().Table as TblSync_SyncRequest;
            // Loads each request's SyncTaskObjectIds together with it. A candidate must be
            // waiting, must not be flagged as taken in the database, and must have failed fewer
            // times than it is authorised for.
            var query = SqliteSession.CreateQuery<SyncRequest>()
                .LoadOther(r => r.CreateListPropertyQueryPart<SyncTaskObjectId>(m => m.SyncTaskObjectIds))
                .Where(t => t.Status == SyncRequestStatusType.WaitingForProcess && t.IsTaken == false && t.FailedTimes < t.AuthorizedSyncTimes);

            // When the manager runs for the current session only, a missing session maps to user
            // id 0 instead of failing.
            if (SyncManager.Current.IsForCurrentSessionOnly)
                query.Where(t =>
                    t.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId));

            // The NOT IN clause is added only when this instance has already handed out ids.
            if (HasTakenRequestIds.Any())
            {
                NotInCondition idi = new NotInCondition(tb.ColId, string.Empty,
                    HasTakenRequestIds.Select(x => (object)x).ToArray());
                query.Where(idi);
            }

            // Rows are ranked by source type, then by priority, each with false passed, and then
            // by id as the tie-breaker. Limit(1) keeps a single row.
            query.OrderBy(tb.ColRequestSourceType, false)
                .OrderBy(tb.ColPriority, false)
                .OrderBy(tb.ColId)
                .Limit(1);
            #endregion

            // The picked id is recorded so that the next call skips it even though the row's
            // IsTaken column is still false.
            var request = SqliteSession.Query(query).FirstOrDefault();
            if (request != null && !HasTakenRequestIds.Contains(request.Id))
                HasTakenRequestIds.Add(request.Id);

            return request;
        }

        /// <summary>
        /// 移除使用过的RequestId
        /// </summary>
        /// <param name="id"></param>
        private void RemoveTakenRequestId(int id)
        {
            // Does nothing when the id is not listed.
            if (HasTakenRequestIds.Contains(id))
                HasTakenRequestIds.Remove(id);
        }

        /// <summary>
        /// 获取某个同步任务
        /// <param name="id">任务ID</param>
        /// </summary>
        /// <returns></returns>
        public SyncTask GetTask(int id)
        {
            // Loads the task with its SyncItems; returns null when the id does not exist.
            return SqliteSession.Query(SqliteSession.CreateQuery<SyncTask>()
                            .LoadOther(t => t.CreateListPropertyQueryPart<SyncItem>(m => m.SyncItems))
                            .Where(t => t.Id == id))
                            .FirstOrDefault();
        }

        /// <summary>
        /// 根据请求ID获取请求下的所有同步任务
        /// </summary>
        /// <param name="requestId"></param>
        /// <returns></returns>
        public IList<SyncTask> GetTasks(int requestId)
        {
            // All tasks of the request with their items, in any state.
            return SqliteSession.Query(SqliteSession.CreateQuery<SyncTask>()
                            .LoadOther(t => t.CreateListPropertyQueryPart<SyncItem>(m => m.SyncItems))
                            .Where(t => t.SyncRequestId == requestId));
        }

        /// <summary>
        /// 获取下一个同步任务
        /// </summary>
        /// <returns></returns>
        public SyncTask GetNextTask()
        {
            // Only top-level tasks qualify (ParentSyncTaskId 0). Each candidate must not be taken
            // and must have retries left, and its SyncRequest is loaded with it so the request's
            // columns can be used for ordering.
            var query = SqliteSession.CreateQuery<SyncTask>()
                            .LoadOther(t => t.CreateListPropertyQueryPart<SyncItem>(m => m.SyncItems))
                            .Load(t => t.SyncRequest)

                            .Where(t => t.ParentSyncTaskId == 0 && t.IsTaken == false && t.FailedTimes < t.AuthorizedSyncTimes);

            if (SyncManager.Current.IsForCurrentSessionOnly)
                query.Where(t =>
                    t.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId));

            // The task and request table objects are looked up by name among the query's own
            // mapped tables, so the ORDER BY uses the same table instances as the query's join.
            var mapTables = query.GetClassMapTable().Select(x => x.Table).ToList();
            var tb = mapTables.FirstOrDefault(x => x.Name == "TblSync_SyncTask") as TblSync_SyncTask;
            var tbSre = mapTables.FirstOrDefault(x => x.Name == "TblSync_SyncRequest") as TblSync_SyncRequest;
            if (HasTakenTaskIds.Any())
            {
                NotInCondition idi = new NotInCondition(tb.ColId, string.Empty,
                    HasTakenTaskIds.Select(x => (object)x).ToArray());
                query.Where(idi);
            }
            // Tasks are ranked by their request's source type, then by task priority, then grouped
            // by request id, then by task id.
            query.OrderBy(tbSre.ColRequestSourceType,false).OrderBy(tb.ColPriority, false).OrderBy(tb.ColSyncRequestId).OrderBy(tb.ColId);
            query.Limit(1);
            var task = SqliteSession.Query(query).FirstOrDefault();
            // The picked task id is excluded from later GetNextTask calls until it is released.
            if (task != null && !HasTakenTaskIds.Contains(task.Id))
                HasTakenTaskIds.Add(task.Id);

            return task;
        }

        /// <summary>
        /// 清除任务缓存信息
        /// </summary>
        public void ClearTakenTaskIds()
        {
            // Both lists are emptied, so every row whose IsTaken column is false becomes pickable
            // again.
            HasTakenTaskIds.Clear();
            HasTakenRequestIds.Clear();
        }

        /// <summary>
        /// 移除使用过的TaskId
        /// </summary>
        /// <param name="taskId"></param>
        private void RemoveTakenTaskId(int taskId)
        {
            if (HasTakenTaskIds.Contains(taskId))
                HasTakenTaskIds.Remove(taskId);
        }

        /// <summary>
        /// 删除任务
        /// </summary>
        /// <param name="task"></param>
        public void DeleteTask(SyncTask task)
        {
            try
            {
                // The id is released before the delete, so it is already released even if the
                // delete throws.
                RemoveTakenTaskId(task.Id);
                SqliteSession.Delete(task);
            }
            catch (Exception ex)
            {
                LORDAVIO.Client.Core.LogHelper.Error(this, ex, new[] { task });
            }
        }

        /// <summary>
        /// 保存一个同步任务
        /// </summary>
        /// <param name="task"></param>
        public void SaveTask(SyncTask task)
        {
            try
            {
                // A task that has failed at least once is released. For example, with FailedTimes
                // 1 and AuthorizedSyncTimes 3, it can be picked again by GetNextTask.
                if (task.FailedTimes >= 1)
                    RemoveTakenTaskId(task.Id);

                SqliteSession.SaveOrUpdate(task);
            }
            catch (Exception ex)
            {
                LORDAVIO.Client.Core.LogHelper.Error(this, ex, new[] { task });
            }
        }

        /// <summary>
        /// 删除请求（包括请求和请求下的任务）
        /// </summary>
        /// <param name="request"></param>
        public void DeleteRequest(SyncRequest request)
        {
            try
            {
                // The request row is deleted first, then its tasks are read by request id and
                // deleted one at a time, each released from the taken list.
                RemoveTakenRequestId(request.Id);
                SqliteSession.Delete(request);
                IList<SyncTask> tasks = GetTasks(request.Id);
                foreach (var task in tasks)
                {
                    RemoveTakenTaskId(task.Id);
                    SqliteSession.Delete(task);
                }
            }
            catch (Exception ex)
            {
                LORDAVIO.Client.Core.LogHelper.Error(this, ex, new[] { request });
            }
        }

        /// <summary>
        /// 撤销派发任务
        /// </summary>
        /// <param name="task"></param>
        public void UnDispatchTask(SyncTask task)
        {
            #region 清除之前任务分发状态
            // The flag is reset on the passed object; the database update below writes
            // PrjUserId and IsTaken.
            task.IsTaken = false;
            // The in-memory flag is cleared before the try block, so it is reset even when the
            // database write below is skipped or fails.
            try
            {
                RemoveTakenTaskId(task.Id);
                // With no session, the id has already been released and the flag cleared, but no
                // row is written.
                if (CXApplication.Current.Session == null)
                    return;

                // The task is reassigned to the current user and its IsTaken column cleared,
                // matching by id only.
                task.PrjUserId = CXApplication.Current.Session.PrjUserId;
                var tb = CXMappings.Get<SyncTask>().Table as TblSync_SyncTask;
                var where = SimpleCondition.Equal(tb.ColId, task.Id);
                SqliteClient.Current.ExecuteNonQuery(
                  DbOperationFactory.Update(tb)
                      .Update(SimpleCondition.Equal(tb.ColPrjUserId, task.PrjUserId), SimpleCondition.Equal(tb.ColIsTaken, false))
                      .Where(true, where));
            }
            catch (Exception ex)
            {
                LORDAVIO.Client.Core.LogHelper.Error(this, ex, new object[] { task });
            }
            #endregion
        }

        /// <summary>
        /// 撤销派发请求
        /// </summary>
        /// <param name="request"></param>
        public void UnDispatchRequest(SyncRequest request)
        {
            #region 清除之前请求分发状态
            // The session check below comes before the id release, so with no session the request
            // id stays in the taken list.
            request.IsTaken = false;
            try
            {
                if (CXApplication.Current.Session == null)
                    return;

                request.PrjUserId = CXApplication.Current.Session.PrjUserId;
                RemoveTakenRequestId(request.Id);
                var tb = CXMappings.Get<SyncRequest>().Table as TblSync_SyncRequest;
                var where = SimpleCondition.Equal(tb.ColId, request.Id);
                // The request row is reassigned to the current user and its IsTaken column
                // cleared, matching by id only.
                SqliteClient.Current.ExecuteNonQuery(
                 DbOperationFactory.Update(tb)
                     .Update(SimpleCondition.Equal(tb.ColPrjUserId, request.PrjUserId), SimpleCondition.Equal(tb.ColIsTaken, false))
                     .Where(true, where));

                // Taken tasks of the request are undispatched too, each going through the same
                // session check and update.
                Utilities.ForEach(GetTasks(request.Id).Where(t => t.IsTaken), UnDispatchTask);

            }
            catch (Exception ex)
            {
                LORDAVIO.Client.Core.LogHelper.Error(this, ex, new object[] { request });
            }
            #endregion
        }

        /// <summary>
        /// 停止某个同步请求
        /// </summary>
        /// <param name="request"></param>
        /// <param name="includeSubRequest">是否包含消耗请求</param>
        /// <param name="requestId"></param>
        public void StopRequest(SyncRequest request, bool includeSubRequest = true, int requestId = 0)
        {
            try
            {
                #region request为null的情况是用于直接停止request
                // A null request stops only the children of requestId, and only when
                // includeSubRequest is true; otherwise nothing happens. Each child is stopped with
                // the default arguments, which recurses into its own children.
                if (request == null)
                {
                    if (includeSubRequest)
                    {
                        var subs = SqliteSession.Query(
                            SqliteSession.CreateQuery<SyncRequest>()
                                .Where(t => t.ParentSyncRequestId == requestId && t.PrjUserId == CXApplication.Current.Session.PrjUserId));
                        foreach (var sub in subs)
                        {
                            StopRequest(sub);
                        }
                    }

                    return;
                }
                #endregion

                // A request that was never taken and is still waiting is deleted outright together
                // with its tasks.
                if (request.IsTaken == false && request.Status == SyncRequestStatusType.WaitingForProcess)
                {
                    LoggerUtility.Log(SyncManager.Current.Logger, "StopRequest Task didn't Generated: Id= " + request.Id + " ;parentId = " + request.ParentSyncRequestId + " : " + request.SplitterObjectType);
                    DeleteRequest(request);
                }
                else
                {
                    LoggerUtility.Log(SyncManager.Current.Logger, "StopRequest Task Generated: Id= " + request.Id + " ;parentId = " + request.ParentSyncRequestId + " : " + request.SplitterObjectType);
                    #region 加载是该请求任务已经完成的
                    // Tasks marked taken are treated as done here. Untaken tasks are deleted, and
                    // the request is kept with status Stop.
                    IList<SyncTask> lstTask = GetTasks(request.Id);
                    var finishedTasks = lstTask.Where(x => x.IsTaken);
                    if (finishedTasks != null && finishedTasks.Any())
                    {
                        var noFinishTask = lstTask.Where(x => !x.IsTaken);
                        foreach (var task in noFinishTask)
                        {
                            DeleteTask(task);
                        }

                        int todoTotal = finishedTasks.SelectMany(task => task.SyncItems, (task, syncItem) => syncItem).Count();
                        request.DoneTotal = request.TodoTotal - todoTotal;
                        // Once Stop is stored, SaveRequest keeps it on later saves and skips
                        // saving this request's children.
                        request.Status = SyncRequestStatusType.Stop;
                        SqliteSession.SaveOrUpdate(request);
                    }
                    else
                    {
                        //没有任务已完成，直接删除该请求
                        DeleteRequest(request);
                    }
                    #endregion
                }

                // All child requests of the current user are loaded and filtered by parent id in
                // memory. Each match is stopped recursively, so the whole subtree is stopped.
                if (includeSubRequest)
                {
                    var requests =
                        SqliteSession.Query(
                            SqliteSession.CreateQuery<SyncRequest>()
                                .Where(t => t.ParentSyncRequestId > 0 && t.PrjUserId == CXApplication.Current.Session.PrjUserId));
                    foreach (var subRequest in requests)
                    {
                        if (subRequest.ParentSyncRequestId == request.Id)
                            StopRequest(subRequest);
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failure partway through leaves the earlier
                // deletions and updates in place.
                LORDAVIO.Client.Core.LogHelper.Error(this, ex, new[] { request });
            }
        }

        /// <summary>
        /// 授予请求次数
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="times"></param>
        /// <param name="priority"></param>
        /// <param name="updateCache"></param>
        public void AuthorizeRequestSyncTimes(int requestId, int times, int priority, Action updateCache)
        {
            // These are the request's tasks that have used up their retries (FailedTimes at least
            // AuthorizedSyncTimes).
            var failedTasks = SqliteSession.Query(SqliteSession.CreateQuery<SyncTask>()
                .Where(t => t.FailedTimes >= t.AuthorizedSyncTimes && t.SyncRequestId == requestId));
            // Only when such tasks exist is the request set back to Processing with the new
            // priority and the cache callback invoked. A null callback is skipped.
            if (failedTasks.Any())
            {
                var tb = CXMappings.Get<SyncRequest>().Table as TblSync_SyncRequest;
                var where = SimpleCondition.Equal(tb.ColId, requestId);
                SqliteClient.Current.ExecuteNonQuery(
                    DbOperationFactory.Update(tb)
                        .Update(SimpleCondition.Equal(tb.ColStatus, SyncRequestStatusType.Processing), SimpleCondition.Equal(tb.ColPriority, priority))
                        .Where(true, where));
                if (updateCache != null) updateCache();
            }

            // Each exhausted task gets its AuthorizedSyncTimes raised by times, and the assignment
            // also updates the in-memory object. For example, with failed 3, authorised 3 and
            // times 2, the new limit is 5, so the task qualifies for GetNextTask again.
            var tbSyncTask = CXMappings.Get<SyncTask>().Table as TblSync_SyncTask;
            Utilities.ForEach(failedTasks,
                t =>
                {
                    var where = SimpleCondition.Equal(tbSyncTask.ColId, t.Id);
                    SqliteClient.Current.ExecuteNonQuery(
                    DbOperationFactory.Update(tbSyncTask)
                        .Update(new[] { SimpleCondition.Equal(tbSyncTask.ColAuthorizedSyncTimes, t.AuthorizedSyncTimes = t.AuthorizedSyncTimes + times), SimpleCondition.Equal(tbSyncTask.ColPriority, priority) })
                        .Where(true, where));
                });
        }

        /// <summary>
        /// 判断一个同步请求是否已经完成
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool IsRequestFinished(SyncRequest request)
        {
            // The request is re-read from the database. A missing or stopped row counts as
            // finished.
            SyncRequest tempRequest = GetRequest(request.Id);
            if (tempRequest == null || tempRequest.Status == SyncRequestStatusType.Stop)
            {
                return true;
            }
            var tasks = SqliteSession.Query(SqliteSession.CreateQuery<SyncTask>().Where(t => t.SyncRequestId == request.Id));
            // The request is finished when it has no tasks or when no task has retries left. For
            // example, tasks with (failed, authorised) of (3,3) and (1,3) make it unfinished.
            return tasks.Count == 0 || !tasks.Any(t => t.FailedTimes < t.AuthorizedSyncTimes);
        }

        /// <summary>
        /// 判断一个同步请求是否已经有相同类型及对象ID的请求存在了
        /// </summary>
        /// <param name="request"></param>
        public bool IsExist(SyncRequest request)
        {
            // Matches on type, object id and the passed request's user, in any status.
            return SqliteSession.Query(
                SqliteSession.CreateQuery<SyncRequest>()
                    .Where(t => t.SplitterObjectType == request.SplitterObjectType && t.ObjectId == request.ObjectId && t.PrjUserId == request.PrjUserId)).Any();
        }

        /// <summary>
        /// 判断批量对象操作的请求是否存在
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool IsExistByList(SyncRequest request)
        {
            // Candidates are the same user's requests of this type with ObjectId 0, loaded with
            // their object id lists.
            var result = SqliteSession.Query(
                SqliteSession.CreateQuery<SyncRequest>()
                    .LoadOther(r => r.CreateListPropertyQueryPart<SyncTaskObjectId>(m => m.SyncTaskObjectIds))
                    .Where(t => t.SplitterObjectType == request.SplitterObjectType && t.PrjUserId == request.PrjUserId && t.ObjectId == 0));

            foreach (var item in result)
            {
                // A match needs the same number of ids and every stored id present in the new
                // request's ids. Duplicates are counted, so stored [1,1] matches new [1,2].
                if (item.SyncTaskObjectIds.Count() == request.SyncTaskObjectIds.Count())
                {
                    if (!item.SyncTaskObjectIds.Select(x => x.ObjectId).Any(x => !request.SyncTaskObjectIds.Select(y => y.ObjectId).Contains(x)))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 这个方法用于在应用程序启动时把所有未完成的请求/任务状态设置为No
        /// </summary>
        public void InitalRequest()
        {
            if (CXApplication.Current.Session == null)
                return;

            // Collects the current user's requests whose IsTaken column is set.
            var requestIds = (from x in SqliteSession.Query(
                SqliteSession.CreateQuery<SyncRequest>()
                    .Where(t => t.IsTaken == true && t.PrjUserId == CXApplication.Current.Session.PrjUserId))
                              select x.Id).Distinct();
            // Those requests are reset to FailedTimes 0, WaitingForProcess and not taken. The id
            // list is written into raw SQL as comma-joined ints.
            var tb = CXMappings.Get<SyncRequest>().Table as TblSync_SyncRequest;
            var where1 = SimpleCondition.Equal(tb.ColFailedTimes, 0);
            var where2 = SimpleCondition.Equal(tb.ColStatus, SyncRequestStatusType.WaitingForProcess);
            var where3 = SimpleCondition.Equal(tb.ColIsTaken, false);
            var where4 = new CustomCondition(tb.ColId, string.Empty, string.Format(" {0} in ({1})", tb.ColId.Name, string.Join(",", requestIds)));
            SqliteClient.Current.ExecuteNonQuery(
                DbOperationFactory.Update(tb)
                    .Update(where1, where2, where3)
                    .Where(true, where4));
        }

        /// <summary>
        /// 这个方法用于在应用程序启动时把所有未完成的请求/任务状态设置为No
        /// </summary>
        public void InitalTask()
        {
            if (CXApplication.Current.Session == null)
                return;

            // Collects the current user's tasks whose IsTaken column is set.
            var taskIds = (from x in SqliteSession.Query(
                SqliteSession.CreateQuery<SyncTask>()
                    .Where(t => t.IsTaken == true && t.PrjUserId == CXApplication.Current.Session.PrjUserId))
                           select x.Id).Distinct();
            // Those tasks get FailedTimes 0 and IsTaken false; unlike requests, no status column
            // is changed.
            var tb = CXMappings.Get<SyncTask>().Table as TblSync_SyncTask;
            var where1 = SimpleCondition.Equal(tb.ColFailedTimes, 0);
            var where2 = SimpleCondition.Equal(tb.ColIsTaken, false);
            var where3 = new CustomCondition(tb.ColId, string.Empty, string.Format(" {0} in ({1})", tb.ColId.Name, string.Join(",", taskIds)));
            SqliteClient.Current.ExecuteNonQuery(
                DbOperationFactory.Update(tb)
                    .Update(where1, where2)
                    .Where(true, where3));
        }

        /// <summary>
        /// 维护同步请求的完成状态
        /// </summary>
        public void MaintainRequestStatus()
        {
            // Error marking runs first, then finished requests are deleted.
            MaintainRequestErrorOccured();
            MaintainRequestCompleted();
        }

        /// <summary>
        /// 维护同步请求的完成状态，在单例运行器中应该清理掉已完成的请求
        /// </summary>
        public void MaintainRequestCompleted()
        {
            if (CXApplication.Current.Session == null)
                return;

            // Every Finish request of the current user is deleted with its tasks through
            // DeleteRequest.
            var queryFinish =
                         SqliteSession.Query(
                           SqliteSession.CreateQuery<SyncRequest>()
                               .Where(t => t.PrjUserId == CXApplication.Current.Session.PrjUserId && t.Status == SyncRequestStatusType.Finish));
            foreach (var request in queryFinish)
            {
                DeleteRequest(request);
            }
        }

        /// <summary>
        /// 维护已经发生错误的请求
        /// </summary>
        void MaintainRequestErrorOccured()
        {
            if (CXApplication.Current.Session == null)
                return;

            // Collects the distinct ids of requests that have at least one task with no retries
            // left.
            var requestIds = (from x in SqliteSession.Query(
                SqliteSession.CreateQuery<SyncTask>().Where(t => t.PrjUserId == CXApplication.Current.Session.PrjUserId && t.FailedTimes >= t.AuthorizedSyncTimes))
                              select x.SyncRequestId).Distinct();
            // Those requests are set to Error and not taken. They then drop out of GetRequests and
            // appear in GetFailedRequests.
            var tb = CXMappings.Get<SyncRequest>().Table as TblSync_SyncRequest;
            SimpleCondition where2 = SimpleCondition.Equal(tb.ColStatus, SyncRequestStatusType.Error);
            SimpleCondition where3 = SimpleCondition.Equal(tb.ColIsTaken, false);
            CustomCondition where4 = new CustomCondition(tb.ColId, string.Empty, string.Format(" {0} in ({1})", tb.ColId.Name, string.Join(",", requestIds)));
            SqliteClient.Current.ExecuteNonQuery(
                DbOperationFactory.Update(tb)
                    .Update(where2, where3)
                    .Where(true, where4));
        }

        /// <summary>
        /// 取得所有失败的请求
        /// </summary>
        public IList<SyncRequest> GetFailedRequests()
        {
            if (CXApplication.Current.Session == null)
                return new List<SyncRequest>();

            var query = SqliteSession.CreateQuery<SyncRequest>()
                .Where(
                x => x.PrjUserId == CXApplication.Current.Session.PrjUserId);

            // An InCondition selecting only Error, Failed and Canceled, which are the statuses
            // GetRequests excludes.
            var notInCondition = new InCondition((CXMappings.Get<SyncRequest>().Table as TblSync_SyncRequest).ColStatus, string.Empty, (new object[] { (int)SyncRequestStatusType.Error, (int)SyncRequestStatusType.Failed, (int)SyncRequestStatusType.Canceled }));
            query.Where(notInCondition);
            return SqliteSession.Query(query);
        }

        /// <summary>
        /// 取得所有失败的任务
        /// </summary>
        public IList<SyncTask> GetFailedTasks()
        {
            if (CXApplication.Current.Session == null)
                return new List<SyncTask>();

            // Tasks of the current user whose FailedTimes has reached AuthorizedSyncTimes;
            // AuthorizeRequestSyncTimes is what lifts them out of this set.
            return SqliteSession.Query(
                SqliteSession.CreateQuery<SyncTask>()
                    .Where(t => t.PrjUserId == CXApplication.Current.Session.PrjUserId && t.FailedTimes >= t.AuthorizedSyncTimes));
        }

        public void Dispose()
        {
            
        }

        public void DeleteOwnerlessTask(params int[] currentAcitvitePrjUsers)
        {
        }

        public void DeleteOwnerlessRequest(params int[] currentAcitvitePrjUsers)
        {
        }

        public bool IsExistUnFinishedTask()
        {
            return false;
        }

        public SyncRequest GetSingleUnFinishedRequest()
        {
            return null;
        }

        public IList<int> GetUserIdsByUnFinishTask()
        {
            return null;
        }

        public void ResetFailedRequestsOrTastsToOriginal()
        {
        }

        /// <summary>
        /// With no expressions, this falls back to SaveRequest and its parent and stop checks.
        /// Otherwise only the chosen columns for this id are written, which bypasses those checks
        /// and the taken-list release.
        /// </summary>
        public void UpdateRequest(SyncRequest request, params System.Linq.Expressions.Expression<Func<SyncRequest, object>>[] updateValues)
        {
            if (updateValues == null || !updateValues.Any())
            {
                SaveRequest(request);
                return;
            }

            var tb = CXMappings.Get<SyncRequest>().Table as TblSync_SyncRequest;
            var helper = UpdateHelperRepostory.GetUpdateHelper(request, tb, updateValues).Where(true, SimpleCondition.Equal(tb.ColId, request.Id));
            SqliteClient.Current.ExecuteNonQuery(helper);
        }

        /// <summary>
        /// With no expressions, this falls back to SaveTask. Otherwise only the chosen columns for
        /// this id are written, and no taken id is released.
        /// </summary>
        public void UpdateTask(SyncTask task, params System.Linq.Expressions.Expression<Func<SyncTask, object>>[] updateValues)
        {
            if (updateValues == null || !updateValues.Any())
            {
                SaveTask(task);
                return;
            }

            var tb = CXMappings.Get<SyncTask>().Table as TblSync_SyncTask;
            var helper = (UpdateHelperRepostory.GetUpdateHelper(task, tb, updateValues)).Where(true, SimpleCondition.Equal(tb.ColId, task.Id));
            SqliteClient.Current.ExecuteNonQuery(helper);
        }

    }
}
