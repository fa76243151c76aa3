using System.Linq;
using System.Threading;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Tests.Server;
using Xunit;

namespace LORDAVIO.Tests.App
{
    /// <summary>
    /// Jobs 9, 11, 12 and 15 on the Android stand-in device against the CXApi stand-in: the document detail screen opened
    /// from the Me tab's notification (DEF-0002, for approval) or as a new document from the Defect list, what it saves
    /// read back from the stand-in.
    /// </summary>
    public class DocumentDetailTests : IClassFixture<CXApiServerFixture>
    {
        private readonly CXApiServerFixture server;
        private readonly string url;

        public DocumentDetailTests(CXApiServerFixture server)
        {
            this.server = server;
            url = server.Url;
        }

        internal static dynamic OpenNotifiedDocument(string url, string name)
        {
            var device = SessionTests.StartInProject(url, name);
            device.Wait(8000); // the project's download brings the notifications
            device.Tap("BtnRight");
            OpenNotifiedDocument(device);
            return device;
        }

        internal static void OpenNotifiedDocument(dynamic device)
        {
            SessionTests.WaitFor(device, "#notificationList_listView SlideListView (3 rows)");
            device.Pick("notificationList_listView", 2);
            SessionTests.WaitFor(device, "#doc_detail_tab TextView \"Details\"");
            device.Wait(3000);
        }

        [Fact]
        public void ADueDateAndACommentSavedOnTheDetailTabReachTheStandIn()
        {
            var device = OpenDefectList("comment"); // DEF-0001 first: its stored comments, date and select value show
            device.Type("layout__search_bar_edit", "Cracked");
            device.Ime("layout__search_bar_edit", "search");
            device.Tap("TextView", 2); // DEF-0001's row, under the list's header and count
            SessionTests.WaitFor(device, "#CommentItemDescription TextView \"Please replace by Friday\"");
            SessionTests.WaitFor(device, "#CommentItemDescription TextView \"Raised during walk-through\"");
            device.Tap("doc_form_tab");
            Assert.Contains("#ModuleItem_Title TextView \"Medium\"", SessionTests.WaitFor(device, "#ModuleItem_Title TextView \"01/12/2026\""));
            device.Back();
            device.Tap("meTabLayout");
            device.Tap("BtnRight");
            OpenNotifiedDocument(device);
            var (client, request) = server.StandIn();
            var due = client.GetDocument(request, 502).DueDate;
            device.Pick("doc_detail_tab_list", 5); // Due Date
            device.Drag("day_listview", 10, 300, 10, 100);
            device.Wait(1000);
            device.Tap("header_right_tv"); // Done
            device.Tap("text_comment");
            device.Type("text_comment", "Frame re-squared, please check");
            device.Tap("text_edit_comment");

            Assert.True(SpinWait.SpinUntil(() => client.GetDocumentLogs(request, 502).Any(x => x.Note.Contains("Frame re-squared"))
                && client.GetDocument(request, 502).DueDate.Date > due.Date, 30000));
        }

        [Fact]
        public void AStatusActionMovesTheDocumentToItsNextStatusAtTheStandIn()
        {
            var device = OpenNotifiedDocument(url, "workflow");
            device.Pick("doc_detail_tab_list", 4); // Status: its workflow actions
            SessionTests.WaitFor(device, "Button \"Approve\"");
            device.Tap("TextView", 1); // the form workflow "Defect review", under the system's one
            string sheet = SessionTests.WaitFor(device, "Button \"Close out\"");
            Assert.DoesNotContain("Button \"Approve\"", sheet);
            device.Tap("Button", 0);
            SessionTests.WaitFor(device, "Workflow Confirmation");
            device.Tap("Button", 1);

            var (client, request) = server.StandIn();
            Assert.True(SpinWait.SpinUntil(() => client.GetDocument(request, 502).PrjDocSettingDocStatusId == 403, 30000));
        }

        /// <summary>The Defect list, once DEF-0001 (which no test here changes) is on it.</summary>
        private dynamic OpenDefectList(string name)
        {
            var device = DocumentListTests.OpenFormList(url, name);
            SessionTests.WaitFor(device, "Cracked tile in lobby");
            return device;
        }

        /// <summary>On a new document's form: its title, Anna (found among the contacts) as its Action, then Save and Close (row 0) or Save and Create New (row 1).</summary>
        private static void SaveNewDocument(dynamic device, string title, int row = 0)
        {
            SessionTests.WaitFor(device, "#inputText EditText \"\" hint \"Title\"");
            device.Type("inputText", title);
            device.Pick("doc_detail_tab_list", 6); // Action
            device.Type("EditText", "Anna");
            device.Pick("contact_list_view", 1);
            device.Tap("header_right_tv"); // Done
            device.Tap("header_right_iv");
            device.Tap("Button", row);
        }

