using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Stubs.CXApiServer;
using LORDAVIO.Tests.Server;
using Xunit;

namespace LORDAVIO.Tests.App
{
    /// <summary>
    /// Jobs 19 and 20 on the Android stand-in device against the CXApi stand-in: the drawings tab's defect plan opens
    /// as its revision file in the drawing viewer; markup drawn on the revision opened from the publication space is
    /// undone and saved up to the server; a defect pin creates a document of the chosen form type, reaches the server
    /// as a pin naming it, and counts on the plan at the next start.
    /// </summary>
    public class DrawingMarkupTests : IClassFixture<CXApiServerFixture>
    {
        private readonly CXApiServerFixture server;
        private readonly string url;

        public DrawingMarkupTests(CXApiServerFixture server)
        {
            this.server = server;
            url = server.Url;
        }

        /// <summary>From the home screen: the drawings tab, its one category, its one plan (revision B of A-101, a PNG).</summary>
        private static dynamic OpenPlan(string url, string name)
        {
            var device = SessionTests.StartInProject(url, name);
            device.Tap("drawingViewTabLayout");
            SessionTests.WaitFor(device, "#Tv_Name TextView \"Uncategorised\"");
            device.Pick("plans_list_view", 1);
            SessionTests.WaitFor(device, "#Tv_DocNum TextView \"A-101\"");
            device.Pick("plans_list_view", 2);
            return device;
        }

        [Fact]
        public void TheDefectPlanOpensAsItsRevisionFileReadyForMarkup()
        {
            var device = OpenPlan(url, "plan");

            string viewer = SessionTests.WaitFor(device, "#drawing_toolbox_view PCDrawingToolBoxView");
            Assert.Contains("== PublicationSpaceRevisionFileActivity ==", viewer);
            Assert.Contains("#tv_header_title TextView \"A-101_B\"", viewer);
        }

        [Fact]
        public void TwoRectanglesDrawnOneUndoneAndSavedReachTheServerAsOneAnnotation()
        {
            // Opened from the publication space: Architectural, A-101's revision B, Open.
            var device = PublicationSpaceTests.OpenArchitecturalFolder(url, "markup");
            SessionTests.WaitFor(device, "#registerdocfolderlist_fileitem_title TextView \"Ground floor plan\"");
            device.Pick("registerdocfolderlistpage_pinnedActivityExList", 3);
            SessionTests.WaitFor(device, "== PublicationSpaceDocActivity ==");
            device.Tap("pub_doc_open");
            SessionTests.WaitFor(device, "#drawing_toolbox_view PCDrawingToolBoxView");

            // The 16x12 image fills the 1080 px wide screen at 67.5 px a pixel, from y 555 down.
            device.Tap("PcDrawingToolItemRectange");
            device.Drag("current_drawing_view", 135, 690, 270, 825);
            device.Drag("current_drawing_view", 675, 690, 810, 825);
            device.Tap("undo");
            device.Tap("save");
            SessionTests.WaitFor(device, "#save TextView (disabled)");

            var manager = new ServiceManager(new WinsMutiRequestProxyInitializer(url));
            var login = manager.LoginUserByEmailToProject("anna.field@site.example", Store.EncodePassword("Field#2026"), ApiClientType.AndroidMobile, false, null);
            List<CxAnnotation> annotations = null;
            for (int i = 0; i < 20 && (annotations == null || annotations.Count == 0); i++, device.Wait(500))
            {
                annotations = manager.GetAnnotationOnRevisions(new RequestItem { Session = login.Session }, new List<int> { 912 }).Where(x => x.DocumentId == 0).ToList(); // not the pin test's pin
            }
            var rectangle = Assert.Single(annotations);
            Assert.Equal(AnnotationType.RECTANGLE, rectangle.Type);
            Assert.Equal(2f, rectangle.Points.Min(p => p.x), 1);
        }

        [Fact]
        public void ADefectPinCreatesADocumentOfTheChosenFormType()
        {
            var device = OpenPlan(url, "defect");
            SessionTests.WaitFor(device, "#drawing_toolbox_view PCDrawingToolBoxView");

            device.Tap("PcDrawingToolItemPin");
            device.Drag("current_drawing_view", 540, 960, 540, 960);
            SessionTests.WaitFor(device, "== dialog PopupDialog ==");
            device.Type("searchView_query", "def");
            SessionTests.WaitFor(device, "#criteria_picker_value TextView \"Defect\"");
            device.Pick("event_type_list_view", 0);
            SessionTests.WaitFor(device, "#inputText EditText \"\" hint \"Title\"");
            device.Type("inputText", "Pinned on A-101");
            device.Pick("doc_detail_tab_list", 6); // Action: Anna, found among the contacts
            device.Type("EditText", "Anna");
            device.Pick("contact_list_view", 1);
            device.Tap("header_right_tv"); // Done
            device.Tap("header_right_iv");
            device.Tap("Button", 0); // Save and Close

            var (client, request) = server.StandIn();
            CxDocument document = null;
            Assert.True(System.Threading.SpinWait.SpinUntil(() => (document = client.GetDocumentIds(request, 301).Select(x => client.GetDocument(request, x.Id)).FirstOrDefault(x => x.Title == "Pinned on A-101")) != null, 30000));
            Assert.True(System.Threading.SpinWait.SpinUntil(() => client.GetAnnotationOnRevisions(request, new List<int> { 912 }).Any(x => x.Type == AnnotationType.SNAP && x.DocumentId == document.Id), 30000));

            // The next start on the same files folder counts the pinned defect on the plan.
            var next = SessionTests.StartApp(device.FilesDir.Parent);
            SessionTests.WaitFor(next, "== MainActivity ==");
            next.Wait(2000);
            next.Tap("drawingViewTabLayout");
            SessionTests.WaitFor(next, "#Tv_Name TextView \"Uncategorised\"");
            // A plan reload that read the list before the tap folds the category again; it is tapped once more then.
            for (int i = 0; i < 4 && !((string)next.Screen()).Contains("#Tv_Total"); i++, next.Wait(3000))
            {
                next.Pick("plans_list_view", 1);
            }
            SessionTests.WaitFor(next, "#Tv_Total TextView \"1 Total\"");
        }
    }
}
