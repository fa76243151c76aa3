using System.Threading;
using LORDAVIO.Tests.Server;
using Xunit;

namespace LORDAVIO.Tests.App
{
    /// <summary>
    /// Job 17 on the Android stand-in device against the CXApi stand-in: DEF-0002, waiting for Anna's approval, approved
    /// from the Me tab's hotlist.
    /// </summary>
    public class HotlistTests : IClassFixture<CXApiServerFixture>
    {
        private readonly CXApiServerFixture server;

        public HotlistTests(CXApiServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void ADocumentApprovedFromTheHotlistMovesToItsNextStatusAtTheStandIn()
        {
            var device = SessionTests.StartInProject(server.Url, "hotlist");
            device.Wait(8000); // the hotlist loads while the project downloads; a pull then refreshes it
            device.Pull("hotList_listView");
            SessionTests.WaitFor(device, "#textView1 TextView \"For Approval\"");
            device.Pick("hotList_listView", 2);
            SessionTests.WaitFor(device, "#documentReferenceTextView TextView \"DEF-0002\"");
            device.Tap("approve_edit_button");

            var (client, request) = server.StandIn();
            Assert.True(SpinWait.SpinUntil(() => client.GetDocument(request, 502).PrjDocSettingDocStatusId == 401, 30000)); // Open
            Assert.DoesNotContain("DEF-0002", device.Screen());
        }
    }
}
