using System.IO;
using System.Reflection;
using LORDAVIO.Tests.Server;
using Xunit;

namespace LORDAVIO.Tests.App
{
    /// <summary>
    /// Jobs 2, 3, 5, 22, 23 and 25 on the Android stand-in device, as host/ starts the app, against the CXApi
    /// stand-in on a free loopback port: log in, choose a project, home, settings, the sync queue, log out.
    /// </summary>
    public class SessionTests : IClassFixture<CXApiServerFixture>
    {
        private readonly string url;

        public SessionTests(CXApiServerFixture server)
        {
            url = server.Url;
        }

        /// <summary>The app on its own device (own load context) over a files folder; the login screen is up.</summary>
        internal static dynamic StartApp(string folder)
        {
            var context = new StartTests.AppLoadContext();
            dynamic device = Activator.CreateInstance(context.LoadFromAssemblyName(new AssemblyName("Android")).GetType("Android.Device.AndroidDevice"), folder);
            device.Start(context.LoadFromAssemblyName(new AssemblyName("LORDAVIO.Client.Android")));
            device.Wait(2500);
            return device;
        }

        internal static string WaitFor(dynamic device, string text)
        {
            for (int i = 0; i < 120; i++)
            {
                string screen = device.Screen();
                if (screen.Contains(text))
                {
                    return screen;
                }
                device.Wait(500);
            }
            string last = device.Screen();
            Assert.Fail("never shown: " + text + "\n" + last);
            return last;
        }

        private void LogIn(dynamic device, string email, string password)
        {
            LogIn(device, url, email, password);
        }

        internal static void LogIn(dynamic device, string url, string email, string password)
        {
            WaitFor(device, "#login_button"); // a cold start can take longer than StartApp's wait
            if (!device.Screen().Contains("#edit_spinner_edit_text"))
            {
                device.Tap("api_other_btn");
            }
            device.Type("edit_spinner_edit_text", url);
            device.Type("userEmail", email);
            device.Type("userPassword", password);
            device.Tap("login_button");
        }

        /// <summary>A fresh device logged in as Anna with the first project chosen: the home screen is up.</summary>
        internal static dynamic StartInProject(string url, string name)
        {
            var device = StartApp(Directory.CreateTempSubdirectory("lordavio-" + name + "-").FullName);
            LogIn(device, url, "anna.field@site.example", "Field#2026");
            WaitFor(device, "North Wharf Apartments");
            device.Pick("project_list_view", 0);
            WaitFor(device, "== MainActivity ==");
            device.Wait(2000); // the Me tab hooks its segment bar up once the UI thread is idle
            return device;
        }

        [Fact]
        public void EmptyEmailAndWrongPasswordAreRefusedWithTheirMessages()
        {
            var device = StartApp(Directory.CreateTempSubdirectory("lordavio-login-").FullName);

            LogIn(device, "", "Field#2026");
            WaitFor(device, "Please enter your login details.");
            device.Back();

            LogIn(device, "anna.field@site.example", "wrong");
            string screen = WaitFor(device, "LOGIN FAILED");
            Assert.Contains("Invalid Username or Password", screen);
            Assert.Contains("== LoginActivity ==", screen);
        }

        [Fact]
        public void LogInChooseProjectSeeSettingsAndSyncQueueThenLogOut()
        {
            var device = StartApp(Directory.CreateTempSubdirectory("lordavio-session-").FullName);

            LogIn(device, "anna.field@site.example", "Field#2026");
            Assert.Contains("== ProjectListActivity ==", WaitFor(device, "Riverbank Bridge"));

            device.Pick("project_list_view", 0);
            Assert.Contains("#settingTabLayout", WaitFor(device, "== MainActivity =="));

            device.Wait(10000); // settings reads the user that the project's download saves
            device.Tap("settingTabLayout");
            string settings = WaitFor(device, "#settings_username TextView \"Anna Field\"");
            Assert.Contains("#setting_project_tv2 TextView \"NORTHWHARF\"", settings);
            Assert.Contains("#settings_version TextView \"V1.0\"", settings);

            device.Tap("sync_spinner");
            WaitFor(device, "== SyncQueueManagerActivity ==");
            device.Tap("sync_queue_back");
            WaitFor(device, "== MainActivity ==");

            device.Tap("settings_signout");
            Assert.Contains("#userPassword EditText \"\" hint \"Password\"", WaitFor(device, "== LoginActivity =="));
        }

        [Fact]
        public void TheNextStartLogsInWithTheSavedSession()
        {
            var folder = Directory.CreateTempSubdirectory("lordavio-autologin-").FullName;
            var first = StartApp(folder);
            LogIn(first, "anna.field@site.example", "Field#2026");
            WaitFor(first, "Riverbank Bridge");
            first.Pick("project_list_view", 0);
            WaitFor(first, "== MainActivity ==");
            // Settings > project: the chosen project's home takes the old one's place, so back twice leaves the app.
            ChangeProject(first, 1);
            first.Wait(5000); // the first run finishes downloading the project before the app starts again
            first.Back();
            first.Wait(1000);
            first.Back();
            WaitFor(first, "(no activity on screen)");

            var next = StartApp(folder);
            WaitFor(next, "== MainActivity ==");

            // Sign out from the home that a project change opened: the old home, finished on its result, stays down,
            // so back at the login screen leaves the app with no crash.
            ChangeProject(next, 0);
            next.Wait(5000); // the project's full sync reads the session: it ends before the sign-out drops it
            next.Tap("settingTabLayout");
            WaitFor(next, "#settings_signout");
            var errors = new StringWriter();
            var stderr = Console.Error;
            Console.SetError(errors);
            try
            {
                next.Tap("settings_signout");
                WaitFor(next, "== LoginActivity ==");
                next.Back();
                WaitFor(next, "(no activity on screen)");
            }
            finally
            {
                Console.SetError(stderr);
            }
            Assert.DoesNotContain("uncaught exception", errors.ToString());

            void ChangeProject(dynamic device, int row)
            {
                device.Tap("settingTabLayout");
                WaitFor(device, "#settings_projectid");
                device.Tap("settings_projectid");
                WaitFor(device, "Riverbank Bridge");
                device.Pick("project_list_view", row);
                WaitFor(device, "#me_tab_content"); // the new home opens on the Me tab, the old one shows settings
            }
        }
    }
}
