/*
 * Checks that the drawing service puts shapes on its layer and that undo walks back its history. A
 * recording layer stands in for the view: it keeps each shape it was given with the position it
 * was last drawn or moved to. A helper draws one shape as the viewer would, starting a drawing at
 * a given x, executing the shape's draw command and completing the drawing. The tests then drag
 * and undo, and read the layer's dictionary to see which shapes remain and where.
 */
using System.Linq;
using Lordavio.Client.Core.MarkUp;
using Lordavio.Client.Core.MarkUp.ShapeDefinition;
using Xunit;

namespace LORDAVIO.Tests.MarkUp
{
    public class DrawingServiceTests
    {
        /// <summary>A layer that keeps the shapes on it and where each one sits.</summary>
        private class RecordingLayer : ICxLayer
        {
            /// <summary>
            /// Keyed by the shape object itself, so a shape that is drawn twice holds one entry and
            /// RemoveShape takes it out entirely.
            /// </summary>
            public Dictionary<ShapeDefinitionBase, Position> Shapes { get; } = new Dictionary<ShapeDefinitionBase, Position>();

            /// <summary>
            /// Stores the shape's own Position object, not a copy of its numbers.
            /// </summary>
            private void Draw(ShapeDefinitionBase shape) => Shapes[shape] = shape.Position;
            /// <summary>
            /// Stores the moveTo object, which lets a test check the exact instance with
            /// Assert.Same.
            /// </summary>
            private void Move(ShapeDefinitionBase shape, Position moveTo) => Shapes[shape] = moveTo;

            public void DrawEllipses(ShapeDefinitionBase shape) => Draw(shape);
            public void DrawLine(ShapeDefinitionBase shape) => Draw(shape);
            public void DrawText(ShapeDefinitionBase shape) => Draw(shape);
            public void DrawRectangle(ShapeDefinitionBase shape) => Draw(shape);
            public void DrawArrow(ShapeDefinitionBase shape) => Draw(shape);
            public void DrawFreeHand(ShapeDefinitionBase shape) => Draw(shape);
            public void MoveEllipses(ShapeDefinitionBase shape, Position moveTo) => Move(shape, moveTo);
            public void MoveLine(ShapeDefinitionBase shape, Position moveTo) => Move(shape, moveTo);
            public void MoveText(ShapeDefinitionBase shape, Position moveTo) => Move(shape, moveTo);
            public void MoveRectangle(ShapeDefinitionBase shape, Position moveTo) => Move(shape, moveTo);
            public void MoveArrow(ShapeDefinitionBase shape, Position moveTo) => Move(shape, moveTo);
            public void MoveFreeHand(ShapeDefinitionBase shape, Position moveTo) => Move(shape, moveTo);
            public void RemoveShape(ShapeDefinitionBase shape) => Shapes.Remove(shape);
        }

        private static ShapeDefinitionBase Draw(DrawingService service, DrawType type, float x)
        {
            // The shape starts at (x, 0), so the tests tell shapes apart by their X.
            var commander = service.OnDrawingStarted(new Position { X = x, Y = 0 }, type);
            // What the viewer does while the finger moves: the shape's own draw command puts it on the layer.
            commander.Draw().Execute();
            // Each drawing completed here is one step that a later Undo takes back.
            service.OnDrawingCompleted();
            return commander.ShapeDefinition;
        }

        [Fact]
        public void A_drawn_and_moved_shape_reaches_the_layer_and_undo_takes_it_back()
        {
            var layer = new RecordingLayer();
            var service = new DrawingService(layer);

            var rectangle = Draw(service, DrawType.Rectangle, 10);
            Assert.Equal(10, layer.Shapes[rectangle].X);

            var to = new Position { X = 50, Y = 60 };
            // The drag starts at the rectangle's own point and its move command is executed
            // explicitly, like the draw command in the helper.
            service.OnDragingStarted(new Position { X = 10, Y = 0 }, rectangle.ShapeId).Move(new Position { X = 10, Y = 0 }, to).Execute();
            service.OnDragingCompleted(to);
            Assert.Same(to, layer.Shapes[rectangle]);

            // The first undo reverts the move, putting the rectangle back at X 10; the second
            // removes the drawing, leaving the layer empty.
            service.Undo();
            Assert.Equal(10, layer.Shapes[rectangle].X);
            service.Undo();
            Assert.Empty(layer.Shapes);
        }

        [Fact]
        public void Undo_follows_the_history_after_a_new_shape_replaces_an_undone_one()
        {
            var layer = new RecordingLayer();
            var service = new DrawingService(layer);
            var arrow = Draw(service, DrawType.Arrow, 1);
            // The ellipse at X 2 is undone right away, and the text at X 3 is drawn after it.
            Draw(service, DrawType.Ellipses, 2);
            service.Undo();
            var text = Draw(service, DrawType.Text, 3);
            Assert.True(layer.Shapes.Keys.ToHashSet().SetEquals(new[] { arrow, text }));

            // Undo removes the text, the most recent step, and leaves only the arrow.
            service.Undo();
            Assert.Equal(arrow, layer.Shapes.Keys.Single());
            service.Undo();
            // After the arrow is undone, this extra undo must not bring back the ellipse undone
            // earlier, so the layer stays empty.
            service.Undo();
            Assert.Empty(layer.Shapes);
        }
    }
}
