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
    /// tab, a photo attached, a signature put on the document, each read back from the stand-in after the sync queue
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
        private static void Save(dynamic device)
        {
            device.Tap("header_right_iv");
            SessionTests.WaitFor(device, "Button \"Save and Close\"");
            device.Tap("Button", 1);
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
        public void APhotoAttachedIsUploadedAndOpensAgain()
        {
            var device = DocumentDetailTests.OpenNotifiedDocument(url, "photo");
            device.QueueCameraFile(Jpeg(Path.Combine(Path.GetTempPath(), "lordavio-photo-" + System.Guid.NewGuid() + ".jpg")));
            device.Tap("doc_attachment_tab");
            device.Tap("ImageView", 1); // the title bar's camera
            SessionTests.WaitFor(device, "Button \"Camera Roll\"");
            device.Tap("Button", 0); // Take Photo
            SessionTests.WaitFor(device, "== DocAttachmentActivity ==");
            device.Back();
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
