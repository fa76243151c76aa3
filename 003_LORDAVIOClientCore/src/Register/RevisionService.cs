/*
 * Revision access for the client core. Every method forwards its arguments unchanged to the
 * injected IRevisionRepository and returns its result as is, so queries, security records, lookup
 * lists and persistence are all handled there. The only values fixed in this class are the
 * defaults of optional parameters. These are passed on explicitly, so callers that omit them get
 * checkOffline false, prjUserId 0, IsUpdate false, accessAnyRev false and IsGetPins true.
 */
using System;
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;
using System.Linq.Expressions;
using LORDAVIO.Client.Connector.ClientObjects;



namespace LORDAVIO.Client.Core.Register
{
    public class RevisionService : IRevisionService
    {

        private IRevisionRepository _repository;
        /// <summary>
        /// This gives subclasses the same repository instance the public methods use.
        /// </summary>
        protected IRevisionRepository Repository
        {
            get { return _repository; }

        }

        public RevisionService(IRevisionRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// The revision count includes an offline check only when checkOffline is true; its meaning
        /// is applied by the repository.
        /// </summary>
        public int GetRevisionCount(int projectId, int userId, string path, bool checkOffline = false)
        {
            return _repository.GetRevisionCount(projectId, userId, path, checkOffline);
        }

        public Revision GetOverdueRevisionsByDocId(long docId, int prjUserId)
        {
            return _repository.GetOverdueRevisionsByDocId(docId, prjUserId);
        }

        public Revision GetLatestRevisionByDocId(long docId, int prjUserId)
        {
            return _repository.GetLatestRevisionByDocId(docId, prjUserId);
        }

        public Revision GetRevisionById(int revisionId)
        {
            return _repository.GetRevisionById(revisionId);
        }

        public IList<Revision> GetLatestRevisionsByFavourite(Favourite fav, int prjUserId)
        {
            return _repository.GetLatestRevisionsByFavourite(fav, prjUserId);
        }

        public IList<Revision> GetOfflineRevisions(int prjUserId)
        {
            return _repository.GetOfflineRevisions(prjUserId);
        }

        /// <summary>
        /// A call without a user passes prjUserId 0 to the repository, which decides how 0 is
        /// treated.
        /// </summary>
        public IList<Revision> GetRevisions(int parentId,int prjUserId=0)
        {
            return _repository.GetRevisions(parentId, prjUserId);
        }

        /// <summary>
        /// This overload takes one parent id, while the other overload takes an explicit list of
        /// revision ids plus a project id.
        /// </summary>
        public IList<Revision> GetSimpleRevisions(int parentId, int prjUserId)
        {
            return _repository.GetSimpleRevisions(parentId, prjUserId);
        }

        public void SaveRevisionSecurity(RevisionSecurity security)
        {
           _repository.SaveRevisionSecurity(security);
        }


        public RevisionSecurity GetRevisionSecurity(int revisionId, int prjUserId)
        {
            return _repository.GetRevisionSecurity(revisionId, prjUserId);
        }

        /// <summary>
        /// IsUpdate defaults to false and is forwarded with the revision, so callers must pass true
        /// themselves to request the update path.
        /// </summary>
        public void SaveRevision(Revision revision, bool IsUpdate = false)
        {
            _repository.SaveRevision(revision, IsUpdate);
        }

        /// <summary>
        /// Each expression in updateValues selects one Revision member to write. The array is
        /// forwarded as is, including when it is empty.
        /// </summary>
        public void UpdateRevision(Revision revision,
                                   params Expression<Func<Revision, object>>[] updateValues)
        {
            _repository.UpdateRevision(revision, updateValues);
        }
        public IList<Revision> GetRevisionsForUploading()
        {
            return _repository.GetRevisionsForUploading();
        }

        public IList<long> GetAccessibleRegisterDocIds(int parentId)
        {
            return _repository.GetAccessibleRegisterDocIds(parentId);
        }

        /// <summary>
        /// accessAnyRev defaults to false and is forwarded so the repository can choose how
        /// revision ids map to register documents.
        /// </summary>
        public IList<long> GetRegisterDocIds(IList<int> revisionIds, bool accessAnyRev = false)
        {
            return _repository.GetRegisterDocIds(revisionIds, accessAnyRev);
        }

        public IDictionary<long, long> GetRegisterDocIdsWithTimestamp(IList<int> revisionIds)
        {
            return _repository.GetRegisterDocIdsWithTimestamp(revisionIds);
        }
        public void SaveRevisionStatus(RevisionStatus status)
        {
            _repository.SaveRevisionStatus(status);
        }

        public void SaveRevisionType(DocRevisionType docRevisionType)
        {
            _repository.SaveRevisionType(docRevisionType);
        }

        public void SaveRevisionDiscripline(RevisionDiscipline discipline)
        {
            _repository.SaveRevisionDiscripline(discipline);
        }

        public IList<DocRevisionType> GetRevisionType(int projectId)
        {
            return _repository.GetRevisionType(projectId);
        }

        public IList<RevisionStatus> GetRevisionStatus(int projectId)
        {
            return _repository.GetRevisionStatus(projectId);
        }

        public IList<RevisionDiscipline> GetRevisionDiscipline(int projectId)
        {
            return _repository.GetRevisionDiscipline(projectId);
        }

        /// <summary>
        /// IsGetPins is the only optional flag here that defaults to true, so pins are loaded
        /// unless the caller passes false.
        /// </summary>
        public Revision GetRevisionAndPins(int RevisionId,bool IsGetPins=true)
        {
            return _repository.GetRevisionAndPins(RevisionId, IsGetPins);
        }

        public long GetPlanRevisionTimestemp(int revisionId)
        {
            return _repository.GetPlanRevisionTimestemp(revisionId);
        }

        public IList<Revision> GetSimpleRevisions(IList<int> revisionIds, int projectId, int prjUserId)
        {
            return _repository.GetSimpleRevisions(revisionIds, projectId, prjUserId);
        }

        /// <summary>
        /// The enumerable is returned without being materialized, so any deferred evaluation stays
        /// with the repository's result.
        /// </summary>
        public IEnumerable<Revision> GetOfflineRevisionsByDocIds(IEnumerable<long> docIds, int prjUserId)
        {
            return _repository.GetOfflineRevisionsByDocIds(docIds, prjUserId);
        }

        public IDictionary<int, long> GetRegisterIdsWithPinTimestamp(IList<int> revisionIds)
        {
            return _repository.GetRegisterIdsWithPinTimestamp(revisionIds);
        }
    }
}
