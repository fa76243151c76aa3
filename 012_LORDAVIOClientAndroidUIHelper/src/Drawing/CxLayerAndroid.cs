/*
 * Keeps an ordered list of shape views for an Android canvas and drives them through draw
 * gestures. Draw records the start point and adds a view for a rectangle, ellipse or arrow
 * commander. Drawing turns each drag point into the shape definition's bounds and the view's end
 * point, then redraws. DrawEnd drops views that never got a usable end. Views are matched to
 * definitions by ShapeId, and _beginPoint is shared by every method that creates a view.
 * UpdateViews prunes incomplete views and then paints the rest in list order onto Canvas, which
 * must be set first.
 */
using Android.Graphics;
using Lordavio.Client.Core.MarkUp;
using Lordavio.Client.Core.MarkUp.ShapeCommand;
using Lordavio.Client.Core.MarkUp.ShapeDefinition;
using LORDAVIO.Client.Android.UIHelper.Drawing.ShapeUIView;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Android.UIHelper.Drawing
{
    public class CxLayerAndroid : ICxLayer
    {
        #region properties

        /// <summary>
        /// Start point of the current gesture. Draw sets it, and every view-creating method and
        /// Drawing read it. RemoveShape clears it, after which Drawing only redraws.
        /// </summary>
        private Position _beginPoint;
        /// <summary>
        /// Views in insertion order. UpdateViews paints them in that order, so later shapes cover
        /// earlier ones.
        /// </summary>
        public IList<UIViewShapeBase> ViewStack;
        /// <summary>
        /// Target of every redraw: UpdateViews hands it to each view's Draw, so it must be assigned
        /// before any method that redraws runs.
        /// </summary>
        public  Canvas Canvas { get; set; }
        #endregion

        #region ctor

        public CxLayerAndroid()
        {
            ViewStack = new List<UIViewShapeBase>();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns the first view whose definition has the same ShapeId, or null when none does;
        /// with duplicate ids the earlier-added view wins. The per-shape methods below rely on this
        /// lookup and return early when it gives null.
        /// </summary>
        public UIViewShapeBase GetViewFromShapeDefinition(ShapeDefinitionBase shape)
        {
            var view = ViewStack.FirstOrDefault(x => x.Shape.ShapeId == shape.ShapeId);
            return view;
        }

        /// <summary>
        /// Prunes, then repaints: any view lacking StartPoint or MoveTo is removed for good, and
        /// the rest draw onto Canvas. A view just added by a Begin method has no MoveTo yet. An
        /// UpdateViews call before its first drag therefore removes it, and later Drawing calls for
        /// that shape find nothing.
        /// </summary>
        public void UpdateViews()
        {
            // remove views
            foreach (UIViewShapeBase shapeView in ViewStack.ToList())
            {
                // The loop walks a ToList copy, so removing from ViewStack here does not disturb
                // the enumeration.
                if (shapeView.StartPoint == null ||
                    shapeView.MoveTo == null)
                {
                    ViewStack.Remove(shapeView);
                }
            }

            // Only views with both ends set reach this loop, which the view Draw methods need
            // since they read both points.
            foreach (UIViewShapeBase shapeView in ViewStack)
            {
                shapeView.Draw(Canvas);
            }
        }
        #endregion

        #region ICxLayer Member

        /// <summary>
        /// Stores beginPoint for the Begin methods and picks one by commander type; any other
        /// commander type only updates the stored point. This must come before Drawing in a
        /// gesture, since Drawing needs _beginPoint and the view added here.
        /// </summary>
        public void Draw(ShapeCommander shapeComm, Position beginPoint)
        {
            this._beginPoint = beginPoint;
            if (shapeComm is RectangleCommander)
            {
                DrawRectangleBegin(shapeComm.ShapeDefinition);
            }
            else if (shapeComm is EllipsesCommander)
            {
                DrawEllipsesBegin(shapeComm.ShapeDefinition);
            }
            else if (shapeComm is ArrowCommander)
            {
                DrawArrowBegin(shapeComm.ShapeDefinition);
            }
        }

        public void Drawing(ShapeCommander shapeComm, Position dragPoint)
        {

            // Without a begin point (none yet, or cleared by RemoveShape) a drag only repaints.
            if (this._beginPoint != null)
            {
                // Normalises the drag into a top-left corner and a positive size whatever the drag
                // direction. Example: begin (100,50) and drag (40,80) give Position (40,50), Width
                // 60, Height 30.
                Position moveTo = new Position() { X = Math.Min(_beginPoint.X, dragPoint.X), Y = Math.Min(_beginPoint.Y, dragPoint.Y) };
                shapeComm.ShapeDefinition.Position = moveTo;
                shapeComm.ShapeDefinition.Width = Math.Abs(dragPoint.X - _beginPoint.X);
                shapeComm.ShapeDefinition.Height = Math.Abs(dragPoint.Y - _beginPoint.Y);
                // The same Position object becomes both the definition's Position and the
                // commander's MoveTo, so the arrow adjustments below change both.
                shapeComm.MoveTo = moveTo;
                if (shapeComm is RectangleCommander)
                {
                    DrawingRectangle(shapeComm.ShapeDefinition, dragPoint);
                }
                else if (shapeComm is EllipsesCommander)
                {
                    DrawingEllipses(shapeComm.ShapeDefinition, dragPoint);
                }
                else if (shapeComm is ArrowCommander)
                {
                    // The arrow's Start and End keep the raw begin and drag points, not the
                    // normalised box.
                    var arrow = shapeComm.ShapeDefinition as ArrowDefinition;
                    arrow.Start = _beginPoint;
                    arrow.End = dragPoint;
                    // Grows the box by the head size times Thickness on each side so the head fits
                    // inside. Example: Arrowwidth 3, ArrowLength 4 and Thickness 2 move the corner
                    // left 6 and up 8, and add 12 to Width and 16 to Height.
                    moveTo.X -= arrow.Arrowwidth * arrow.Thickness;
                    moveTo.Y -= arrow.ArrowLength * arrow.Thickness;
                    arrow.Width += 2 * arrow.Arrowwidth * arrow.Thickness;
                    arrow.Height += 2 * arrow.ArrowLength * arrow.Thickness;
                    // The view's end becomes the raw drag point; the box adjustment above changes
                    // only the definition.
                    DrawingArrow(shapeComm.ShapeDefinition, dragPoint);
                }
            }
            else
            {
                UpdateViews();
            }

        }

        /// <summary>
        /// Finishes the gesture by commander type. Each End method drops a view that never received
        /// an end point and then repaints. _beginPoint is left as it is.
        /// </summary>
        public void DrawEnd(ShapeCommander shapeComm)
        {
            if (shapeComm is RectangleCommander)
            {
                DrawRectangleEnd(shapeComm.ShapeDefinition);
            }
            else if (shapeComm is EllipsesCommander)
            {
                DrawEllipsesEnd(shapeComm.ShapeDefinition);
            }
            else if (shapeComm is ArrowCommander)
            {
                DrawArrowEnd(shapeComm.ShapeDefinition);
            }
        }

        /// <summary>
        /// Stores the target on the commander, then dispatches by commander type.
        /// </summary>
        public void Moving(ShapeCommander shapeComm, Position moveTo)
        {
            shapeComm.MoveTo = moveTo;
            if (shapeComm is RectangleCommander)
            {
                MovingRectangle(shapeComm.ShapeDefinition, moveTo);
            }
            else if (shapeComm is EllipsesCommander)
            {
                MovingEllipses(shapeComm.ShapeDefinition, moveTo);
            }
            else if (shapeComm is ArrowCommander)
            {
                MovingArrow(shapeComm.ShapeDefinition, moveTo);
            }
        }

        #endregion

        #region Draw arrow methods

        /// <summary>
        /// Adds a view starting at _beginPoint, with coordinates truncated to int (12.7 becomes
        /// 12). MoveTo stays null until DrawingEllipses sets it.
        /// </summary>
        public void DrawEllipsesBegin(ShapeDefinitionBase shape)
        {
            EllipsesView ellipsesView = new EllipsesView(shape);
            ellipsesView.StartPoint = new Point((int)_beginPoint.X, (int)_beginPoint.Y);
            ViewStack.Add(ellipsesView);
        }

        /// <summary>
        /// Sets the view's end to the drag point, truncated to int, then repaints every view.
        /// </summary>
        public void DrawingEllipses(ShapeDefinitionBase shape, Position moveTo)
        {
            var shapeView = GetViewFromShapeDefinition(shape);
            if (shapeView == null)
            {
                return;
            }
            shapeView.MoveTo = new Point() { X = (int)moveTo.X, Y = (int)moveTo.Y };
            UpdateViews();
        }

        /// <summary>
        /// A view that was never dragged is removed here; UpdateViews would prune it anyway.
        /// </summary>
        public void DrawEllipsesEnd(ShapeDefinitionBase shape)
        {
            var shapeView = GetViewFromShapeDefinition(shape);
            if (shapeView == null)
            {
                return;
            }

            if (shapeView.MoveTo == null)
            {
                ViewStack.Remove(shapeView);
            }
            UpdateViews();
        }

        /// <summary>
        /// Same as DrawEllipsesBegin, but with a RectangleView.
        /// </summary>
        public void DrawRectangleBegin(ShapeDefinitionBase shape)
        {
            var rectangleView = new RectangleView(shape);
            rectangleView.StartPoint = new Point((int)_beginPoint.X, (int)_beginPoint.Y);
            ViewStack.Add(rectangleView);
        }

        public void DrawingRectangle(ShapeDefinitionBase shape, Position moveTo)
        {
            var shapeView = GetViewFromShapeDefinition(shape);
            if (shapeView == null)
            {
                return;
            }
            shapeView.MoveTo = new Point() { X = (int)moveTo.X, Y = (int)moveTo.Y };
            UpdateViews();
        }

        public void DrawRectangleEnd(ShapeDefinitionBase shape)
        {
            var shapeView = GetViewFromShapeDefinition(shape);
            if (shapeView == null)
            {
                return;
            }
            if (shapeView.MoveTo == null)
            {
                ViewStack.Remove(shapeView);
            }
            UpdateViews();
        }

        /// <summary>
        /// Same as DrawEllipsesBegin, but with an ArrowView.
        /// </summary>
        public void DrawArrowBegin(ShapeDefinitionBase shape)
        {
            var arrowView = new ArrowView(shape);
            arrowView.StartPoint = new Point((int)_beginPoint.X, (int)_beginPoint.Y);
            ViewStack.Add(arrowView);

        }

        public void DrawingArrow(ShapeDefinitionBase shape, Position moveTo)
        {
            var shapeView = GetViewFromShapeDefinition(shape);
            if (shapeView == null)
            {
                return;
            }
            shapeView.MoveTo = new Point() { X = (int)moveTo.X, Y = (int)moveTo.Y };
            UpdateViews();
        }

        public void DrawArrowEnd(ShapeDefinitionBase shape)
        {
            var shapeView = GetViewFromShapeDefinition(shape);
            if (shapeView == null)
            {
                return;
            }
            // Besides a missing end, a zero-length arrow, whose end equals its start, is discarded
            // because it has no direction to draw.
            if (shapeView.MoveTo == null || Equals(shapeView.StartPoint, shapeView.MoveTo))
            {
                ViewStack.Remove(shapeView);
            }
            UpdateViews();
        }

        #endregion

        #region Move shape Methods

        /// <summary>
        /// Moves the ellipses begin.
        /// </summary>
        /// <param name="shape">Shape needs to be modified.</param>
        /// <param name="moveTo">The ending position of the move action.</param>
        public void MoveEllipsesBegin(ShapeDefinitionBase shape, Position moveTo)
        {
        }
        /// <summary>
        /// Moving the specified ellipses to the next position
        /// </summary>
        /// <param name="shape">Shape needs to be modified.</param>
        /// <param name="moveTo">The next destination of the moving action.</param>
        public void MovingEllipses(ShapeDefinitionBase shape, Position moveTo)
        {
        }

        /// <summary>
        /// Moves the end ellipses.
        /// </summary>
        /// <param name="shape">Shape needs to be modified.</param>
        /// <param name="moveTo">The ending position of the move action.</param>
        public void MoveEllipsesEnd(ShapeDefinitionBase shape, Position moveTo) { }

        /// <summary>
        /// Moves the rectangle begin.
        /// </summary>
        /// <param name="shape">Shape needs to be modified.</param>
        /// <param name="moveTo">The ending position of the move action.</param>
        public void MoveRectangleBegin(ShapeDefinitionBase shape, Position moveTo) { }

        /// <summary>
        /// Moving the specified rectangle to the next position
        /// </summary>
        /// <param name="shape">Shape needs to be modified.</param>
        /// <param name="moveTo">The next destination of the moving action.</param>
        public void MovingRectangle(ShapeDefinitionBase shape, Position moveTo) { }

        /// <summary>
        /// Moves the rectangle end, which means the move action is end
        /// </summary>
        /// <param name="shape">Shape needs to be modified.</param>
        /// <param name="moveTo">The ending position of the move action.</param>
        public void MoveRectangleEnd(ShapeDefinitionBase shape, Position moveTo) { }

        /// <summary>
        /// Moves the arrow begin.
        /// </summary>
        /// <param name="shape">Shape needs to be modified.</param>
        /// <param name="moveTo">The ending position of the move action.</param>
        public void MoveArrowBegin(ShapeDefinitionBase shape, Position moveTo) { }
        /// <summary>
        /// Moving the specified arrow to the next position
        /// </summary>
        /// <param name="shape">Shape needs to be modified.</param>
        /// <param name="moveTo">The next destination of the moving action.</param>
        public void MovingArrow(ShapeDefinitionBase shape, Position moveTo) { }

        /// <summary>
        /// Moves the end Arrow action, which means the move action is end
        /// </summary>
        /// <param name="shape">Shape needs to be modified.</param>
        /// <param name="moveTo">The ending position of the move action.</param>
        public void MoveArrowEnd(ShapeDefinitionBase shape, Position moveTo) { }

        #endregion

        /// <summary>
        /// Adds a view at _beginPoint without repainting, so _beginPoint must already be set. The
        /// view has no MoveTo, so the next UpdateViews removes it unless MoveTo is assigned first.
        /// </summary>
        public void DrawEllipses(ShapeDefinitionBase shape)
        {
            var ellipsesView = new EllipsesView(shape);
            ellipsesView.StartPoint = new Point((int)_beginPoint.X, (int)_beginPoint.Y);
            ViewStack.Add(ellipsesView);
        }

        public void DrawRectangle(ShapeDefinitionBase shape)
        {
            var rectView = new RectangleView(shape);
            rectView.StartPoint = new Point((int)_beginPoint.X, (int)_beginPoint.Y);
            ViewStack.Add(rectView);
        }

        public void DrawArrow(ShapeDefinitionBase shape)
        {
            var arrowView = new ArrowView(shape);
            arrowView.StartPoint = new Point((int)_beginPoint.X, (int)_beginPoint.Y);
            ViewStack.Add(arrowView);
        }

        /// <summary>
        /// Gives a LineView, a straight line between the view's two points; DrawText and
        /// DrawFreeHand reuse this.
        /// </summary>
        public void DrawLine(ShapeDefinitionBase shape)
        {
            var lineView = new LineView(shape);
            lineView.StartPoint = new Point((int)_beginPoint.X, (int)_beginPoint.Y);
            ViewStack.Add(lineView);
        }

        /// <summary>
        /// Drawn as a LineView through DrawLine.
        /// </summary>
        public void DrawText(ShapeDefinitionBase shape)
        {
            DrawLine(shape);
        }

        public void DrawFreeHand(ShapeDefinitionBase shape)
        {
            DrawLine(shape);
        }

        /// <summary>
        /// Every Move method here goes through MoveShapeView; the shape kind does not change the
        /// arithmetic.
        /// </summary>
        public void MoveEllipses(ShapeDefinitionBase shape, Position moveTo)
        {
            MoveShapeView(shape, moveTo);
        }

        public void MoveLine(ShapeDefinitionBase shape, Position moveTo)
        {
            MoveShapeView(shape, moveTo);
        }

        public void MoveText(ShapeDefinitionBase shape, Position moveTo)
        {
            MoveShapeView(shape, moveTo);
        }

        public void MoveRectangle(ShapeDefinitionBase shape, Position moveTo)
        {
            MoveShapeView(shape, moveTo);
        }

        public void MoveArrow(ShapeDefinitionBase shape, Position moveTo)
        {
            MoveShapeView(shape, moveTo);
        }

        public void MoveFreeHand(ShapeDefinitionBase shape, Position moveTo)
        {
            MoveShapeView(shape, moveTo);
        }

        /// <summary>
        /// Shifts both ends by the offset from the definition's last Position to moveTo, falling
        /// back to StartPoint when Position is null. It then stores moveTo as Position, so the next
        /// call moves relative to it.
        /// </summary>
        private void MoveShapeView(ShapeDefinitionBase shape, Position moveTo)
        {
            var shapeView = GetViewFromShapeDefinition(shape);
            if (shapeView == null)
            {
                return;
            }
            // Example: Position (40,50) and moveTo (70,45) give dx 30 and dy -5, so StartPoint
            // (100,50) becomes (130,45).
            int dx = (int)moveTo.X - (shape.Position != null ? (int)shape.Position.X : shapeView.StartPoint.X);
            int dy = (int)moveTo.Y - (shape.Position != null ? (int)shape.Position.Y : shapeView.StartPoint.Y);
            shapeView.StartPoint = new Point(shapeView.StartPoint.X + dx, shapeView.StartPoint.Y + dy);
            // A view that was never dragged has no end to shift.
            if (shapeView.MoveTo != null)
            {
                shapeView.MoveTo = new Point(shapeView.MoveTo.X + dx, shapeView.MoveTo.Y + dy);
            }
            // Stores the caller's object itself, so later changes to it by the caller also change
            // Position.
            shape.Position = moveTo;
            UpdateViews();
        }

        /// <summary>
        /// Removes the view without repainting and clears _beginPoint. Later Drawing calls then
        /// only repaint until Draw runs again.
        /// </summary>
        public void RemoveShape(ShapeDefinitionBase shape)
        {
            var shapeview = GetViewFromShapeDefinition(shape);
            if (shapeview == null)
            {
                return;
            }
            ViewStack.Remove(shapeview);
            _beginPoint = null;
        }
    }
}
