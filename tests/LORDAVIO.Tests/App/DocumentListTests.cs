using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Stubs.CXApiServer;
using LORDAVIO.Tests.Server;
using Xunit;

namespace LORDAVIO.Tests.App
{
    /// <summary>
    /// Jobs 6, 7, 8, 15 and 24 on the Android stand-in device against the CXApi stand-in: modules down to a document list,
    /// the list (search, refresh, a user-field filter), the contact picker, and a change made offline.
    /// </summary>
    public class DocumentListTests : IClassFixture<CXApiServerFixture>
    {
        private readonly CXApiServerFixture server;

        public DocumentListTests(CXApiServerFixture server)
        {
            this.server = server;
        }

        /// <summary>Modules tab, the "Site forms" folder, then one of its forms (Defect unless named, at its row): the document list is up.</summary>
        internal static dynamic OpenFormList(string url, string name, string form = "Defect", int row = 2)
        {
            return ShowFormList(SessionTests.StartInProject(url, name), form, row);
        }

        /// <summary>The same on a device already in its project.</summary>
        internal static dynamic ShowFormList(dynamic device, string form, int row)
        {
            device.Tap("moduleTabLayout");
            SessionTests.WaitFor(device, "#txt_DocTypeListItem_title TextView \"Site forms\"");
            device.Pick("module_list", 2);
            SessionTests.WaitFor(device, "#txt_DocTypeListItem_title TextView \"" + form + "\"");
            device.Pick("list_Project_List", row);
            return device;
        }

        [Fact]
        public void AModuleOpensItsDocumentList()
        {
            var device = OpenFormList(server.Url, "modules");

            string screen = SessionTests.WaitFor(device, "Cracked tile in lobby");
            Assert.Contains("#tv_header_title TextView \"Defect\"", screen);
            Assert.Contains("Door frame out of square", screen);
            Assert.DoesNotContain("Balustrade fixing detail", screen);
        }

        [Fact]
        public void TheListShowsTheServersDocumentsARefreshBringsANewOneAndSearchingNarrowsIt()
        {
            var data = server.Store.Projects[0];
            var added = new List<CxDocument>();
            void Add(string reference, string title)
            {
                lock (server.Store)
                {
                    var doc = new CxDocument
                    {
                        Id = server.Store.NextId(), PrjDocSettingId = 301, PrjDocSettingDocStatusId = 401, Reference = reference,
                        Title = title, AuthorPrjUserCode = "LDV-AFIELD", IssuerPrjUserCode = "LDV-AFIELD",
                        CreatedDate = DateTime.Now, IssuedDate = DateTime.Now, LastModifiedDate = DateTime.Now, DueDate = DateTime.Now.AddDays(7),
                        Timestamp = server.Store.NextTimestamp()
                    };
                    data.Complete(doc);
                    data.Documents.Add(doc);
                    added.Add(doc);
                }
            }
            for (int i = 1; i <= 30; i++)
            {
                Add("DEF-" + (100 + i), "Snag " + i); // with the stand-in's two Defects, more than a page of 25
            }
            try
            {
                var device = OpenFormList(server.Url, "doclist");
                SessionTests.WaitFor(device, "\"25/32  Results\"");
                device.Drag("MauiSwipeView", 500, 900, 500, 300); // up over the list: its next page, the oldest
                SessionTests.WaitFor(device, "\"32/32  Results\"");
                SessionTests.WaitFor(device, "Cracked tile in lobby");

                Add("DEF-0003", "Loose handrail on stair 2");
                device.Pull("MauiSwipeView");
                SessionTests.WaitFor(device, "Loose handrail on stair 2");

                device.Type("layout__search_bar_edit", "handrail");
                device.Ime("layout__search_bar_edit", "search");
                Assert.DoesNotContain("Snag ", SessionTests.WaitFor(device, "Loose handrail on stair 2"));
            }
            finally
            {
                lock (server.Store) data.Documents.RemoveAll(added.Contains); // the other tests list the stand-in's own Defects
            }
        }

        /// <summary>Job 8: the filter's user-field row opens its text editor, and the typed text narrows the list.</summary>
        [Fact]
        public void AUserFieldFilterKeepsOnlyTheDocumentsWhoseFieldMatches()
        {
            var device = OpenFormList(server.Url, "ufilter");
            SessionTests.WaitFor(device, "DEF-0002");

            device.Tap("toobar_button_filter");
            SessionTests.WaitFor(device, "#ModuleItem_Title TextView \"Location\"");
            device.Pick("documentListFilterViewList", 11); // Location
            SessionTests.WaitFor(device, "textInput");
            device.Type("textInput", "Lobby");
            device.Tap("header_right_tv");
            device.Tap("searchButton");
            SessionTests.WaitFor(device, "\"1/"); // "1/n  Results"
            Assert.DoesNotContain("DEF-0002", SessionTests.WaitFor(device, "DEF-0001")); // the rows follow the count
        }

        /// <summary>The title bar's group/sort button opens the sort menu; sorting by status puts "Open" (DEF-0001) before "For approval" (DEF-0002).</summary>
        [Fact]
        public void SortingByStatusReordersTheList()
        {
            var device = OpenFormList(server.Url, "sort");
            SessionTests.WaitFor(device, "Cracked tile in lobby");
            string screen = SessionTests.WaitFor(device, "  Results");
            Assert.True(screen.IndexOf("DEF-0002") < screen.IndexOf("DEF-0001")); // by reference, descending
            int rows = int.Parse(Regex.Match(screen, "\"(\\d+)/\\d+  Results").Groups[1].Value);

            device.Tap("header_right_iv", 1);
            device.Tap("TextView", 8 + 6 * rows); // "Status": after the count, six texts a row, the two tabs, then the menu's fourth
            screen = device.Screen();
            Assert.DoesNotContain("Sort by", screen);
            Assert.True(screen.IndexOf("DEF-0001") < screen.IndexOf("DEF-0002"));
        }

        [Fact]
        public void ANotificationTickedOffOfflineReachesTheServerOnceTheNetworkReturns()
        {
            var device = SessionTests.StartInProject(server.Url, "offline");
            device.Tap("BtnRight");
            SessionTests.WaitFor(device, "#detailItemTitle TextView \"Door frame out of square\"");
            device.Wait(5000); // the row's document downloads after it and reloads the list: a reload landing after the tick-off brings the row back
            var notification = server.Store.Projects[0].Notifications.Single(x => x.DocumentId == 502);

            device.SetNetwork(false);
            device.Tap("ProHead_rightText");
            device.Pick("notificationList_listView", 2);
            device.Tap("frm_foot_view2");
            device.Wait(3000);
            Assert.DoesNotContain("Door frame out of square", device.Screen());
            Assert.False(notification.DoneDate.HasValue);
            device.Pull("notificationList_listView"); // offline, the pull ends at once
            device.Wait(2000);
            Assert.DoesNotContain("#xlistview_header_hint_textview TextView \"Loading...\"", device.Screen());

            device.SetNetwork(true);
            device.Wait(3000);
            device.Pull("notificationList_listView");
            for (int i = 0; i < 120 && !notification.DoneDate.HasValue; i++)
            {
                device.Wait(500);
            }
            Assert.True(notification.DoneDate.HasValue);
        }
    }
}
