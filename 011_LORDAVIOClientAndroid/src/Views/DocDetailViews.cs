using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Android.Views
{
    /// <summary>The document detail list (DocDetailTabFragment); DisableAddressDrag stops addressees being dragged between Action and Info.</summary>
    public class DocDetailListView : ListView
    {
        public DocDetailListView(Context context) : base(context) { }
        public DocDetailListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public bool DisableAddressDrag { get; set; }
    }

    /// <summary>A detail cell's wrapping line of views: the AutoLineFeedView under the name the cell layout uses.</summary>
    public class AutoLinesLayout : AutoLineFeedView
    {
        public AutoLinesLayout(Context context) : base(context) { }
        public AutoLinesLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    /// <summary>One addressee shown in an Action or Info line, with the document and rule it belongs to.</summary>
    public class DragContactTextView : TextView
    {
        public DragContactTextView(Context context) : base(context) { }

        public CxAddressee Address { get; set; }
        public CxDocument Document { get; set; }
        public bool IsMultiActionAllowed { get; set; }
    }

    /// <summary>
    /// The Action or Info row of the detail list: its label, the addressees in a wrapping line, and the hand icon
    /// that adds or edits them (HandIconClick).
    /// </summary>
    public class DocDetailCollaboratorItem : LinearLayout
    {
        private readonly TextView titleView;

        public event EventHandler HandIconClick;

        public DocDetailCollaboratorItem(Context context) : base(context)
        {
            Orientation = Orientation.Horizontal;
            titleView = new TextView(context) { Id = Resource.Id.collaborator_title };
            AddView(titleView);
            AutoLineFeedView = new AutoLineFeedView(context);
            AddView(AutoLineFeedView);
            var handIcon = new ImageView(context) { Id = Resource.Id.collaborator_hand_icon };
            handIcon.SetImageResource(Resource.Drawable.ico_more);
            handIcon.Click += (s, e) => HandIconClick?.Invoke(this, e);
            AddView(handIcon);
        }

        /// <summary>The line of addressees; the fragment may hand back another view, which then takes its place.</summary>
        public AutoLineFeedView AutoLineFeedView
        {
            get => autoLineFeedView;
            set
            {
                if (autoLineFeedView != null && value != autoLineFeedView)
                {
                    int index = IndexOfChild(autoLineFeedView);
                    RemoveView(autoLineFeedView);
                    AddView(value, index);
                }
                autoLineFeedView = value;
            }
        }
        private AutoLineFeedView autoLineFeedView;

        public void SetTitle(string title)
        {
            titleView.Text = title;
        }
    }

    /// <summary>One addressee row of the Action and Info editor: the name and its check mark.</summary>
    public class ActionInfoListItem : LinearLayout
    {
        public TextView ItemView { get; }
        public ImageView checkImage { get; }
        public bool UserInteractionEnabled { get; set; } = true;

        public ActionInfoListItem(Context context) : base(context)
        {
            Orientation = Orientation.Horizontal;
            ItemView = new TextView(context) { Id = Resource.Id.action_info_item_text };
            AddView(ItemView);
            checkImage = new ImageView(context) { Id = Resource.Id.action_info_item_check };
            AddView(checkImage);
        }
    }
}
