/*
 * Defines the contract for loading a contacts page's data: four abstract Load...Async methods,
 * each paired with a completion event that a protected Raise method fires. Callers subscribe to an
 * event, call the matching Load method, and receive the result in the event args. The runtime
 * subclass calls these Raise methods from a thread-pool thread.
 */
using System;
using System.Collections.Generic;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    public abstract class ContactsPageBindRepository
    {
        #region Events

        public event EventHandler<ParameterEventArgs<IList<PrjCompany>>> LoadContactsCompleted;

        protected void RaiseLoadContactsCompleted(IList<PrjCompany> companies)
        {
            LoadContactsCompleted.SafeRaise(this, new ParameterEventArgs<IList<PrjCompany>>(companies));
        }

        public event EventHandler<ParameterEventArgs<PrjCompany>> LoadContactCompleted;

        /// <summary>
        /// Despite the parameter name, this carries the single PrjCompany that LoadContactAsync
        /// produces.
        /// </summary>
        protected void RaiseLoadContactCompleted(PrjCompany user)
        {
            LoadContactCompleted.SafeRaise(this, new ParameterEventArgs<PrjCompany>(user));
        }

        public event EventHandler<ParameterEventArgs<IList<PrjEntity>>> LoadGroupsCompleted;

        protected void RaiseLoadGroupsCompleted(IList<PrjEntity> prjEntities)
        {
            LoadGroupsCompleted.SafeRaise(this, new ParameterEventArgs<IList<PrjEntity>>(prjEntities));
        }
        

        public event EventHandler<ParameterEventArgs<IList<Distribution>>> LoadDistributionCompleted;

        /// <summary>
        /// The method name says Distributions while the event it fires is
        /// LoadDistributionCompleted, so search by the event name when wiring handlers.
        /// </summary>
        protected void RaiseLoadDistributionsCompleted(IList<Distribution> distribution)
        {
            LoadDistributionCompleted.SafeRaise(this, new ParameterEventArgs<IList<Distribution>>(distribution));
        }

        #endregion

        #region LoadAsync

        public abstract void LoadContactsAsync(int projectId, int prjUserId);

        /// <summary>
        /// The runtime override names this parameter prjCompanyId and passes it to GetPrjCompany,
        /// so callers should supply a company id here.
        /// </summary>
        public abstract void LoadContactAsync(int userId);

        public abstract void LoadGroupsAsync(int projectId, int prjUserId);

        public abstract void LoadDistributionAsync(int projectId, string docSettingCode);
        
        #endregion
    }
}
