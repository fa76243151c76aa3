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
            UserFieldAttachmentTests.TakePhoto(device);
            // The photo makes the list three rows; the delete must bring it back to two before the
            // save.
            SessionTests.WaitFor(device, "#attachment_listView SlideListView (3 rows)");
            device.Tap("delete_button");
            SessionTests.WaitFor(device, "#attachment_listView SlideListView (2 rows)");
            var (client, request) = server.StandIn();
            long saved = client.GetDocument(request, 502).Timestamp;
            UserFieldAttachmentTests.Save(device);

            Assert.True(SpinWait.SpinUntil(() => client.GetDocument(request, 502).Timestamp > saved, 30000));
            device.Wait(5000); // an attachment would follow the document
            Assert.Empty(client.GetDocument(request, 502).Attachments);
        }
    }
}
