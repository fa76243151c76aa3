using Lordavio.Client.Core.MarkUp.ShapeDefinition;

namespace Lordavio.Client.Core.MarkUp.ActionCommand;

/// <summary>
/// Moves a rectangle from MoveFrom to MoveTo; undo moves it back to MoveFrom.
/// </summary>
public class MoveRectangle : CommandBase
{
    public MoveRectangle(ICxLayer cxLayer, ShapeDefinitionBase shape) : base(cxLayer, shape)
    {
    }

    public Position MoveFrom { get; set; }

    public Position MoveTo { get; set; }

    public override void Execute()
    {
        CxLayer.MoveRectangle(ShapeDefinition, MoveTo);
    }

    public override void Undo()
    {
        CxLayer.MoveRectangle(ShapeDefinition, MoveFrom);
    }
}
