/*
 * A collapsible drawing palette: a button showing the current tool toggles a panel of tool icons,
 * color swatches and a vertical seek bar for stroke width. Every tool click goes through
 * UpdateSelectedTool and every color click through UpdateSelectedColor; each updates the button's
 * icon or background, stores the choice, and raises ToolSelected or ColorSelected. Seek bar moves
 * set the stroke width and raise StrokeWidthValueChange. Pin and Move stay hidden until
 * EnablePinAnnotation(true). When one of them is chosen, the button shows a composite
 * SpecialToolDrawable on a transparent background instead of an icon over the current color.
 */
using System;

using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;

using LORDAVIO.Client.Android.UIHelper;

using Lordavio.Client.Core.MarkUp;

namespace LORDAVIO.Client.Android.Views
{
	public class PCDrawingToolBoxView : RelativeLayout
	{
		View selectBackgroudView;

		ImageView selectTool;

		LinearLayout toolPannelContainer;

		ImageView rectangeleTool;

		ImageView arrowTool;

		ImageView ellipseTool;

		ImageView textTool;

		ImageView pencilTool;

		ImageView pinTool;

		ImageView moveTool;

		ImageView redColorTool;

		ImageView yellowColorTool;

		ImageView blueColorTool;

		ImageView greenColorTool;

		ImageView blackColorTool;

		ImageView whiteColorTool;

		VerticalSeekBar seekBar;

		bool _selfIsCollapsed;

		/// <summary>
		/// Holds the raw value last written; the StrokeWidth getter does not return it directly but
		/// passes it through Utility.dip2px with this view's Context.
		/// </summary>
		float _strokeWidth = 1;

		DrawType _currentSelectedTool;

		Color _currentSelectedColor;  


		public float StrokeWidth
		{
			get 
			{ 
				return Utility.dip2px (Context, _strokeWidth); 
			}
			set
			{
				_strokeWidth = value;
			}
		}

		public DrawType CurrentSelectedTool
		{
			get
			{ 
				return _currentSelectedTool; 
			}
			// A new value goes through UpdateSelectedTool with null event args, which collapses
			// the panel, swaps the icon and raises ToolSelected. An equal value only reassigns the
			// field and raises nothing.
			set
			{
				if(_currentSelectedTool != value)
				{
					UpdateSelectedTool (value, null);
				}
				else
				{
					_currentSelectedTool = value;
				}
			}
		}

		public Color CurrentSelectedColor
		{
			get
			{ 
				return _currentSelectedColor;
			}
			// Only stores the color: the button background is not repainted until the next tool or
			// color update, and ColorSelected is not raised.
			set
			{
				_currentSelectedColor = value;
			}
		}

		/// <summary>
		/// Unlike the other two events, which pass this view as sender, this one passes the seek
		/// bar and its ProgressChangedEventArgs.
		/// </summary>
		public event EventHandler StrokeWidthValueChange;

		public event EventHandler ColorSelected;

		public event EventHandler ToolSelected;

		public PCDrawingToolBoxView (Context context) 
		: base (context)
		{
			Initialize ();
		}

		public PCDrawingToolBoxView (Context context, IAttributeSet attrs) 
		: base (context, attrs)
		{
			Initialize ();
		}

		public PCDrawingToolBoxView (Context context, IAttributeSet attrs, int defStyle) 
		: base (context, attrs, defStyle)
		{
			Initialize ();
		}

