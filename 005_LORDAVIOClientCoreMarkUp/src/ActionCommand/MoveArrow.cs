using Lordavio.Client.Core.MarkUp.ShapeDefinition;

namespace Lordavio.Client.Core.MarkUp.ActionCommand;

/// <summary>
/// Moves an arrow from MoveFrom to MoveTo; undo moves it back to MoveFrom.
/// </summary>
public class MoveArrow : CommandBase
{
    public MoveArrow(ICxLayer cxLayer, ShapeDefinitionBase shape) : base(cxLayer, shape)
    {
    }

    public Position MoveFrom { get; set; }

    public Position MoveTo { get; set; }

    public override void Execute()
    {
        CxLayer.MoveArrow(ShapeDefinition, MoveTo);
    }

    public override void Undo()
    {
        CxLayer.MoveArrow(ShapeDefinition, MoveFrom);
    }
}
