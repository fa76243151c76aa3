using System.Threading;
using LORDAVIO.Tests.Server;
using Xunit;

namespace LORDAVIO.Tests.App
{
    /// <summary>
    /// Job 17 on the Android stand-in device against the CXApi stand-in: DEF-0002, waiting for Anna's approval, approved
    /// or rejected from the Me tab's hotlist.
    /// </summary>
    public class HotlistTests : IClassFixture<CXApiServerFixture>
    {
        private readonly CXApiServerFixture server;

        public HotlistTests(CXApiServerFixture server)
        {
            this.server = server;
        }

        /// <summary>The Me tab's hotlist, its "For Approval" group open on DEF-0002.</summary>
        private static dynamic OpenForApproval(string url, string name)
        {
            var device = SessionTests.StartInProject(url, name);
            device.Wait(8000); // the hotlist loads while the project downloads; a pull then refreshes it
            device.Pull("hotList_listView");
            SessionTests.WaitFor(device, "#textView1 TextView \"For Approval\"");
            device.Pick("hotList_listView", 2);
            SessionTests.WaitFor(device, "#documentReferenceTextView TextView \"DEF-0002\"");
            return device;
        }

        [Fact]
        public void ADocumentApprovedFromTheHotlistMovesToItsNextStatusAtTheStandIn()
        {
            var device = OpenForApproval(server.Url, "hotlist");
            device.Tap("approve_edit_button");

            var (client, request) = server.StandIn();
            Assert.True(SpinWait.SpinUntil(() => client.GetDocument(request, 502).PrjDocSettingDocStatusId == 401, 30000)); // Open
            Assert.DoesNotContain("DEF-0002", device.Screen());
        }

        /// <summary>DEF-0002 rejected from the hotlist instead, on a stand-in of its own (the test above approves it).</summary>
        public class Reject : IClassFixture<CXApiServerFixture>
        {
            private readonly CXApiServerFixture server;

            public Reject(CXApiServerFixture server)
            {
                this.server = server;
            }

            [Fact]
            public void ADocumentRejectedFromTheHotlistMovesToTheRejectStatusAtTheStandIn()
            {
                var device = OpenForApproval(server.Url, "hotreject");
                device.Tap("reject_edit_button");
                SessionTests.WaitFor(device, "Rejecting Doucment");
                device.Tap("Button", 1); // Yes

                var (client, request) = server.StandIn();
                Assert.True(SpinWait.SpinUntil(() => client.GetDocument(request, 502).PrjDocSettingDocStatusId == 404, 30000)); // Rejected, the quick-cancel status
            }
        }

        /// <summary>DEF-0002 approved from the hotlist with the network off, on a stand-in of its own: the approval waits on
        /// the device and reaches the stand-in once the network returns.</summary>
        public class Offline : IClassFixture<CXApiServerFixture>
        {
            private readonly CXApiServerFixture server;

            public Offline(CXApiServerFixture server)
            {
                this.server = server;
            }

            [Fact]
            public void ADocumentApprovedOfflineFromTheHotlistReachesTheStandInOnceTheNetworkReturns()
            {
                var device = OpenForApproval(server.Url, "hotoffline");
                device.SetNetwork(false);
                device.Tap("approve_edit_button");
                device.Wait(3000);
                Assert.DoesNotContain("DEF-0002", device.Screen());
                var (client, request) = server.StandIn();
                Assert.NotEqual(401, client.GetDocument(request, 502).PrjDocSettingDocStatusId);

                device.SetNetwork(true);
                device.Wait(3000);
                device.Tap("favouriteTabLayout");
                device.Wait(5000); // the tab loads the device's favourites before a pull can refresh them
                device.Pull("favoriteLists"); // the sync's tasks, once run, upload the documents saved offline
                Assert.True(SpinWait.SpinUntil(() => client.GetDocument(request, 502).PrjDocSettingDocStatusId == 401, 60000)); // Open
            }
        }
    }
}