        [Fact]
        public void ANewDocumentSavedAppearsAtTheStandInAndOneAssociatedLinksBothWays()
        {
            var device = OpenDefectList("new");
            device.Tap("toobar_button_new_document");
            SaveNewDocument(device, "Skirting loose in unit 4");

            var (client, request) = server.StandIn();
            CxDocument created = null;
            Assert.True(SpinWait.SpinUntil(() => (created = client.GetDocumentIds(request, 301).Select(x => client.GetDocument(request, x.Id)).FirstOrDefault(x => x.Title == "Skirting loose in unit 4")) != null, 30000));

            device.Tap("meTabLayout");
            device.Tap("BtnRight");
            OpenNotifiedDocument(device);
            device.Tap("doc_related_tab");
            device.Tap("ImageView", 0); // the title bar's associate icon
            device.Tap("tab_recent");
            SessionTests.WaitFor(device, "#REF TextView \"" + created.Reference + "\"");
            device.Pick("doclist", 1); // the recent documents: DEF-0001, then the new one
            device.Tap("associateButton");
            device.Tap("Button", 1);

            Assert.True(SpinWait.SpinUntil(() => client.GetDocument(request, 502).RelatedDocuments.Any(x => x.RelatedDocumentId == created.Id)
                && client.GetDocument(request, created.Id).RelatedDocuments.Any(x => x.RelatedDocumentId == 502), 30000));
        }

        [Fact]
        public void ASplitOffDocumentReachesTheStandInAndSaveAndNewOpensAnotherForm()
        {
            var device = OpenNotifiedDocument(url, "split");
            device.Tap("header_right_iv");
            string sheet = SessionTests.WaitFor(device, "- Button \"Split\"");
            device.Tap("Button", sheet.Substring(sheet.IndexOf("== dialog")).Split("- Button ").Length - 2); // Split, the sheet's last row: a new Defect
            SaveNewDocument(device, "Split off: door closer", 1); // and a new Defect's form opens
            SessionTests.WaitFor(device, "#inputText EditText \"\" hint \"Title\"");

            var (client, request) = server.StandIn();
            Assert.True(SpinWait.SpinUntil(() => client.GetDocumentIds(request, 301).Select(x => client.GetDocument(request, x.Id))
                .Any(x => x.Title == "Split off: door closer" && x.SplitFromDocumentId == 502), 30000));
        }

        [Fact]
        public void ARemovedRelatedDocumentIsUnlinkedBothWaysAtTheStandIn()
        {
            var device = OpenDefectList("remove"); // DEF-0002's related DEF-0001 is downloaded
            device.Tap("meTabLayout");
            device.Tap("BtnRight");
            OpenNotifiedDocument(device);
            device.Tap("doc_related_tab");
            SessionTests.WaitFor(device, "#tv_ref TextView \"DEF-0001\"");
            device.Tap("ImageView", 0); // the title bar's associate icon
            device.Tap("tab_associated");
            string rows = ((string)device.Screen()).Split("#associatelist")[1]; // DEF-0001's row (the associate test may add one)
            device.Pick("associatelist", rows.Substring(0, rows.IndexOf("\"DEF-0001\"")).Split("[row ").Length - 2);
            device.Tap("removeButton");
            device.Tap("Button", 1); // Remove

            var (client, request) = server.StandIn();
            Assert.True(SpinWait.SpinUntil(() => !client.GetDocument(request, 502).RelatedDocuments.Any(x => x.RelatedDocumentId == 501)
                && !client.GetDocument(request, 501).RelatedDocuments.Any(x => x.RelatedDocumentId == 502), 30000));
        }

        /// <summary>Job 15: the Action editor's add button opens the contacts, in sections by company or by name; a search finds Anna, and picked she is the Action.</summary>
        [Fact]
        public void AContactSearchFindsAUserAndPickingItSetsTheAddressee()
        {
            var device = OpenNotifiedDocument(url, "contacts");
            device.Tap("collaborator_hand_icon", 0); // Action: ACM-BSITE, so its editor opens
            device.Tap("layout__search_bar_add");
            SessionTests.WaitFor(device, "#contact_list ListView");
            device.Tap("header_right_iv"); // the segment chooser: by company, then by name again
            device.Tap("Button", 1);
            SessionTests.WaitFor(device, "#text_head_item TextView \"Lordavio Builders\""); // Anna's company heads her section
            device.Tap("header_right_iv");
            device.Tap("Button", 0);
            SessionTests.WaitFor(device, "#text_head_item TextView \"A\"");
            device.Type("layout__search_bar_edit", "Anna");
            SessionTests.WaitFor(device, "#item_value TextView \"Anna Field\"");
            device.Pick("contact_list", 2);
            SessionTests.WaitFor(device, "#action_info_item_text TextView \"Anna Field\"");
            device.Tap("abportActionContacts"); // Done
            device.Tap("header_right_iv");
            device.Tap("Button", 1); // Save and Close

            var (client, request) = server.StandIn();
            Assert.True(SpinWait.SpinUntil(() => client.GetDocument(request, 502).Addresses.Any(x => x.Code == "A" && x.Sequence == -1 && x.PrjUserCode == "LDV-AFIELD"), 30000));

            device = OpenNotifiedDocument(url, "contacts-info"); // Ben, the Action before, is on Info
            device.Pick("doc_detail_tab_list", 8); // Action: Ben, picked from Info, moves there alone
            device.Type("EditText", "Ben");
            device.Pick("contact_list_view", 1);
            device.Tap("header_right_tv"); // Done
            device.Tap("header_right_iv");
            string sheet = SessionTests.WaitFor(device, "Button \"Save and Close\""); // after the status test's Close out, other buttons come first
            sheet = sheet.Substring(sheet.IndexOf("== dialog"));
            device.Tap("Button", sheet.Substring(0, sheet.IndexOf("\"Save and Close\"")).Split("- Button ").Length - 2);
            Assert.True(SpinWait.SpinUntil(() => client.GetDocument(request, 502).Addresses.Where(x => x.PrjUserCode == "ACM-BSITE").Select(x => x.Code).SequenceEqual(new[] { "A" }), 30000));
        }
    }
}
