/*
 * Project access that forwards each of its three calls unchanged to the injected
 * IProjectRepository. Validation and caching, if any, are left to the repository.
 */
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Project
{
    public class ProjectService : IProjectService
    {
        #region instance fields

        private IProjectRepository _projectRepository;
        /// <summary>
        /// This exposes the constructor-supplied repository to subclasses. It has a getter only.
        /// </summary>
        protected IProjectRepository Repository
        {
            get
            {
                return this._projectRepository;
            }

        }
        #endregion  instance fields

        #region constructor

        public ProjectService(IProjectRepository projectRepository)
        {
            this._projectRepository = projectRepository;
        }

        #endregion constructor

        #region IProjectService Members

        public void SaveProject(CxProject project)
        {
            _projectRepository.SaveProject(project);
        }

        public CxProject GetProject(int projectId)
        {
            return _projectRepository.GetProject(projectId);
        }

        /// <summary>
        /// The project code is passed as given; no trimming or case change is applied here.
        /// </summary>
        public CxProject GetProjectByCode(string prjCode)
        {
            return _projectRepository.GetProjectByCode(prjCode);
        }
        #endregion
    }
}
