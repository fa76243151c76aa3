using LORDAVIO.Stubs.CXApiServer;
using LORDAVIO.Tests.Server;
using Xunit;

namespace LORDAVIO.Tests.App
{
    /// <summary>
    /// Jobs 18, 26 and 27 on the Android stand-in device against the CXApi stand-in: the publication space's folders,
    /// revisions and server search; a scanned code's result screen; the update check and the API-upgrade prompt.
    /// </summary>
    public class PublicationSpaceTests : IClassFixture<CXApiServerFixture>
    {
        private readonly string url;
        private readonly Versions versions;

        public PublicationSpaceTests(CXApiServerFixture server)
        {
            url = server.Url;
            versions = server.Store.Versions;
        }

        /// <summary>Modules tab, Publication Space, the Architectural folder: A-101's revision is listed.</summary>
        internal static dynamic OpenArchitecturalFolder(string url, string name)
        {
            var device = SessionTests.StartInProject(url, name);
            device.Tap("moduleTabLayout");
            SessionTests.WaitFor(device, "\"Publication Space\"");
            device.Pick("module_list", 1);
            SessionTests.WaitFor(device, "#registerdocfolderlist_item_title TextView \"Architectural\"");
            device.Pick("registerdocfolderlistpage_pinnedActivityExList", 3);
            return device;
        }

        [Fact]
        public void AFolderListsItsRevisionsWithHistoryAndLinksAndAServerSearchFindsOne()
        {
            var device = OpenArchitecturalFolder(url, "pubspace");
            string folder = SessionTests.WaitFor(device, "#registerdocfolderlist_fileitem_title TextView \"Ground floor plan\"");
            Assert.Contains("#registerdocfolderlist_fileitem_rev TextView \"B\"", folder);

            device.Pick("registerdocfolderlistpage_pinnedActivityExList", 3);
            SessionTests.WaitFor(device, "#public_space_doc_history_item_comment TextView \"Lobby layout revised, please check\"");
            device.Tap("pub_doc_linked_tab");
            SessionTests.WaitFor(device, "#text_ref TextView \"DEF-0001\"");
            device.Back();

            // The device and the server both match titles and references.
            device.Pick("registerdocfolderlistpage_pinnedActivityExList", 1);
            device.Type("layout__search_bar_edit", "ground");
            SessionTests.WaitFor(device, "1 results found on device");
            device.Tap("registerdocsearchpage_searchBadge_searchOnServer");
            string found = SessionTests.WaitFor(device, "#registerdocsearchpage_searchBadge_searchBottom_result TextView \"1/1 Documents\"");
            Assert.Contains("#registerdocfolderlist_fileitem_title TextView \"Ground floor plan\"", found.Substring(found.IndexOf("#registerdocsearchpage_search_result")));
        }

        [Fact]
        public void AScannedCodeOpensItsResultScreen()
        {
            var device = SessionTests.StartInProject(url, "qrscan");
            device.Tap("moduleTabLayout");
            device.QueueCameraFile(System.IO.Path.Combine(System.AppContext.BaseDirectory, "App", "CX-DOC-504.png"));
            device.Tap("header_right_iv");
            Assert.Contains("== QRCodeScanResultActivity ==", SessionTests.WaitFor(device, "#value TextView \"CX-DOC-504\""));
        }

        [Fact]
        public void TheUpdateCheckFailsOfflineQuietlyAndTheApiUpgradePromptShowsWhenFlagged()
        {
            var device = SessionTests.StartInProject(url, "update");
            device.Tap("moduleTabLayout");
            SessionTests.WaitFor(device, "\"Publication Space\"");
            device.SetNetwork(false); // an offline pull on the modules list ends at once
            device.Pull("module_list");
            device.Wait(1500);
            Assert.Contains("#xlistview_header_hint_textview TextView \"Refreshed\"", device.Screen());
            device.SetNetwork(true);
            // Every screen's resume checks the store page over Wi-Fi; unreachable here, it finds no update.
            device.Pick("module_list", 1);
            SessionTests.WaitFor(device, "== PublicationSpaceActivity ==");
            device.Back();
            Assert.DoesNotContain("Update Availiable", SessionTests.WaitFor(device, "== MainActivity =="));
            try
            {
                // The device sends the store page to the stand-in, which shows a newer version than the app's.
                Environment.SetEnvironmentVariable("LORDAVIO_OUTSIDE_HOST", new Uri(url).GetLeftPart(UriPartial.Authority));
                versions.StoreApp = "Varies with device"; // a version without numbers: no update, and the app lives on
                device.Pick("module_list", 1);
                SessionTests.WaitFor(device, "== PublicationSpaceActivity ==");
                device.Back();
                device.Wait(2000); // both screens' checks come back
                Assert.DoesNotContain("Update Availiable", SessionTests.WaitFor(device, "== MainActivity =="));
                versions.StoreApp = "1.1";
                device.Pick("module_list", 1);
                SessionTests.WaitFor(device, "Update Availiable");

                // A server whose API is newer than the login's address: the login flags the upgrade prompt.
                versions.StoreApp = "1.0";
                versions.Api = "25.06";
                var next = SessionTests.StartInProject(url, "apiupgrade");
                Assert.DoesNotContain("Update Availiable", SessionTests.WaitFor(next, "This app is no longer compatible"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("LORDAVIO_OUTSIDE_HOST", null);
                versions.StoreApp = "1.0";
                versions.Api = "24.12";
            }
        }
    }
}