		void Initialize ()
		{
			Inflate (Context, Resource.Layout.PCDrawingToolBoxView, this);
			selectBackgroudView = FindViewById (Resource.Id.PcDrawingToolItemSelectedBackground);
			selectTool = FindViewById<ImageView>(Resource.Id.PcDrawingToolItemSelectedToolView);
			toolPannelContainer = FindViewById<LinearLayout>(Resource.Id.PcDrawingToolItemToolTypeContainer);

			arrowTool = FindViewById<ImageView> (Resource.Id.PcDrawingToolItemArrow);
			arrowTool.Click += (s, e) => UpdateSelectedTool (DrawType.Arrow, e);

			rectangeleTool = FindViewById<ImageView>(Resource.Id.PcDrawingToolItemRectange);
			rectangeleTool.Click += (s, e) => UpdateSelectedTool(DrawType.Rectangle, e);

			ellipseTool = FindViewById<ImageView>(Resource.Id.PcDrawingToolItemEllipse);
			ellipseTool.Click += (s, e) => UpdateSelectedTool (DrawType.Ellipse, e);

			textTool = FindViewById<ImageView>(Resource.Id.PcDrawingToolItemTextField);
			textTool.Click += (s, e) => UpdateSelectedTool(DrawType.InputField, e);

			pencilTool = FindViewById<ImageView>(Resource.Id.PcDrawingToolItemPencil);
			pencilTool.Click += (s, e) => UpdateSelectedTool(DrawType.Pencil, e);

			pinTool = FindViewById<ImageView>(Resource.Id.PcDrawingToolItemPin);
			pinTool.Click += (s, e) => UpdateSelectedTool(DrawType.Pin, e);

			moveTool = FindViewById<ImageView>(Resource.Id.PcDrawingToolItemMove);
			moveTool.Click += (s, e) => UpdateSelectedTool(DrawType.Move, e);

			// Invisible rather than Gone, so both icons keep their place in the panel until
			// EnablePinAnnotation shows them.
			pinTool.Visibility = ViewStates.Invisible;
			moveTool.Visibility = ViewStates.Invisible;

			redColorTool = FindViewById<ImageView>(Resource.Id.PcDrawingToolItemColorRed);
			redColorTool.Click += (s, e) => UpdateSelectedColor(Color.Red, e);

			yellowColorTool = FindViewById<ImageView>(Resource.Id.PcDrawingToolItemColorYellow);
			yellowColorTool.Click += (s, e) => UpdateSelectedColor(Color.Yellow, e);

			blueColorTool = FindViewById<ImageView>(Resource.Id.PcDrawingToolItemColorBlue);
			blueColorTool.Click += (s, e) => UpdateSelectedColor(Resources.GetColor(Resource.Color.annotation_blue), e);

			greenColorTool = FindViewById<ImageView>(Resource.Id.PcDrawingToolItemColorGreen);
			greenColorTool.Click += (s, e) => UpdateSelectedColor(Color.Rgb(0, 153, 0), e);

			blackColorTool = FindViewById<ImageView>(Resource.Id.PcDrawingToolItemColorBlack);
			blackColorTool.Click += (s, e) => UpdateSelectedColor(Color.Black, e);

			whiteColorTool = FindViewById<ImageView>(Resource.Id.PcDrawingToolItemColorWhite);
			whiteColorTool.Click += (s, e) => UpdateSelectedColor(Color.White, e);

			seekBar = FindViewById<VerticalSeekBar>(Resource.Id.PcDrawingToolItemSeekBar);
			// With Max 20 and the +1 in SeekBarValueChange, stroke widths run from 1 to 21.
			seekBar.Max = 20;
			seekBar.Progress = 0;
			seekBar.ProgressChanged += SeekBarValueChange;


			// The starting icon, red background and collapsed panel match the Arrow and Red
			// defaults below, which the CurrentSelectedTool setter compares against.
			selectTool.SetImageResource (Resource.Mipmap.xutu_shiti);
			selectTool.Click += SelectedTool_TouchUpInside;

			_currentSelectedColor = Color.Red;
			_currentSelectedTool = DrawType.Arrow;

			selectBackgroudView.SetBackgroundColor(Color.Red);
			SetSelfCollapsed (true);
		}

		public override ViewStates Visibility
		{
			get 
			{ 
				return base.Visibility;
			}
			set
			{
				// Hiding this view also sets the tool panel's parent to Gone, and showing it makes
				// that parent Visible again.
				base.Visibility = value;
				if (value == ViewStates.Invisible || value == ViewStates.Gone)
				{
					((View)toolPannelContainer.Parent).Visibility = ViewStates.Gone;
				}
				else 
				{
					((View)toolPannelContainer.Parent).Visibility = ViewStates.Visible;
				}
			}

		}
			
		void SelectedTool_TouchUpInside (object sender, EventArgs e)
		{
			// Toggles the panel, using _selfIsCollapsed as the current state.
			if (_selfIsCollapsed) {

				SetSelfCollapsed (false);

			} else {

				SetSelfCollapsed (true);
			}
		}

		void UpdateSelectedTool(DrawType drawType, EventArgs e)
		{
			// Any tool pick closes the panel first. The background is painted with the current
			// color, and the Move/Pin branch below overwrites it with transparent.
			SetSelfCollapsed (true);
			var resource = 0;
			selectBackgroudView.SetBackgroundColor(_currentSelectedColor);
			switch (drawType) 
			{
			case DrawType.Arrow:
				resource = Resource.Mipmap.xutu_shiti;
				break;
			case DrawType.Rectangle:
				resource = Resource.Mipmap.annotation_rectangle;
				break;
			case DrawType.Ellipse:
				resource = Resource.Mipmap.xutu_yuan;
				break;
			case DrawType.InputField:
				resource = Resource.Mipmap.busha_tianxie;
				break;
			case DrawType.Pencil:
				resource = Resource.Mipmap.gangbi;
				break;
			default:
				break;
			}

			// Move and Pin have no case above, so resource stays 0 for them; they get a drawn
			// composite instead. Example: Pencil shows the gangbi icon over the current color,
			// while Pin shows the composite over a transparent background.
			if(drawType == DrawType.Move || drawType == DrawType.Pin)
			{
				selectBackgroudView.SetBackgroundColor (Color.Transparent);
				selectTool.SetImageDrawable (new SpecialToolDrawable (drawType, Resources));
			}
			else
			{
				selectTool.SetImageResource (resource);
			}

			// The field is set only after the icon is updated. Handlers receive the click's args,
			// or null when the call comes from the property setter.
			_currentSelectedTool = drawType;
			if (ToolSelected != null)
				ToolSelected (this, e);
		}

