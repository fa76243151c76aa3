/*
 * Builds the register folder list view model in the background. ModuleManager loads it from a
 * parent module item and a favourite, and the result is reported through the base class completion
 * event.
 */
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Register;

namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    public class RegisterFolderListPageRunTimeBindRepository : RegisterFolderListPageBindRepository
    {
        public override void LoadRegisterFolderListViewModelAsync(ModuleItem parent, Favourite BussinessFavourite)
        {
            Async<RegisterFolderListViewModel>.RunAsync(() =>
            {
                // Each load creates a fresh ModuleManager, so no manager state carries over
                // between loads.
                ModuleManager moduleManager = new ModuleManager();
                return moduleManager.LoadRegisters(parent, BussinessFavourite);
            }, model => { RaiseLoadRegisterFolderListViewModelCompleted(model); });
        }
    }
}
