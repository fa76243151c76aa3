using Lordavio.Client.Core.MarkUp.ShapeDefinition;

namespace Lordavio.Client.Core.MarkUp.ActionCommand;

/// <summary>
/// Draws a text on the layer; undo takes the shape off again.
/// </summary>
public class DrawText : CommandBase
{
    public DrawText(ICxLayer cxLayer, ShapeDefinitionBase shape) : base(cxLayer, shape)
    {
    }

    public override void Execute()
    {
        CxLayer.DrawText(ShapeDefinition);
    }

    public override void Undo()
    {
        CxLayer.RemoveShape(ShapeDefinition);
    }
}
