using Lordavio.Client.Core.MarkUp.ShapeDefinition;

namespace Lordavio.Client.Core.MarkUp.ActionCommand;

/// <summary>
/// Moves a freehand stroke from MoveFrom to MoveTo; undo moves it back to MoveFrom.
/// </summary>
public class MoveFreeHand : CommandBase
{
    public MoveFreeHand(ICxLayer cxLayer, ShapeDefinitionBase shape) : base(cxLayer, shape)
    {
    }

    public Position MoveFrom { get; set; }

    public Position MoveTo { get; set; }

    public override void Execute()
    {
        CxLayer.MoveFreeHand(ShapeDefinition, MoveTo);
    }

    public override void Undo()
    {
        CxLayer.MoveFreeHand(ShapeDefinition, MoveFrom);
    }
}
