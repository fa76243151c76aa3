using Lordavio.Client.Core.MarkUp.ShapeDefinition;

namespace Lordavio.Client.Core.MarkUp.ActionCommand;

/// <summary>
/// Draws a freehand stroke on the layer; undo takes the shape off again.
/// </summary>
public class DrawFreeHand : CommandBase
{
    public DrawFreeHand(ICxLayer cxLayer, ShapeDefinitionBase shape) : base(cxLayer, shape)
    {
    }

    public override void Execute()
    {
        CxLayer.DrawFreeHand(ShapeDefinition);
    }

    public override void Undo()
    {
        CxLayer.RemoveShape(ShapeDefinition);
    }
}
