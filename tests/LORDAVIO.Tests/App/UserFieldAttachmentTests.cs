using System.IO;
using System.Linq;
using System.Threading;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Stubs.CXApiServer;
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
        private readonly string url;

        public UserFieldAttachmentTests(CXApiServerFixture server)
        {
            url = server.Url;
        }

        private static dynamic OpenNotifiedDocument(string url, string name)
        {
            var device = SessionTests.StartInProject(url, name);
            device.Wait(8000); // the project's download brings the notifications and their documents
            device.Tap("BtnRight");
            OpenNotifiedDocument(device);
            return device;
        }

        private static void OpenNotifiedDocument(dynamic device)
        {
            SessionTests.WaitFor(device, "#notificationList_listView SlideListView (3 rows)");
            device.Pick("notificationList_listView", 2);
            SessionTests.WaitFor(device, "#doc_detail_tab TextView \"Details\"");
            device.Wait(3000);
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

        private (ServerSide.IProjectCentre client, RequestItem request) StandIn()
        {
            var manager = new ServiceManager(new WinsMutiRequestProxyInitializer(url));
            var login = manager.serviceClient.LoginUserByEmailToProject("anna.field@site.example", Store.EncodePassword("Field#2026"), ApiClientType.AndroidMobile, false, "NORTHWHARF");
            return (manager.serviceClient, new RequestItem { Session = login.Session });
        }

        private bool StandInHas(int userFieldId, string value)
        {
            var (client, request) = StandIn();
            return SpinWait.SpinUntil(() => client.GetDocument(request, 502).UserFieldValues.Any(x => x.PrjDocSettingUserFieldId == userFieldId && x.UFValue == value), 30000);
        }

        [Fact]
        public void TextNumberAndSelectFieldsEditedInTheFormTabAreUploaded()
        {
            var device = OpenNotifiedDocument(url, "form");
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
            var device = OpenNotifiedDocument(url, "photo");
            device.QueueCameraFile(Jpeg(Path.Combine(Path.GetTempPath(), "lordavio-photo-" + System.Guid.NewGuid() + ".jpg")));
            device.Tap("doc_attachment_tab");
            device.Tap("ImageView", 1); // the title bar's camera
            SessionTests.WaitFor(device, "Button \"Camera Roll\"");
            device.Tap("Button", 0); // Take Photo
            SessionTests.WaitFor(device, "== DocAttachmentActivity ==");
            device.Back();
            Save(device);

            var (client, request) = StandIn();
            Assert.True(SpinWait.SpinUntil(() => client.GetDocument(request, 502).Attachments.Any(x => x.Name.EndsWith(".jpg")), 30000));
            device.Wait(5000); // the document comes back from the stand-in with its stored attachment
            OpenNotifiedDocument(device); // Save and Close went back to the notifications
            device.Tap("doc_attachment_tab");
            SessionTests.WaitFor(device, "#attachment_listView SlideListView (3 rows)");
            device.Pick("attachment_listView", 2); // under the list's header and section title
            SessionTests.WaitFor(device, "== DocAttachmentActivity ==");
            Assert.Contains("#attachment_image", device.Screen());
        }

        [Fact]
        public void ASignaturePutOnItsFieldIsSavedWithTheDocument()
        {
            var device = OpenNotifiedDocument(url, "signature");
            device.Tap("doc_form_tab");
            SessionTests.WaitFor(device, "#userFieldListView ListView (19 rows)");
            device.Pick("userFieldListView", 15); // Sign-off
            device.Pick("signaturelist", 1); // Anna's signature, under "Please Select"
            device.Tap("resetButton");
            Save(device);

            var (client, request) = StandIn();
            Assert.True(SpinWait.SpinUntil(() => client.GetDocument(request, 502).UserFieldValues.Any(x => x.PrjDocSettingUserFieldId == 228 && x.UserSignatureId != null), 30000));
        }
    
        [Fact]
        public void TwoImagesPickedInTheGalleryComeBackToTheDocument()
        {
            var device = OpenNotifiedDocument(url, "gallery");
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
