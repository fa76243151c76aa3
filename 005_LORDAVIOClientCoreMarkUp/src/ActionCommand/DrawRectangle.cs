using Lordavio.Client.Core.MarkUp.ShapeDefinition;

namespace Lordavio.Client.Core.MarkUp.ActionCommand;

/// <summary>
/// Draws a rectangle on the layer; undo takes the shape off again.
/// </summary>
public class DrawRectangle : CommandBase
{
    public DrawRectangle(ICxLayer cxLayer, ShapeDefinitionBase shape) : base(cxLayer, shape)
    {
    }

    public override void Execute()
    {
        CxLayer.DrawRectangle(ShapeDefinition);
    }

    public override void Undo()
    {
        CxLayer.RemoveShape(ShapeDefinition);
    }
}
