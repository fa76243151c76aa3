/*
 * Loads the latest revision of a register document for a project user. The fetch runs in the
 * background, and the result is reported through LoadRevisionCompleted. The runtime subclass does
 * the fetch with the IRevisionService resolved from Ioc.
 */
using System;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Register;

namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    #region Register

    public abstract class RegisterRevisionBindRepository
    {
        public abstract void LoadRevisionAsync(long revisionDocId, int prjUserId);

        public event EventHandler<Connector.ParameterEventArgs<Revision>> LoadRevisionCompleted;

        protected void RaiseRevisionsCompleted(Revision revision)
        {
            Connector.Utilities.SafeRaise(LoadRevisionCompleted, this, new Connector.ParameterEventArgs<Revision>(revision));
        }
    }

    public class RegisterRevisionRunTimeBindRepository : RegisterRevisionBindRepository
    {
        public override void LoadRevisionAsync(long registerDocId, int prjUserId)
        {
            // Handlers get whatever the service returns, unchanged, through the completion
            // callback.
            Async<Revision>.RunAsync(() => Ioc.Resolve<IRevisionService>().GetLatestRevisionByDocId(registerDocId, prjUserId), data =>
            {
                RaiseRevisionsCompleted(data);
            });
        }
    }

    #endregion
}
