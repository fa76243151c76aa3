/*
 * Defines the register folder list page contract: a subclass implements
 * LoadRegisterFolderListViewModelAsync and reports the built model through
 * RaiseLoadRegisterFolderListViewModelCompleted, which fires the public event via SafeRaise.
 */
using System;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.ClientObjects;

namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    public abstract class RegisterFolderListPageBindRepository
    {
        public event EventHandler<ParameterEventArgs<RegisterFolderListViewModel>> LoadRegisterFolderListViewModelCompleted;

        protected void RaiseLoadRegisterFolderListViewModelCompleted(RegisterFolderListViewModel model)
        {
            this.LoadRegisterFolderListViewModelCompleted.SafeRaise(this, new ParameterEventArgs<RegisterFolderListViewModel>(model));
        }

        /// <summary>
        /// Takes both a module item and a favourite; how each shapes the model is left to the
        /// subclass.
        /// </summary>
        public abstract void LoadRegisterFolderListViewModelAsync(ModuleItem item,Favourite BussinessFavourite);


    }
}
