using Android.App;
using Android.Content.PM;

namespace LORDAVIO.Client.Android
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class DocAttachmentActivity : BaseActivity
    {
        // How the document list opens an attachment of a row's document (the viewer's result comes back as
        // IntentRequestCode.RequestCode_VIEW_ATTACHMENT).
        public static void StartActivity(Activity context, AttachmentDisplayMode mode, Connector.CXApi.CxDocument document, IList<Connector.CXApi.CxAttachment> attachments, int attachmentId)
        {
            var intent = new global::Android.Content.Intent(context, typeof(DocAttachmentActivity))
                                .PutExtra("displayMode", (int)mode)
                                .PutExtra("attachmentId", attachmentId);
            MyApplication.Current.PutTransVariable("document", document);
            MyApplication.Current.PutTransVariable("attachments", attachments);
            context.StartActivityForResult(intent, (int)IntentRequestCode.RequestCode_VIEW_ATTACHMENT);
        }
    }
}
