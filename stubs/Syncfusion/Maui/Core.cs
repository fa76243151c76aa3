// Stand-in for the Syncfusion MAUI core library (Syncfusion.Maui.Core): the ConfigureSyncfusionCore
// start-up hook that 012 calls on its MauiAppBuilder. The stand-in controls are plain MAUI views
// that need no handlers of their own, so there is nothing to register.
using Microsoft.Maui.Hosting;

namespace Syncfusion.Maui.Core.Hosting
{
    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder ConfigureSyncfusionCore(this MauiAppBuilder builder)
        {
            return builder;
        }
    }
}
