using Lordavio.Client.Core.MarkUp.ShapeDefinition;

namespace Lordavio.Client.Core.MarkUp.ActionCommand;

/// <summary>
/// Draws an ellipse on the layer; undo takes the shape off again.
/// </summary>
public class DrawEllipses : CommandBase
{
    public DrawEllipses(ICxLayer cxLayer, ShapeDefinitionBase shape) : base(cxLayer, shape)
    {
    }

    public override void Execute()
    {
        CxLayer.DrawEllipses(ShapeDefinition);
    }

    public override void Undo()
    {
        CxLayer.RemoveShape(ShapeDefinition);
    }
}
