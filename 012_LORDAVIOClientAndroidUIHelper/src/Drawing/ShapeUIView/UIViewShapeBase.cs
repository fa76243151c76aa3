using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Lordavio.Client.Core.MarkUp;
using Lordavio.Client.Core.MarkUp.ShapeCommand;
using Lordavio.Client.Core.MarkUp.ShapeDefinition;
using System;

namespace LORDAVIO.Client.Android.UIHelper.Drawing.ShapeUIView
{
    /// <summary>
    /// Base for markup views. Both StartPoint and MoveTo must be set before Draw, and the selected
    /// colour replaces the shape colour while IsSelected is true.
    /// </summary>
    public abstract class UIViewShapeBase
    {
        #region Appearance

        public ColorRGB SelectedColor = new ColorRGB() { R = 102, G = 102, B = 102 };

        #endregion

        public Point MoveTo;

        public Point StartPoint;

        public ShapeDefinitionBase Shape { get; set; }
        /// <summary>
        /// Gets or sets the ratio.
        /// </summary>
        /// <value>The ratio.</value>
        public float Ratio { get; set; }
        /// <summary>
        /// Gets or sets the scale.
        /// </summary>
        /// <value>The scale.</value>
        public float Scale { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value><c>true</c> if this instance is selected; otherwise, <c>false</c>.</value>
        public bool IsSelected { get; set; }
        /// <summary>
        /// Draw the shape on the specified canvas.
        /// </summary>
        /// <param name="canvas">Canvas.</param>
        public abstract void Draw(Canvas canvas);

        protected Paint mPaint;
        public ShapeCommander _shapeCommander;
        /// <summary>
        /// Ratio and Scale start at 1, so points draw unscaled until a caller changes them.
        /// </summary>
        public UIViewShapeBase(ShapeDefinitionBase shape)
        {
            this.Shape = shape;
            this.Ratio = 1f;
            this.Scale = 1f;
            mPaint = new Paint();
            mPaint.AntiAlias = true;
            this.SetTapGuesterReconizer();
        }

        /// <summary>
        /// This constructor leaves mPaint and Shape null, so Draw is only usable on views built
        /// with a shape.
        /// </summary>
        public UIViewShapeBase()
        {

        }

        private void SetTapGuesterReconizer()
        {
        }
        /// <summary>
        /// 克隆UIView
        /// </summary>
        /// <returns></returns>
        public UIViewShapeBase CloneUIView()
        {
            // Uses reflection on the (shape) constructor, so each subclass needs a public
            // constructor taking ShapeDefinitionBase. Points, selection and Ratio are not carried
            // over to the new view.
            var view = Activator.CreateInstance(this.GetType(), this.Shape) as UIViewShapeBase;
            return view;
        }
    }
}
