using System.IO;
using System.Threading;
using LORDAVIO.Tests.Server;
using Xunit;

namespace LORDAVIO.Tests.App
{
    /// <summary>
    /// Job 13 on the Android stand-in device against the CXApi stand-in: an attachment deleted from DEF-0002's attachment tab.
    /// </summary>
    public class AttachmentTests : IClassFixture<CXApiServerFixture>
    {
        private readonly CXApiServerFixture server;

        public AttachmentTests(CXApiServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void APhotoDeletedBeforeSavingIsNotUploaded()
        {
            var device = DocumentDetailTests.OpenNotifiedDocument(server.Url, "attachment-delete");
            string photo = Path.Combine(Path.GetTempPath(), "lordavio-delete-" + System.Guid.NewGuid() + ".jpg");
            File.WriteAllBytes(photo, new byte[] { 0xFF, 0xD8, 0xFF, 0xC0, 0x00, 0x0B, 0x08, 0x00, 0x10, 0x00, 0x10, 0x01, 0x01, 0x11, 0x00, 0xFF, 0xD9 });
            device.QueueCameraFile(photo);
            device.Tap("doc_attachment_tab");
            device.Tap("ImageView", 1); // the title bar's camera
            SessionTests.WaitFor(device, "Button \"Camera Roll\"");
            device.Tap("Button", 0); // Take Photo
            SessionTests.WaitFor(device, "== DocAttachmentActivity ==");
            device.Back();
            SessionTests.WaitFor(device, "#attachment_listView SlideListView (3 rows)");
            device.Tap("delete_button");
            SessionTests.WaitFor(device, "#attachment_listView SlideListView (2 rows)");
            var (client, request) = server.StandIn();
            long saved = client.GetDocument(request, 502).Timestamp;
            device.Tap("header_right_iv");
            SessionTests.WaitFor(device, "Button \"Save and Close\"");
            device.Tap("Button", 1);

            Assert.True(SpinWait.SpinUntil(() => client.GetDocument(request, 502).Timestamp > saved, 30000));
            device.Wait(5000); // an attachment would follow the document
            Assert.Empty(client.GetDocument(request, 502).Attachments);
        }
    }
}
