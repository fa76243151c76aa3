/*
 * Creates the draw and move commands for a freehand stroke from this commander's layer and
 * definition; the move command also records the drag start and end.
 */
using Lordavio.Client.Core.MarkUp.ActionCommand;

namespace Lordavio.Client.Core.MarkUp.ShapeCommand;
public class FreeHandCommander : ShapeCommander
{
    public FreeHandCommander(ICxLayer cxLayer) : base(cxLayer)
    {
    }

    public override CommandBase Draw()
    {
        return new DrawFreeHand(_cxLayer, ShapeDefinition);
    }

    public override CommandBase Move(Position moveFrom, Position moveTo)
    {
        return new MoveFreeHand(_cxLayer, ShapeDefinition) { MoveFrom = moveFrom, MoveTo = moveTo };
    }
}
