/*
 * Builds a row of the document detail screen from an inflated layout and relays taps on its image
 * and text views to subscribers as a cell event. Each constructor runs the same setup, so the
 * child views and click wiring exist however the row is created.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android.Views
{
    public class DocDetailAddAttachmentCell : LinearLayout
    {
        #region UI Controls
        public ImageView OpenCamera { get; set; }
        public TextView AddFile { get; set; }
        public TextView PlaceHolder1 { get; set; }
        public TextView PlaceHolder2 { get; set; }

        #endregion

        #region Events

        public event EventHandler HandOpenCameraClick;
        public event EventHandler HandAddFileClick;

        #endregion

        /// <summary>
        /// Covers creation from code; the other two constructors cover inflation from XML with
        /// attributes and style.
        /// </summary>
        public DocDetailAddAttachmentCell(Context context) : base(context)
        {
            Initialize();
        }
        public DocDetailAddAttachmentCell(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }
        public DocDetailAddAttachmentCell(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs ,defStyle)
        {
            Initialize();
        }
        private void Initialize()
        {
            // Passing this as root attaches the layout's views as children of this cell, so the
            // FindViewById lookups below must run after it to find them.
            Inflate(Context, Resource.Layout.DocDetailAddAttachmentCell, this);
            OpenCamera = FindViewById<ImageView>(Resource.Id.itemImageView);
            AddFile = FindViewById<TextView>(Resource.Id.itemTextView);
            PlaceHolder1 = FindViewById<TextView>(Resource.Id.placeholder1);
            PlaceHolder2 = FindViewById<TextView>(Resource.Id.placeholder2);
            // The null-conditional call makes a tap with no subscriber do nothing; the cell, not
            // the tapped view, is passed as sender.
            OpenCamera.Click += (s, e) =>HandOpenCameraClick?. Invoke(this, null);
            AddFile.Click += (s, e) => HandOpenCameraClick?.Invoke(this, null);
            PlaceHolder1.Click += (s, e) => HandOpenCameraClick?.Invoke(this, null);
            PlaceHolder2.Click += (s, e) => HandOpenCameraClick?.Invoke(this, null);

        }
    }
}
