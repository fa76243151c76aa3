using Lordavio.Client.Core.MarkUp.ShapeDefinition;

namespace Lordavio.Client.Core.MarkUp.ActionCommand;

/// <summary>
/// Draws an arrow on the layer; undo takes the shape off again.
/// </summary>
public class DrawArrow : CommandBase
{
    public DrawArrow(ICxLayer cxLayer, ShapeDefinitionBase shape) : base(cxLayer, shape)
    {
    }

    public override void Execute()
    {
        CxLayer.DrawArrow(ShapeDefinition);
    }

    public override void Undo()
    {
        CxLayer.RemoveShape(ShapeDefinition);
    }
}
