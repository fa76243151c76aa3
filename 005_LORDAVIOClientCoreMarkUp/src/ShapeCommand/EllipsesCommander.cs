/*
 * Creates the draw and move commands for an ellipse from this commander's layer and definition;
 * the move command also records the drag start and end.
 */
using Lordavio.Client.Core.MarkUp.ActionCommand;

namespace Lordavio.Client.Core.MarkUp.ShapeCommand;
public class EllipsesCommander : ShapeCommander
{
    public EllipsesCommander(ICxLayer cxLayer) : base(cxLayer)
    {
    }

    public override CommandBase Draw()
    {
        return new DrawEllipses(_cxLayer, ShapeDefinition);
    }

    public override CommandBase Move(Position moveFrom, Position moveTo)
    {
        return new MoveEllipses(_cxLayer, ShapeDefinition) { MoveFrom = moveFrom, MoveTo = moveTo };
    }
}
