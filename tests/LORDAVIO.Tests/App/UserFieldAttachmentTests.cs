using System.IO;
using System.Linq;
using System.Threading;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Tests.Server;
using Xunit;

namespace LORDAVIO.Tests.App
{
    /// <summary>
    /// Jobs 10, 13, 14 and 21 on the Android stand-in device against the CXApi stand-in: user fields edited in the form
    /// tab, the grid tab (INS-0001) and the list-control table (RFI-0001), a photo attached, a signature put on the document, a new Defect's GPS field filled from the device's position and moved on the map, each read back from the stand-in after the sync queue
    /// uploaded it; images picked in the gallery screen. The document is DEF-0002 (502), opened from the Me tab's
    /// notification.
    /// </summary>
    public class UserFieldAttachmentTests : IClassFixture<CXApiServerFixture>
    {
        private readonly CXApiServerFixture server;
        private readonly string url;

        public UserFieldAttachmentTests(CXApiServerFixture server)
        {
            this.server = server;
            url = server.Url;
        }

        /// <summary>The title bar's sheet: Save and Close.</summary>
        internal static void Save(dynamic device)
        {
            device.Tap("header_right_iv");
            SessionTests.WaitFor(device, "Button \"Save and Close\"");
            device.Tap("Button", 1);
        }

        /// <summary>The attachment tab of the open document: a photo (a 16 x 16 JPEG) taken with the title bar's camera, then back on the tab.</summary>
        internal static void TakePhoto(dynamic device)
        {
            device.QueueCameraFile(Jpeg(Path.Combine(Path.GetTempPath(), "lordavio-photo-" + System.Guid.NewGuid() + ".jpg")));
            device.Tap("doc_attachment_tab");
            device.Tap("ImageView", 1); // the title bar's camera
            SessionTests.WaitFor(device, "Button \"Camera Roll\"");
            device.Tap("Button", 0); // Take Photo
            SessionTests.WaitFor(device, "== DocAttachmentActivity ==");
            device.Back();
        }

        /// <summary>The 16 x 16 JPEG at a path: start, a frame header with its size, end.</summary>
        private static string Jpeg(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, new byte[] { 0xFF, 0xD8, 0xFF, 0xC0, 0x00, 0x0B, 0x08, 0x00, 0x10, 0x00, 0x10, 0x01, 0x01, 0x11, 0x00, 0xFF, 0xD9 });
            return path;
        }

        private bool StandInHas(int userFieldId, string value)
        {
            var (client, request) = server.StandIn();
            return SpinWait.SpinUntil(() => client.GetDocument(request, 502).UserFieldValues.Any(x => x.PrjDocSettingUserFieldId == userFieldId && x.UFValue == value), 30000);
        }

        [Fact]
        public void TextNumberAndSelectFieldsEditedInTheFormTabAreUploaded()
        {
            var device = DocumentDetailTests.OpenNotifiedDocument(url, "form");
            device.Tap("doc_form_tab");
            SessionTests.WaitFor(device, "#userFieldListView ListView (19 rows)");
            device.Pick("userFieldListView", 1); // Location: text
            device.Type("textInput", "Unit 4.02, east door");
            device.Tap("header_right_tv");
            device.Pick("userFieldListView", 3); // Quantity: number
            device.Type("textInput", "2");
            device.Tap("header_right_tv");
            device.Pick("userFieldListView", 7); // Severity: select
            device.Pick("UserFieldListView", 2); // Low, under the search bar and "Please select"
            Save(device);

            Assert.True(StandInHas(221, "Unit 4.02, east door"));
            Assert.True(StandInHas(222, "2"));
            Assert.True(StandInHas(224, "LOW"));
        }

