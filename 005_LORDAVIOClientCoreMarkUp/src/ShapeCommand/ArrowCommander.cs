/*
 * Creates the draw and move commands for an arrow and passes this commander's layer and shape
 * definition to both; the move command also gets both ends of the drag.
 */
using Lordavio.Client.Core.MarkUp.ActionCommand;

namespace Lordavio.Client.Core.MarkUp.ShapeCommand;
public class ArrowCommander : ShapeCommander
{
    public ArrowCommander(ICxLayer cxLayer) : base(cxLayer)
    {
    }

    public override CommandBase Draw()
    {
        return new DrawArrow(_cxLayer, ShapeDefinition);
    }

    public override CommandBase Move(Position moveFrom, Position moveTo)
    {
        return new MoveArrow(_cxLayer, ShapeDefinition) { MoveFrom = moveFrom, MoveTo = moveTo };
    }
}