		void UpdateSelectedColor(Color color, EventArgs e)
		{
			_currentSelectedColor = color;
			// The color is stored for every tool, but the background is repainted only for the
			// tools that show it, so Pin and Move stay transparent. Picking a color does not
			// collapse the panel.
			if (_currentSelectedTool != DrawType.Pin && _currentSelectedTool != DrawType.Move) 
			{
				selectBackgroudView.SetBackgroundColor (_currentSelectedColor);
			}
			if (ColorSelected != null)
				ColorSelected (this, e);
		}

		void SeekBarValueChange(object sender, SeekBar.ProgressChangedEventArgs e)
		{
			// Progress 0 gives a width of 1 and progress 20 gives 21; the write goes through the
			// property setter, so it stores the raw value.
			StrokeWidth = e.Progress + 1;
			if (StrokeWidthValueChange != null)
			{
				StrokeWidthValueChange (sender, e);
			}
		}

		void SetSelfCollapsed(bool collapsed)
		{
			if (collapsed) 
			{
				toolPannelContainer.Visibility = ViewStates.Gone;
			}
			else 
			{
				toolPannelContainer.Visibility = ViewStates.Visible;
			}
			// Records the state that SelectedTool_TouchUpInside reads to decide the next toggle.
			_selfIsCollapsed = collapsed;
		}

		public void SetHidden(bool hidden)
		{
			if (hidden) 
			{
				// Goes through the overridden Visibility, so the panel's parent is hidden or shown
				// along with this view.
				Visibility = ViewStates.Gone;
			}
			else 
			{
				Visibility = ViewStates.Visible;
			}
			// The panel is left collapsed whether the palette was hidden or shown.
			SetSelfCollapsed (true);
		}

		public virtual void EnablePinAnnotation(bool enable)
		{
			pinTool.Visibility = enable ? ViewStates.Visible : ViewStates.Invisible;
			// Move copies Pin's visibility, so the two are always shown or hidden together here.
			moveTool.Visibility = pinTool.Visibility;
		}

		/// <summary>
		/// Draws the Move or Pin button face in layers: a base image filling the bounds, a filled
		/// rectangle in the tools_background_white color, and the tool icon as a square centered in
		/// that rectangle.
		/// </summary>
		private class SpecialToolDrawable : global::Android.Graphics.Drawables.Drawable
		{
			private DrawType drawType;
			private global::Android.Graphics.Drawables.Drawable layer;
			private global::Android.Graphics.Drawables.Drawable toolLayer;
			private readonly Paint paint;

			public SpecialToolDrawable(DrawType drawType, Resources resources)
			{
				this.drawType = drawType;

				layer = resources.GetDrawable(Resource.Mipmap.xutu_yuan);
				toolLayer = drawType == DrawType.Pin ? resources.GetDrawable(Resource.Mipmap.watermark_biaodingkuang3x) :
					resources.GetDrawable(Resource.Mipmap.tuoyi);
				paint = new Paint(PaintFlags.AntiAlias);
				paint.SetStyle(Paint.Style.Fill);
				paint.Color = resources.GetColor(Resource.Color.tools_background_white);
			}

			public override int Opacity
			{
				get
				{
					return 1;
				}
			}

			public override void Draw(Canvas canvas)
			{
				// UpdateSelectedTool creates this drawable only for Pin and Move, so other types
				// never reach Draw from there.
				if(drawType != DrawType.Pin && drawType != DrawType.Move)
				{
					throw new NotImplementedException ("has not implement the drawable of DrawType of " + drawType);
				}

				layer.SetBounds (Bounds.Left, Bounds.Top, Bounds.Right, Bounds.Bottom);
				layer.Draw (canvas);

				// Example with bounds (0,0,100,40): left 28, right 93 and margin 4 give the
				// rectangle (28,4,93,36). Its width is 65 and height 32, so length is 32. The icon
				// then lands at (44,4,76,36), where right holds the top edge: 4 + (32 - 32) / 2.
				var whiteRectLeft = Bounds.Width () * (0.25f + 0.03f);
				var whiteRectRight = Bounds.Width () * (1f - 0.07f);
				var whiteRectMargin = (int)(Bounds.Height () * 0.1f);
				var whiteRect = new Rect ((int)whiteRectLeft, 
					whiteRectMargin,
					(int)whiteRectRight, 
					Bounds.Bottom - whiteRectMargin);
				canvas.DrawRect (whiteRect, paint);

				var length = Math.Min (whiteRect.Width (), whiteRect.Height ());
				var left = whiteRect.Left + (whiteRect.Width () - length)/2;
				var right = whiteRect.Top + (whiteRect.Height () - length) / 2;
				toolLayer.SetBounds (left, right, left + length, right + length);
				toolLayer.Draw (canvas);
			}

			public override void SetAlpha(int alpha)
			{
				// Alpha is applied to the rectangle's paint and to both image layers, so the whole
				// composite fades together.
				paint.Alpha = alpha;
				layer.Alpha = alpha;
				toolLayer.Alpha = alpha;
			}

			public override void SetColorFilter(ColorFilter colorFilter)
			{
			}
		}
	}
}
