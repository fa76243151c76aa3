/*
 * Declares the storage contract for revisions and their related records: security, status, type,
 * discipline and pins. Most reads are scoped by a parent, project or doc id, plus a project-user
 * id. Register doc ids are longs, while revision and project ids are ints. Saves take whole
 * objects, and UpdateRevision takes expression selectors that name which properties to write.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Register
{
    public interface IRevisionRepository
    {
        int GetRevisionCount(int projectId, int userId, string path, bool checkOffline = false);
        Revision GetRevisionById(int revisionId);
        Revision GetOverdueRevisionsByDocId(long docId, int prjUserId);
        Revision GetLatestRevisionByDocId(long docId, int prjUserId);
        IList<Revision> GetLatestRevisionsByFavourite(Favourite fav, int prjUserId);
        /// <summary>
        /// prjUserId is optional and defaults to 0 when omitted.
        /// </summary>
        IList<Revision> GetRevisions(int parentId, int prjUserId = 0);
        IList<Revision> GetSimpleRevisions(int parentId, int prjUserId);
        IList<Revision> GetSimpleRevisions(IList<int> revisionIds, int projectId, int prjUserId);
        /// <summary>
        /// Each selector in updateValues is a lambda such as r =&gt; r.SomeProperty. These pick
        /// which properties of the revision are written.
        /// </summary>
        void UpdateRevision(Revision revision, params Expression<System.Func<Revision, object>>[] updateValues);
        void SaveRevision(Revision revision, bool IsUpdate = false);
        void SaveRevisionSecurity(RevisionSecurity security);
        RevisionSecurity GetRevisionSecurity(int revisionId, int prjUserId);
        /// <summary>
        /// Returns a RevisionStatus here, while the service's SaveRevisionStatus returns void.
        /// </summary>
        RevisionStatus SaveRevisionStatus(RevisionStatus status);
        void SaveRevisionType(DocRevisionType docRevisionType);
        void SaveRevisionDiscripline(RevisionDiscipline discipline);
        IList<Revision> GetRevisionsForUploading();
        IList<long> GetAccessibleRegisterDocIds(int parentId);
        /// <summary>
        /// accessAnyRev is optional and defaults to false.
        /// </summary>
        IList<long> GetRegisterDocIds(IList<int> revisionIds, bool accessAnyRev = false);
        /// <summary>
        /// Returns a map with long keys and long values for the given revision ids.
        /// </summary>
        IDictionary<long, long> GetRegisterDocIdsWithTimestamp(IList<int> revisionIds);
        IList<DocRevisionType> GetRevisionType(int projectId);
        IList<RevisionStatus> GetRevisionStatus(int projectId);
        IList<RevisionDiscipline> GetRevisionDiscipline(int ProjectId);
        IList<Revision> GetOfflineRevisions(int prjUserId);
        Revision GetRevisionAndPins(int RevisionId, bool IsGetPins = true);
        long GetPlanRevisionTimestemp(int revisionId);
        IEnumerable<Revision> GetOfflineRevisionsByDocIds(IEnumerable<long> docIds, int prjUserId);
        IDictionary<int, long> GetRegisterIdsWithPinTimestamp(IList<int> revisionIds);
    }
}
