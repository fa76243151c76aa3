using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

namespace LORDAVIO.Tests.App
{
    /// <summary>
    /// Job 1, the start: the app started on the Android stand-in device as host/ starts it, on a fresh files folder.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// The app's own load context, so that its singletons (CXApplication, SqliteClient, SyncManager, the device)
        /// are apart from those that other tests in this process start.
        /// </summary>
        internal sealed class AppLoadContext : AssemblyLoadContext
        {
            private readonly string folder = Path.GetDirectoryName(typeof(StartTests).Assembly.Location);

            protected override Assembly Load(AssemblyName name)
            {
                var path = Path.Combine(folder, name.Name + ".dll");
                return name.Name.StartsWith("System.") || name.Name.StartsWith("xunit") || !File.Exists(path) ? null : LoadFromAssemblyPath(path);
            }
        }

        [Fact]
        public void TheAppOpensOnTheLoginScreenWithItsDatabaseAndSyncQueue()
        {
            var context = new AppLoadContext();
            dynamic device = Activator.CreateInstance(context.LoadFromAssemblyName(new AssemblyName("Android")).GetType("Android.Device.AndroidDevice"),
                Directory.CreateTempSubdirectory("lordavio-start-").FullName);
            device.Start(context.LoadFromAssemblyName(new AssemblyName("LORDAVIO.Client.Android")));
            device.Wait(2500); // the splash shows for 2 s

            string screen = device.Screen();
            Assert.Contains("== LoginActivity ==", screen);
            foreach (var view in new[] { "#userEmail", "#userPassword", "#api_location", "#login_button" })
            {
                Assert.Contains(view, screen);
            }

            var core = context.LoadFromAssemblyName(new AssemblyName("LORDAVIO.Client.Core"));
            var versionService = context.LoadFromAssemblyName(new AssemblyName("LORDAVIO.Client.Database")).GetType("LORDAVIO.Client.Database.Version.IDBVersionService");
            dynamic versions = core.GetType("LORDAVIO.Client.Core.Ioc").GetMethod("Resolve").MakeGenericMethod(versionService).Invoke(null, null);
            Assert.Equal(2408.3, (double)versions.GetLatestVersion());

            var syncManager = context.LoadFromAssemblyName(new AssemblyName("LORDAVIO.Client.QueueManager")).GetType("LORDAVIO.Client.QueueManager.RunTime.SyncManager");
            dynamic sync = syncManager.GetProperty("Current").GetValue(null);
            Assert.NotNull(sync);
            Assert.Equal("Reachability", ((object)sync.NetworkDetector).GetType().Name);
        }
    }
}
