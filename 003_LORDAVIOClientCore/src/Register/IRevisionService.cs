using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Register
{
    /// <summary>
    /// Service for revision
    /// </summary>
    public interface IRevisionService
    {
        /// <summary>
        /// checkOffline defaults to false; pass true to count offline revisions only.
        /// </summary>
        int GetRevisionCount(int projectId, int userId, string path, bool checkOffline = false);
        Revision GetRevisionById(int revisionId);
        Revision GetOverdueRevisionsByDocId(long docId, int prjUserId);
        Revision GetLatestRevisionByDocId(long docId, int prjUserId);        
        IList<Revision> GetLatestRevisionsByFavourite(Favourite fav, int prjUserId);
        /// <summary>
        /// prjUserId defaults to 0 when the caller gives no user.
        /// </summary>
        IList<Revision> GetRevisions(int parentId, int prjUserId = 0);
        IList<Revision> GetSimpleRevisions(int parentId, int prjUserId);
        IList<Revision> GetSimpleRevisions(IList<int> revisionIds, int projectId, int prjUserId);
        void SaveRevisionSecurity(RevisionSecurity security);
        void SaveRevision(Revision revision, bool IsUpdate = false);
        /// <summary>
        /// Gets the revision security.
        /// </summary>
        /// <param name="revisionId">The revision id.</param>
        /// <param name="prjUserId">The PRJ user id.</param>
        RevisionSecurity GetRevisionSecurity(int revisionId, int prjUserId);        
        /// <summary>
        /// Revisions queued for upload.
        /// </summary>
        IList<Revision> GetRevisionsForUploading();
        IList<long> GetAccessibleRegisterDocIds(int parentId);
        /// <summary>
        /// Gets the register doc identifiers.
        /// </summary>
        /// <param name="revisionIds">The revision ids.</param>
        /// <param name="accessAnyRev">
        /// true to get register doc id of any revision.
        /// false to get if only do not has the product revision.
        /// </param>
        IList<long> GetRegisterDocIds(IList<int> revisionIds, bool accessAnyRev = false);
        IDictionary<long, long> GetRegisterDocIdsWithTimestamp(IList<int> revisionIds);
        /// <summary>
        /// Only the members named by updateValues are written back.
        /// </summary>
        void UpdateRevision(Revision revision, params Expression<Func<Revision, object>>[] updateValues);
        /// <summary>
        /// Unlike the repository, returns nothing, so callers cannot read back the saved status.
        /// </summary>
        void SaveRevisionStatus(RevisionStatus status);
        void SaveRevisionType(DocRevisionType docRevisionType);
        void SaveRevisionDiscripline(RevisionDiscipline discipline);
        IList<DocRevisionType> GetRevisionType(int projectId);
        IList<RevisionStatus> GetRevisionStatus(int projectId);
        IList<RevisionDiscipline> GetRevisionDiscipline(int ProjectId);
        IList<Revision> GetOfflineRevisions(int prjUserId);
        /// <summary>
        /// IsGetPins defaults to true; pass false to load the revision without its pins.
        /// </summary>
        Revision GetRevisionAndPins(int RevisionId, bool IsGetPins = true);
        long GetPlanRevisionTimestemp(int revisionId);
        /// <summary>
        /// Offline revisions limited to the given register doc ids for this user.
        /// </summary>
        IEnumerable<Revision> GetOfflineRevisionsByDocIds(IEnumerable<long> docIds, int prjUserId);
        /// <summary>
        /// Map keyed by register id, each with its latest pin timestamp.
        /// </summary>
        IDictionary<int, long> GetRegisterIdsWithPinTimestamp(IList<int> revisionIds);
    }
}
