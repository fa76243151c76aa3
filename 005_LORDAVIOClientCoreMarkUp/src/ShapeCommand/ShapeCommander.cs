/*
 * Base for per-shape factories that build draw and move commands against one layer and one shape
 * definition. ShapeId, Text, Focused and MoveTo are stored here apart from the definition's own
 * values.
 */
using Lordavio.Client.Core.MarkUp.ActionCommand;
using Lordavio.Client.Core.MarkUp.ShapeDefinition;

namespace Lordavio.Client.Core.MarkUp.ShapeCommand;

public abstract class ShapeCommander
{
    protected ICxLayer _cxLayer;

    public abstract CommandBase Draw();

    public abstract CommandBase Move(Position moveFrom, Position moveTo);

    public long ShapeId { get; set; }

    public string Text { get; set; }

    public bool Focused { get; set; }

    public Position MoveTo { get; set; }

    public ShapeDefinitionBase ShapeDefinition { get; set; }

    public ShapeCommander(ICxLayer cxLayer)
    {
        _cxLayer = cxLayer;
    }
}
