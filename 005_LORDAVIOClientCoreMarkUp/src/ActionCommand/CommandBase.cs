/*
 * Base for undoable actions: each command keeps the layer and shape it acts on, fixed at
 * construction, and implements Execute and Undo.
 */
using Lordavio.Client.Core.MarkUp.ShapeDefinition;

namespace Lordavio.Client.Core.MarkUp.ActionCommand;

public abstract class CommandBase
{
    public CommandBase(ICxLayer cxLayer, ShapeDefinitionBase shape)
    {
        CxLayer = cxLayer;
        ShapeDefinition = shape;
    }
    public ICxLayer CxLayer { get; private set; }

    public ShapeDefinitionBase ShapeDefinition { get; private set; }

    public abstract void Execute();

    public abstract void Undo();
}
