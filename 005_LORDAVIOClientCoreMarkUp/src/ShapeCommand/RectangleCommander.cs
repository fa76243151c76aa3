/*
 * Creates the draw and move commands for a rectangle from this commander's layer and definition;
 * the move command also records the drag start and end.
 */
using Lordavio.Client.Core.MarkUp.ActionCommand;

namespace Lordavio.Client.Core.MarkUp.ShapeCommand;
public class RectangleCommander : ShapeCommander
{
    public RectangleCommander(ICxLayer cxLayer) : base(cxLayer)
    {
    }

    public override CommandBase Draw()
    {
        return new DrawRectangle(_cxLayer, ShapeDefinition);
    }

    public override CommandBase Move(Position moveFrom, Position moveTo)
    {
        return new MoveRectangle(_cxLayer, ShapeDefinition) { MoveFrom = moveFrom, MoveTo = moveTo };
    }
}
