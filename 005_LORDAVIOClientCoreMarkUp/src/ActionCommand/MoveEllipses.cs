using Lordavio.Client.Core.MarkUp.ShapeDefinition;

namespace Lordavio.Client.Core.MarkUp.ActionCommand;

/// <summary>
/// Moves an ellipse from MoveFrom to MoveTo; undo moves it back to MoveFrom.
/// </summary>
public class MoveEllipses : CommandBase
{
    public MoveEllipses(ICxLayer cxLayer, ShapeDefinitionBase shape) : base(cxLayer, shape)
    {
    }

    public Position MoveFrom { get; set; }

    public Position MoveTo { get; set; }

    public override void Execute()
    {
        CxLayer.MoveEllipses(ShapeDefinition, MoveTo);
    }

    public override void Undo()
    {
        CxLayer.MoveEllipses(ShapeDefinition, MoveFrom);
    }
}
