/*
 * A row view for a related document. It inflates the related_document_item layout into itself and
 * exposes its child views as properties, so callers can fill in the text and icons.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Views;

namespace LORDAVIO.Client.Android.Views
{
    public class RelatedDocumentItem : RelativeLayout
    {
        public TextView Title { get; set; }
        public TextView DUE { get; set; }
        public TextView REF { get; set; }
        public TextView ACTION { get; set; }
        public TextView STATUS { get; set; }
        public View UnderLine { get; set; }
        public ImageView ATTACHMENTICON { get; set; }

        public RelatedDocumentItem(Context context) : base(context)
        {
            Initialize();
        }

        public RelatedDocumentItem(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public RelatedDocumentItem(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        /// <summary>
        /// Inflating into this view makes the layout's children direct children here. Every
        /// property is assigned from them, and any id not in the layout leaves its property null.
        /// </summary>
        private void Initialize()
        {
            LayoutInflater.From(this.Context).Inflate(Resource.Layout.related_document_item, this);
            this.Title = this.FindViewById<TextView>(Resource.Id.text_title);
            this.REF = this.FindViewById<TextView>(Resource.Id.text_ref);
            this.DUE = this.FindViewById<TextView>(Resource.Id.text_due);
            this.ACTION = this.FindViewById<TextView>(Resource.Id.text_action);
            this.STATUS = this.FindViewById<TextView>(Resource.Id.text_status);
            this.UnderLine = this.FindViewById(Resource.Id.view_lineRelatedDocumentItem);
            this.ATTACHMENTICON = this.FindViewById<ImageView>(Resource.Id.iv_att);
        }
    }
}
