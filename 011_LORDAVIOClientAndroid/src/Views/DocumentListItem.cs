/*
 * A list row view that inflates its own layout, exposes its labels as properties for the caller to
 * fill, and shows upload, conflict and closed-status states. The caller sets IsDocumentUploading,
 * IsSearchingDocuments and IsDocumentStatusClosed, then calls UpdateUI to apply them, while the
 * IsConflict setter changes the icons at once. While an upload is flagged, the row swallows
 * touches.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Util;

namespace LORDAVIO.Client.Android.Views
{
	public class DocumentListItem : LinearLayout
	{
		public TextView Title { get; set; }
		public TextView DUE { get; set; }
		public TextView REF { get; set; }
		public TextView ACTION { get; set; }
		public TextView STATUS { get; set; }
		public ImageView ATTACHMENT_ICON { get; set; }

		View DueLayoutContainer;
		LinearLayout UploadView;
		ImageView DocConfilict, Accessory;
		public bool IsSearchingDocuments { get; set; }
		public bool IsDocumentUploading { get; set; }
		public View UnderLine { get; set; }
		public bool IsDocumentStatusClosed { get; set; }
		/// <summary>
		/// Backing field that UpdateUI also reads, so a conflict hides the accessory icon there as
		/// well.
		/// </summary>
		private bool _isConflict = false;
		public bool IsConflict
		{
			get
			{
				return _isConflict;
			}
			set
			{
				_isConflict = value;
				// The icons change at once rather than waiting for UpdateUI, so whichever of the
				// two runs last decides whether Accessory shows.
				AddConflictAccessoryIcon();
			}
		}

		public DocumentListItem(Context context) : base(context)
		{
			Initialize();
		}
		public DocumentListItem(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}
		public DocumentListItem(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize();
		}

		void Initialize()
		{

			var inflater = LayoutInflater.From(Context);

			// Inflating with this as the root attaches the layout's children to this row, so the
			// lookups below find its own views.
			inflater.Inflate(Resource.Layout.DocumentListItemLayout, this);
			Title = FindViewById<TextView>(Resource.Id.txtName);
			REF = FindViewById<TextView>(Resource.Id.txtReference);
			DUE = FindViewById<TextView>(Resource.Id.txtDue);
			ACTION = FindViewById<TextView>(Resource.Id.txtAction);
			STATUS = FindViewById<TextView>(Resource.Id.txtStatus);
			UnderLine = FindViewById<View>(Resource.Id.under_line);
			// Holding the due label's parent lets a closed document hide the due text together
			// with everything else in that container.
			DueLayoutContainer = (View)DUE.Parent;
			UploadView = FindViewById<LinearLayout>(Resource.Id.uploadingView);
			DocConfilict = FindViewById<ImageView>(Resource.Id.docsync);
			Accessory = FindViewById<ImageView>(Resource.Id.accessory);
			ATTACHMENT_ICON = FindViewById<ImageView>(Resource.Id.documentlist_item_attachment_icon);

		}

		/// <summary>
		/// The title turns gray only when uploading and not searching. The non-uploading branch
		/// leaves the title's color as it is.
		/// </summary>
		public void SetTextLableColor(bool isUploading, bool isSearching)
		{
			if (isUploading)
			{
				if (!isSearching)
					Title.SetTextColor(global::Android.Graphics.Color.Gray);
				REF.SetTextColor(global::Android.Graphics.Color.Gray);
				DUE.SetTextColor(global::Android.Graphics.Color.Gray);
				ACTION.SetTextColor(global::Android.Graphics.Color.Gray);
				STATUS.SetTextColor(global::Android.Graphics.Color.Gray);
			}
			else
			{
				REF.SetTextColor(global::Android.Graphics.Color.Black);
				DUE.SetTextColor(global::Android.Graphics.Color.Black);
				ACTION.SetTextColor(Resources.GetColor(Resource.Color.blue));
				STATUS.SetTextColor(Resources.GetColor(Resource.Color.blue));
			}
		}


		public void UpdateUI()
		{
			if (IsDocumentUploading == false)
			{
				UploadView.Visibility = ViewStates.Gone;
				Accessory.Visibility = this._isConflict != true ? ViewStates.Visible : ViewStates.Gone;

				SetTextLableColor(IsSearchingDocuments, IsSearchingDocuments);
				if (IsDocumentStatusClosed == true)
					DueLayoutContainer.Visibility = ViewStates.Gone;
				else
					DueLayoutContainer.Visibility = ViewStates.Visible;
			}
			else
			{
				UploadView.Visibility = ViewStates.Visible;
				Accessory.Visibility = ViewStates.Gone;
				// An upload grays every label, the title included.
				SetTextLableColor(true, false);
				if (IsDocumentStatusClosed == true)
					DueLayoutContainer.Visibility = ViewStates.Gone;
				else
					DueLayoutContainer.Visibility = ViewStates.Visible;
			}
		}

		void AddConflictAccessoryIcon()
		{
			if (_isConflict)
			{
				UploadView.Visibility = ViewStates.Gone;
				DocConfilict.Visibility = ViewStates.Visible;
				Accessory.Visibility = ViewStates.Gone;
			}
			else
			{
				DocConfilict.Visibility = ViewStates.Gone;
				Accessory.Visibility = ViewStates.Visible;
			}
		}


		public override bool OnTouchEvent(MotionEvent e)
		{
			// Returning true consumes the touch while uploading. Returning false lets the event
			// pass on to the parent, such as the list handling the tap.
			if (IsDocumentUploading == true)
				return true;
			else
				return false;
		}
	}
}