        [Fact]
        public void ACellEditedInTheGridTabIsUploaded()
        {
            var device = DocumentListTests.OpenFormList(url, "grid", "Inspection", 3); // Inspection: a form with a grid layout
            SessionTests.WaitFor(device, "Stair 2 handrail check");
            device.Tap("TextView", 2); // INS-0001's row, under the list's header and count
            SessionTests.WaitFor(device, "#doc_grid_tab TextView \"Form\"");
            device.Tap("doc_grid_tab");
            SessionTests.WaitFor(device, "#cellData GridTextView \"Inspection\"");
            device.Tap("cellData", 1); // Area: text, under the layout's label
            device.Type("userFieldEditText", "Stair 2, top landing");
            device.Tap("doca_cp_save");
            device.Tap("header_right_iv");
            SessionTests.WaitFor(device, "Button \"Save and Close\"");
            device.Tap("Button", 0); // the form has no workflow buttons before it

            var (client, request) = server.StandIn();
            Assert.True(SpinWait.SpinUntil(() => client.GetDocument(request, 511).UserFieldValues.Any(x => x.PrjDocSettingUserFieldId == 244 && x.UFValue == "Stair 2, top landing"), 30000));
        }

        [Fact]
        public void ARowEditedAndARowAddedInTheListControlTableAreUploaded()
        {
            var device = DocumentListTests.OpenFormList(url, "listcontrol", "Request for information", 4);
            SessionTests.WaitFor(device, "Balustrade fixing detail");
            device.Tap("TextView", 2); // RFI-0001's row, under the list's header and count
            SessionTests.WaitFor(device, "#doc_list_control_tab TextView \"List\"");
            device.Tap("doc_list_control_tab");
            SessionTests.WaitFor(device, "#column_header_textView TextView \"Check item\"");
            device.Tap("CellFrame", 0); // row 1 of the Checks table
            device.Type("textInput", "Anchor bolts, torqued");
            device.Tap("header_right_tv");
            device.Tap("add_new_row_btn");
            device.Tap("add_new_row_btn");
            device.Tap("CellFrame", 7); // row 2's delete: row 3 moves up, and the next new row copies it alone
            device.Wait(1000); // the table is rebuilt off the UI thread before the add counts its rows
            device.Tap("add_new_row_btn");
            device.Tap("CellFrame", 4); // row 2, the new one, after row 1's cell and its up, down and delete
            device.Type("textInput", "Glass clamps checked");
            device.Tap("header_right_tv");
            Save(device);

            var (client, request) = server.StandIn();
            Assert.True(SpinWait.SpinUntil(() =>
            {
                var values = client.GetDocument(request, 503).UserFieldValues;
                return values.Any(x => x.PrjDocSettingUserFieldId == 245 && x.RowIndex == 1 && x.UFValue == "Anchor bolts, torqued")
                    && values.Any(x => x.PrjDocSettingUserFieldId == 245 && x.RowIndex == 2 && x.UFValue == "Glass clamps checked");
            }, 30000));
            Assert.Single(client.GetDocument(request, 503).UserFieldValues, x => x.PrjDocSettingUserFieldId == 245 && x.RowIndex == 3);
        }

        [Fact]
        public void APhotoAttachedIsUploadedAndOpensAgain()
        {
            var device = DocumentDetailTests.OpenNotifiedDocument(url, "photo");
            TakePhoto(device);
            Save(device);

            var (client, request) = server.StandIn();
            Assert.True(SpinWait.SpinUntil(() => client.GetDocument(request, 502).Attachments.Any(x => x.Name.EndsWith(".jpg")), 30000));
            device.Wait(5000); // the document comes back from the stand-in with its stored attachment
            DocumentDetailTests.OpenNotifiedDocument(device); // Save and Close went back to the notifications
            device.Tap("doc_attachment_tab");
            SessionTests.WaitFor(device, "#attachment_listView SlideListView (3 rows)");
            device.Pick("attachment_listView", 2); // under the list's header and section title
            SessionTests.WaitFor(device, "== DocAttachmentActivity ==");
            Assert.Contains("#attachment_image", device.Screen());
        }

