/*
 * Builds an attachment detail page by inflating a layout into this RelativeLayout and exposing its
 * drawing view, download text, no-preview image and two message texts as properties. Every
 * constructor runs Initialize to bind them.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Microsoft.Maui.Platform;
using Syncfusion.Maui.PdfViewer;
using Color = Android.Graphics.Color;
using View = Android.Views.View;

namespace LORDAVIO.Client.Android.Views
{
    public class DocAttachDetailPageView : RelativeLayout
    {
        public ImageView NoPreviewImage { get; set; }
        public PCDrawingImageView PCDrawingImageView { get; set; }
        public TextView TabDownloadText { get; set; }
		public WebView AttachWebView { get; set; }
		public TextView OpenAttachmentView { get; private set; }
		public TextView NotOpenTextView { get; private set; }
		
		public DocAttachDetailPageView (Context context) : base(context)
		{
			Initialize();
		}

		public DocAttachDetailPageView (Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

		public DocAttachDetailPageView (Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize();
		}

		private void Initialize()
		{
			LayoutInflater.From(Context).Inflate(Resource.Layout.view_docattachdetail, this);

			PCDrawingImageView = FindViewById<PCDrawingImageView>( Resource.Id.drawingImageView );
			TabDownloadText = FindViewById<TextView>( Resource.Id.tabDownloadText );
			NoPreviewImage = FindViewById<ImageView>(Resource.Id.noPreviewImage);
			OpenAttachmentView = FindViewById<TextView>(Resource.Id.OpenAttachment);
            NotOpenTextView = FindViewById<TextView>(Resource.Id.NotOpenText);

			// Both message views start hidden with Gone, taking no space, until calling code shows
			// one of them.
			this.OpenAttachmentView.Visibility = ViewStates.Gone;
            NotOpenTextView.Visibility = ViewStates.Gone;
        }
	}
}
