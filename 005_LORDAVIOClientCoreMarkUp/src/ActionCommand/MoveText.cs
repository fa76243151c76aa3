using Lordavio.Client.Core.MarkUp.ShapeDefinition;

namespace Lordavio.Client.Core.MarkUp.ActionCommand;

/// <summary>
/// Moves a text from MoveFrom to MoveTo; undo moves it back to MoveFrom.
/// </summary>
public class MoveText : CommandBase
{
    public MoveText(ICxLayer cxLayer, ShapeDefinitionBase shape) : base(cxLayer, shape)
    {
    }

    public Position MoveFrom { get; set; }

    public Position MoveTo { get; set; }

    public override void Execute()
    {
        CxLayer.MoveText(ShapeDefinition, MoveTo);
    }

    public override void Undo()
    {
        CxLayer.MoveText(ShapeDefinition, MoveFrom);
    }
}
