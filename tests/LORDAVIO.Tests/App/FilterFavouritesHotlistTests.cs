using System.Threading;
using LORDAVIO.Tests.Server;
using Xunit;

namespace LORDAVIO.Tests.App
{
    /// <summary>
    /// Jobs 8, 16 and 17 on the Android stand-in device against the CXApi stand-in: the document list's filter, the favourites
    /// tab and the notifications page of the Me tab.
    /// </summary>
    public class FilterFavouritesHotlistTests : IClassFixture<CXApiServerFixture>
    {
        private readonly string url;

        public FilterFavouritesHotlistTests(CXApiServerFixture server)
        {
            url = server.Url;
        }

        /// <summary>The list on screen pinned as a favourite under a name, then the favourites tab, refreshed.</summary>
        private static void PinAndRefreshFavourites(dynamic device, string name)
        {
            device.Tap("toobar_button_favorite");
            device.Tap("Button", 0); // Pin as Favorite
            device.Type("EnterNameText", name);
            device.Tap("saveBtn");
            SessionTests.WaitFor(device, "#refdataFavoritePage"); // the saved favourite restarts the home on its favourites tab
            device.Tap("favouriteTabLayout");
            device.Wait(5000); // the tab loads the device's favourites before a pull can refresh them
            device.Pull("favoriteLists");
        }

        [Fact]
        public void AStatusFilterKeepsOnlyMatchingDocumentsAndSavedAppearsInFavourites()
        {
            var device = DocumentListTests.OpenFormList(url, "filter");
            SessionTests.WaitFor(device, "DEF-0002");

            device.Tap("toobar_button_filter");
            SessionTests.WaitFor(device, "#ModuleItem_Title TextView \"Status\"");
            device.Pick("documentListFilterViewList", 4);
            SessionTests.WaitFor(device, "\"For approval\"");
            device.Pick("document_list_filter_status_list", 1);
            device.Tap("header_right_tv");
            device.Tap("searchButton");
            // The total is the stand-in's count for the filter the favourite sends (FavouriteRequest): the status reached it.
            string list = SessionTests.WaitFor(device, "1/1  Results");
            Assert.DoesNotContain("DEF-0002", list);

            PinAndRefreshFavourites(device, "Open defects");
            SessionTests.WaitFor(device, "#fav_ItemTitle TextView \"Open defects\"");

            // Opened from the favourites, it lists what the filter kept.
            device.Pick("favoriteLists", 2);
            Assert.DoesNotContain("DEF-0002", SessionTests.WaitFor(device, "DEF-0001"));
        }

        [Fact]
        public void ANotificationTickedOffGoesAwayOnTheDeviceAndOnTheServer()
        {
            var device = SessionTests.StartInProject(url, "tickoff");
            device.Tap("BtnRight");
            SessionTests.WaitFor(device, "#detailItemTitle TextView \"Door frame out of square\"");
            device.Wait(5000); // the row's document downloads after it and reloads the list: a reload landing after the tick-off brings the row back

            device.Tap("ProHead_rightText");
            device.Pick("notificationList_listView", 2);
            SessionTests.WaitFor(device, "Tick off(1)");
            device.Tap("frm_foot_view2");
            Assert.DoesNotContain("Door frame out of square", device.Screen());

            // A fresh device downloads the user's notifications from the server: the ticked-off one is not among them.
            var other = SessionTests.StartInProject(url, "tickoff-server");
            other.Tap("BtnRight");
            other.Wait(8000);
            Assert.DoesNotContain("Door frame out of square", other.Screen());
        }

        [Fact]
        public void RefreshedFavouritesListTheSavedSearchAndOneDeletedInEditModeLeaves()
        {
            var device = SessionTests.StartInProject(url, "favourites");
            device.Tap("favouriteTabLayout");
            device.Wait(5000); // the tab loads the device's favourites before a pull can refresh them
            device.Pull("favoriteLists");
            SessionTests.WaitFor(device, "#fav_ItemTitle TextView \"My searches\"");
            device.Wait(5000); // the pull's downloads end and reload the list

            device.Tap("favorites_editionText");
            device.Tap("fav_ItemDeleteIcon");
            device.Tap("fav_ItemDeleteText");
            // The list is redrawn once the delete has run off the UI thread.
            Assert.True(SpinWait.SpinUntil(() => !((string)device.Screen()).Contains("My searches"), 10000));
        }

        [Fact]
        public void AFavouriteDraggedAboveAnotherInEditModeKeepsItsPlaceWhenTheListReloads()
        {
            var device = DocumentListTests.OpenFormList(url, "reorder");
            SessionTests.WaitFor(device, "DEF-0002");
            PinAndRefreshFavourites(device, "All defects");
            DocumentListTests.ShowFormList(device, "Request for information", 4);
            SessionTests.WaitFor(device, "RFI-0001");
            PinAndRefreshFavourites(device, "RFI all");
            SessionTests.WaitFor(device, "#fav_ItemTitle TextView \"My searches\"");
            device.Wait(5000); // the pull's downloads end and reload the list

            // Edit mode: the third row, the last pinned, is dragged (by its right half) over the other two to the top; rows are
            // 96 px, the refresh header is row 0.
            device.Tap("favorites_editionText");
            device.Drag("favoriteLists", 1000, 336, 1000, 144);
            device.Tap("favorites_editionText");
            device.Pull("favoriteLists"); // the downloads end by reloading the list from the device's database
            device.Wait(5000);
            AssertFirst("RFI all", device.Screen());

            // Opened and back, the list loads again from the database; so does the next start.
            device.Pick("favoriteLists", 1);
            SessionTests.WaitFor(device, "RFI-0001");
            device.Back();
            device.Wait(5000);
            AssertFirst("RFI all", SessionTests.WaitFor(device, "#fav_ItemTitle TextView \"My searches\""));

            var next = SessionTests.StartApp(device.FilesDir.Parent);
            SessionTests.WaitFor(next, "== MainActivity ==");
            next.Wait(2000);
            next.Tap("favouriteTabLayout");
            AssertFirst("RFI all", SessionTests.WaitFor(next, "#fav_ItemTitle TextView \"My searches\""));

            static void AssertFirst(string title, string screen) =>
                Assert.StartsWith("#fav_ItemTitle TextView \"" + title + "\"", screen.Substring(screen.IndexOf("#fav_ItemTitle")));
        }
    }
}
