using System.IO;
using System.Reflection;
using LORDAVIO.Tests.Server;
using Xunit;

namespace LORDAVIO.Tests.App
{
    /// <summary>
    /// Job 4 on the Android stand-in device, as host/ starts the app: the company-account (SSO) login through the
    /// sign-in stand-in, which signs in the account that LORDAVIO_SSO_ACCOUNT names, against the CXApi stand-in.
    /// </summary>
    public class SsoTests : IClassFixture<CXApiServerFixture>
    {
        private readonly string url;

        public SsoTests(CXApiServerFixture server)
        {
            url = server.Url;
        }

        [Fact]
        public void CompanyLoginStaysOnLoginWithNoAccountSignedInThenOpensTheSignedInAccountsProjects()
        {
            var context = new StartTests.AppLoadContext();
            dynamic device = Activator.CreateInstance(context.LoadFromAssemblyName(new AssemblyName("Android")).GetType("Android.Device.AndroidDevice"),
                Directory.CreateTempSubdirectory("lordavio-sso-").FullName);
            device.Start(context.LoadFromAssemblyName(new AssemblyName("LORDAVIO.Client.Android")));
            device.Wait(2500);
            device.Tap("api_other_btn");
            device.Type("edit_spinner_edit_text", url);
            try
            {
                Environment.SetEnvironmentVariable("LORDAVIO_SSO_ACCOUNT", null);
                device.Tap("login_company_button");
                device.Wait(2000);
                string screen = device.Screen();
                Assert.Contains("== LoginActivity ==", screen);
                Assert.DoesNotContain("(disabled)", screen);

                // A wrong password first: the loading screen's own login with it fails, and the projects open all the same.
                device.Type("userEmail", "ben.site@site.example");
                device.Type("userPassword", "Wrong#2026");
                device.Tap("login_button");
                SessionTests.WaitFor(device, "LOGIN FAILED");

                Environment.SetEnvironmentVariable("LORDAVIO_SSO_ACCOUNT", "ben.site@site.example");
                device.Tap("login_company_button");
                screen = SessionTests.WaitFor(device, "#project_list_view ListView (1 rows)"); // the screen shows before its rows load
                Assert.Contains("North Wharf Apartments", screen);
                Assert.DoesNotContain("Riverbank Bridge", screen);
            }
            finally
            {
                Environment.SetEnvironmentVariable("LORDAVIO_SSO_ACCOUNT", null);
            }
        }
    }
}
