/*
 * Runs the in-process CXApi server on a loopback port and drives logins against it through
 * ServiceManager. The fixture builds and starts the server once per test class and exposes its
 * URL, its store and a helper that logs in and returns the client and a session-bearing request.
 * Each test instance makes its own ServiceManager on that URL and turns the manager's completion
 * and error events into one awaited result.
 */
using System.Linq;
using System.Threading.Tasks;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Stubs.CXApiServer;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace LORDAVIO.Tests.Server
{
    /// <summary>The CXApi stand-in on a free loopback port, reached through ServiceManager and
    /// WinsMutiRequestProxyInitializer as LoginActivity sets them up.</summary>
    public class CXApiServerFixture : IAsyncLifetime
    {
        /// <summary>
        /// Built and started in InitializeAsync; every other member depends on that having run.
        /// </summary>
        private WebApplication _app;
        public string Url { get; private set; }

        /// <summary>The server's data, for a test that changes them.</summary>
        public Store Store => _app.Services.GetRequiredService<Store>();

        /// <summary>
        /// Port 0 lets the OS pick a free port, so the real address is read from the server after
        /// StartAsync returns.
        /// </summary>
        public async Task InitializeAsync()
        {
            _app = Program.Build(new[] { "--urls", "http://127.0.0.1:0" });
            await _app.StartAsync();
            // The service path is added to the bound base address, so a client posts to the
            // service and not the site root.
            Url = _app.Urls.First() + Program.ServicePath;
        }

        public Task DisposeAsync()
        {
            return _app.StopAsync();
        }

        /// <summary>The stand-in as another client sees it: Anna logged in to North Wharf.</summary>
        public (ServerSide.IProjectCentre client, RequestItem request) StandIn()
        {
            var manager = new ServiceManager(new WinsMutiRequestProxyInitializer(Url));
            // The password goes through the store's own encoding, the form the server compares
            // against.
            var login = manager.serviceClient.LoginUserByEmailToProject("anna.field@site.example", Store.EncodePassword("Field#2026"), ApiClientType.AndroidMobile, false, "NORTHWHARF");
            // The returned request carries the new session, so later calls with it act as that
            // logged-in user.
            return (manager.serviceClient, new RequestItem { Session = login.Session });
        }
    }

    public class CXApiServerTests : IClassFixture<CXApiServerFixture>
    {
        private readonly ServiceManager _manager;

        /// <summary>
        /// xUnit makes a new instance for every test, so each test gets a fresh manager with no
        /// event handlers left from another test.
        /// </summary>
        public CXApiServerTests(CXApiServerFixture fixture)
        {
            _manager = new ServiceManager(new WinsMutiRequestProxyInitializer(fixture.Url));
        }

        /// <summary>Starts a login the way the app does and waits for its LoginCompleted event.</summary>
        private LoginResponse Login(Action start)
        {
            var done = new TaskCompletionSource<LoginResponse>();
            // TrySet ignores any event after the first one instead of throwing.
            _manager.LoginCompleted += (s, e) => done.TrySetResult(e.Parameter1);
            // An error event faults the task, so Wait throws and the test fails with that message.
            _manager.LoggedInError += (s, e) => done.TrySetException(new Exception("LoggedInError"));
            start();
            // Waits at most 30 seconds; a login that never raises either event fails here.
            Assert.True(done.Task.Wait(30000));
            return done.Task.Result;
        }

        [Fact]
        public void LoginWithRightPasswordGivesSessionAndProjects()
        {
            // The email is upper case, so the test passes only if the server matches emails
            // without regard to case.
            var response = Login(() => _manager.LoginByEmailToProjectAsync("ANNA.FIELD@SITE.EXAMPLE", Store.EncodePassword("Field#2026"), ApiClientType.AndroidMobile, false, null));

            Assert.True(response.Validated);
            Assert.Equal(101, response.Session.PrjUserId);
            // Assert.Equal compares the sequences in order, so the projects must come back in
            // exactly this order.
            Assert.Equal(new[] { "NORTHWHARF", "RIVERBANK" }, response.Session.UserProjects.Select(x => x.ProjectName));
        }

        [Fact]
        public void LoginWithWrongPasswordIsRefused()
        {
            // The wrong password is encoded the same way, so the refusal comes from its value, not
            // its format.
            var response = Login(() => _manager.LoginByEmailToProjectAsync("anna.field@site.example", Store.EncodePassword("wrong"), ApiClientType.AndroidMobile, false, null));

            Assert.False(response.Validated);
            Assert.Equal(ValidationType.InvalidPassword, response.ValidationType);
        }

        [Fact]
        public void LoginByTokenTakesTheBearerHeader()
        {
            Assert.True(Login(() => _manager.LoginByTokenAsync("ben.site@site.example", ApiClientType.AndroidMobile)).Validated);
            // The synchronous call for an unknown user must return InvalidOrMissingToken instead
            // of a session.
            Assert.Equal(ValidationType.InvalidOrMissingToken, _manager.serviceClient.LoginUserByToken("nobody@site.example", ApiClientType.AndroidMobile).ValidationType);
        }
    }
}