        [Fact]
        public void ASignaturePutOnItsFieldIsSavedWithTheDocument()
        {
            var device = DocumentDetailTests.OpenNotifiedDocument(url, "signature");
            device.Tap("doc_form_tab");
            SessionTests.WaitFor(device, "#userFieldListView ListView (19 rows)");
            device.Pick("userFieldListView", 15); // Sign-off
            device.Pick("signaturelist", 1); // Anna's signature, under "Please Select"
            device.Tap("resetButton");
            Save(device);

            var (client, request) = server.StandIn();
            Assert.True(SpinWait.SpinUntil(() => client.GetDocument(request, 502).UserFieldValues.Any(x => x.PrjDocSettingUserFieldId == 228 && x.UserSignatureId != null), 30000));
        }

        [Fact]
        public void TheDeviceLocationFillsTheGpsFieldOfANewDocumentAndIsSaved()
        {
            var device = SessionTests.StartInProject(url, "gps");
            device.Location = (51.5072, -0.1276, 5f);
            DocumentListTests.ShowFormList(device, "Defect", 2);
            SessionTests.WaitFor(device, "Door frame out of square");
            device.Tap("toobar_button_new_document");
            SessionTests.WaitFor(device, "#inputText EditText \"\" hint \"Title\"");
            device.Type("inputText", "Gully cover cracked");
            device.Pick("doc_detail_tab_list", 6); // Action: Anna
            device.Type("EditText", "Anna");
            device.Pick("contact_list_view", 1);
            device.Tap("header_right_tv"); // Done
            device.Tap("doc_form_tab");
            SessionTests.WaitFor(device, "\"51.5072, -0.1276\""); // Position, filled from the fix
            device.Tap("ic_check"); // the pin, moved on the map
            SessionTests.WaitFor(device, "== MapActivity ==");
            device.Type("map_coordinate", "51.5081, -0.1281");
            device.Tap("header_right_tv"); // Done: the map closes once its address lookup ends
            SessionTests.WaitFor(device, "== DocumentDetailActivity ==");
            SessionTests.WaitFor(device, "\"51.5081, -0.1281\"");
            device.Tap("header_right_iv");
            device.Tap("Button", 0); // Save and Close

            var (client, request) = server.StandIn();
            Assert.True(SpinWait.SpinUntil(() => client.GetDocumentIds(request, 301).Select(x => client.GetDocument(request, x.Id)).Any(x => x.Title == "Gully cover cracked"
                && x.UserFieldValues.Any(v => v.PrjDocSettingUserFieldId == 229 && v.UserfieldPinValue?.Latitude == 51.5081 && v.UserfieldPinValue.Longitude == -0.1281)), 30000));
        }
    
        [Fact]
        public void TwoImagesPickedInTheGalleryComeBackToTheDocument()
        {
            var device = DocumentDetailTests.OpenNotifiedDocument(url, "gallery");
            string pictures = Path.Combine((string)device.ExternalStorage.AbsolutePath, "DCIM");
            Jpeg(Path.Combine(pictures, "door-1.jpg"));
            Jpeg(Path.Combine(pictures, "door-2.jpg"));
            device.Tap("doc_attachment_tab");
            for (int i = 0; i < 2; i++)
            {
                device.Tap("ImageView", 1); // the title bar's camera
                SessionTests.WaitFor(device, "Button \"Camera Roll\"");
                device.Tap("Button", 1); // Camera Roll
                SessionTests.WaitFor(device, "#id_gridView GridView (2 rows)");
                device.Pick("id_gridView", i);
                SessionTests.WaitFor(device, "== DocAttachmentActivity ==");
                device.Back();
                SessionTests.WaitFor(device, "== DocumentDetailActivity ==");
            }

            SessionTests.WaitFor(device, "#attachment_listView SlideListView (4 rows)");
        }
    }
}
