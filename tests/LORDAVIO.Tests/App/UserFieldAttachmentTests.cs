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
    /// Jobs 10, 13 and 14 on the Android stand-in device against the CXApi stand-in: user fields edited in the form
    /// and grid tabs, a photo attached, a signature put on the document; each read back from the stand-in after the
    /// sync queue uploaded it. The document is DEF-0002 (502), opened from the Me tab's notification.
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
            device.Tap("BtnRight");
            SessionTests.WaitFor(device, "#detailItemTitle TextView \"Door frame out of square\"");
            device.Pick("notificationList_listView", 2);
            SessionTests.WaitFor(device, "#doc_detail_tab TextView \"Details\"");
            device.Wait(3000);
            return device;
        }

        /// <summary>The title bar's save sheet: Save.</summary>
        private static void Save(dynamic device)
        {
            device.Tap("header_right_iv");
            device.Tap("Button", 1);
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
            device.Pick("userFieldListView", 1); // Location: text
            device.Type("textInput", "Unit 4.02, east door");
            device.Tap("header_right_tv");
            device.Pick("userFieldListView", 3); // Quantity: number
            device.Type("textInput", "2");
            device.Tap("header_right_tv");
            device.Pick("userFieldListView", 7); // Severity: select
            device.Pick("UserFieldListView", 1); // LOW, under the search bar
            Save(device);

            Assert.True(StandInHas(221, "Unit 4.02, east door"));
            Assert.True(StandInHas(222, "2"));
            Assert.True(StandInHas(224, "LOW"));
        }

        [Fact]
        public void ACellEditedInTheGridTabIsUploaded()
        {
            var device = OpenNotifiedDocument(url, "grid");
            device.Tap("doc_grid_tab");
            device.Tap("GridItemCell", 1); // Location, under the section title
            device.Type("userFieldEditText", "Unit 4.02, hinge side");
            device.Tap("doca_cp_save");
            Save(device);

            Assert.True(StandInHas(221, "Unit 4.02, hinge side"));
        }

        [Fact]
        public void APhotoAttachedIsUploadedAndOpensAgain()
        {
            var photo = Path.Combine(Path.GetTempPath(), "lordavio-photo-" + System.Guid.NewGuid() + ".jpg");
            // A 16 x 16 JPEG: start, a frame header with its size, end.
            File.WriteAllBytes(photo, new byte[] { 0xFF, 0xD8, 0xFF, 0xC0, 0x00, 0x0B, 0x08, 0x00, 0x10, 0x00, 0x10, 0x01, 0x01, 0x11, 0x00, 0xFF, 0xD9 });
            var device = OpenNotifiedDocument(url, "photo");
            device.QueueCameraFile(photo);
            device.Tap("doc_attachment_tab");
            device.Tap("ImageView", 1); // the title bar's camera
            device.Tap("Button", 0); // Take Photo
            SessionTests.WaitFor(device, "== DocAttachmentActivity ==");
            device.Back();
            Save(device);

            var (client, request) = StandIn();
            Assert.True(SpinWait.SpinUntil(() => client.GetDocument(request, 502).Attachments.Any(x => x.Name.EndsWith(".jpg")), 30000));
            device.Pick("attachment_listView", 1);
            SessionTests.WaitFor(device, "== DocAttachmentActivity ==");
            Assert.DoesNotContain("#tabDownloadText", device.Screen());
        }

        [Fact]
        public void ASignaturePutOnItsFieldIsSavedWithTheDocument()
        {
            var device = OpenNotifiedDocument(url, "signature");
            device.Tap("doc_form_tab");
            device.Pick("userFieldListView", 15); // Sign-off
            device.Pick("signaturelist", 0);
            Save(device);

            var (client, request) = StandIn();
            Assert.True(SpinWait.SpinUntil(() => client.GetDocument(request, 502).UserFieldValues.Any(x => x.PrjDocSettingUserFieldId == 228 && x.UserSignatureId != null), 30000));
        }
    }
}
