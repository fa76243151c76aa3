/*
 * Shows one document attachment, picked by id, and reports back to the screen that opened it.
 * StartActivity puts the simple values into intent extras, but hands the document and the
 * attachment list to the application's trans variables under two keys, and OnCreate reads them
 * back with those same keys. OnCreate then finds the attachment, sets the title to its name and
 * lets ShowAttachment choose among the picture, the not-previewable message and the not-downloaded
 * message by the attachment's RealImagePath. OnBackPressed always returns Ok, and on a first entry
 * it also returns the attachment id.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Connector.CXApi;
using Path = System.IO.Path;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Shows one attachment of a document: an image as a picture, another file as a message that
    /// it can not be previewed here, and a file not yet on the device as a message that it is not
    /// downloaded. Back returns to the document with request code 200, which refreshes its
    /// attachments.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class DocAttachmentActivity : BaseActivity
    {
        /// <summary>
        /// The caller receives this request code in its activity result, because StartActivity
        /// passes it to StartActivityForResult.
        /// </summary>
        public const int REQUEST_VIEW_ATTACHMENT = 200;
        /// <summary>
        /// StartActivity and OnCreate must use the same key, or OnCreate reads no document.
        /// </summary>
        private const string KEY_DOCUMENT = "attachmentDocument";
        /// <summary>
        /// This key is shared the same way for the attachment list.
        /// </summary>
        private const string KEY_ATTACHMENTS = "attachmentList";

        public AttachmentDisplayMode AttachmentDisplayMode { get; private set; }
        public CxDocument Document { get; private set; }
        public IList<CxAttachment> Attachments { get; private set; }
        public CxAttachment CurrentAttachment { get; private set; }

        /// <summary>
        /// attachmentId must match an Id in attachments to show anything, and isFistEnter decides
        /// whether Back returns that id.
        /// </summary>
        public static void StartActivity(Activity activity, AttachmentDisplayMode displayMode, CxDocument document, IList<CxAttachment> attachments, int attachmentId,
            bool isFistEnter = false, int rowIndex = 0, string tableName = "", int userfieldId = 0)
        {
            var intent = new Intent(activity, typeof(DocAttachmentActivity))
                .PutExtra("displayMode", (int)displayMode)
                .PutExtra("attachmentId", attachmentId)
                .PutExtra("isFistEnter", isFistEnter)
                .PutExtra("rowIndex", rowIndex)
                .PutExtra("tableName", tableName)
                .PutExtra("userfieldId", userfieldId);
            // The document and the list do not travel in the intent; the application holds them
            // under the keys until OnCreate reads them.
            MyApplication.Current.PutTransVariable(KEY_DOCUMENT, document);
            MyApplication.Current.PutTransVariable(KEY_ATTACHMENTS, attachments);
            activity.StartActivityForResult(intent, REQUEST_VIEW_ATTACHMENT);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.doc_attachment_activity);
            InitCommonTitle();

            AttachmentDisplayMode = (AttachmentDisplayMode)Intent.GetIntExtra("displayMode", 0);
            Document = MyApplication.Current.GetTransVariable<CxDocument>(KEY_DOCUMENT);
            // A missing list becomes empty, so the lookup below yields null instead of failing.
            Attachments = MyApplication.Current.GetTransVariable<IList<CxAttachment>>(KEY_ATTACHMENTS) ?? new List<CxAttachment>();
            int attachmentId = Intent.GetIntExtra("attachmentId", 0);
            // If no attachment has this id (for example the default 0 when the extra is absent),
            // CurrentAttachment is null, the title is empty and ShowAttachment shows the
            // not-downloaded text.
            CurrentAttachment = Attachments.FirstOrDefault(x => x.Id == attachmentId);
            CommonTitle.Text = CurrentAttachment?.Name;
            ShowAttachment();
        }

        private void ShowAttachment()
        {
            var imageView = FindViewById<ImageView>(Resource.Id.attachment_image);
            var notOpenText = FindViewById<TextView>(Resource.Id.NotOpenText);
            var downloadText = FindViewById<TextView>(Resource.Id.tabDownloadText);
            string path = CurrentAttachment?.RealImagePath;
            // A null attachment, an empty path and a file absent from the device all lead to the
            // not-downloaded message.
            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path))
            {
                imageView.Visibility = ViewStates.Gone;
                downloadText.Visibility = ViewStates.Visible;
                return;
            }
            // Lower-casing lets "PLAN.JPG" give ".jpg" and be shown as a picture.
            string ext = Path.GetExtension(path).ToLower();
            if (ext == ".jpg" || ext == ".jpeg" || ext == ".png" || ext == ".bmp" || ext == ".gif")
            {
                // With no decode options, DecodeFile reads the image at its full resolution.
                imageView.SetImageBitmap(BitmapFactory.DecodeFile(path));
            }
            else
            {
                imageView.Visibility = ViewStates.Gone;
                notOpenText.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// A new attachment (first shown for markup) goes back by its id, so the document links it to its user field.
        /// </summary>
        public override void OnBackPressed()
        {
            var data = new Intent();
            // The id is added only when both the first-entry flag is set and an attachment was
            // found.
            if (Intent.GetBooleanExtra("isFistEnter", false) && CurrentAttachment != null)
            {
                data.PutExtra("AttachmentID", CurrentAttachment.Id);
            }
            // The result is Ok even when no id was added.
            SetResult(Result.Ok, data);
            base.OnBackPressed();
        }
    }
}
