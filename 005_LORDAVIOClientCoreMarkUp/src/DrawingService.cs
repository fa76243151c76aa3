/*
 * Turns pointer gestures into shape commands and records them for undo. OnDrawingStarted builds a
 * commander for the tool and seeds its definition with the start point and current stroke
 * settings. OnDrawingCompleted then keeps that commander and records its draw command. A drag
 * finds a kept commander by shape id and records a move from the drag start to its end.
 * SelectedShapeCommander and _beginPoint carry state from each start call to its completion, so
 * the two must be called as a pair.
 */
using Lordavio.Client.Core.MarkUp.ShapeCommand;
using Lordavio.Client.Core.MarkUp.ShapeDefinition;

namespace Lordavio.Client.Core.MarkUp;
public class DrawingService
{
    private readonly CommandManager _commandManager = new();
    /// <summary>
    /// Holds every completed drawing and is searched by shape id when a drag starts.
    /// </summary>
    private IList<ShapeCommander> _shapeCommanderList = new List<ShapeCommander>();

    private ICxLayer _cxLayer;
    private Position _beginPoint;

    public float StrokeThickness { get; set; }
    public ColorRGB StrokeColor { get; set; }

    public ShapeCommander? SelectedShapeCommander { get; set; }

    public DrawingService(ICxLayer cxLayer)
    {
        _cxLayer = cxLayer;
        StartDrawing();
    }

    /// <summary>
    /// Clears only the undo history, so kept commanders can still be found for dragging.
    /// </summary>
    public void StartDrawing()
    {
        _commandManager.StartDraw();
    }

    public ShapeCommander? OnDrawingStarted(Position beginPoint, DrawType drawType)
    {
        _beginPoint = beginPoint;

        SelectedShapeCommander = GetShapeCommand(drawType);

        // Tools with no commander, such as Line or Pin, leave SelectedShapeCommander null, so the
        // matching completion call does nothing.
        if (SelectedShapeCommander is null) return null;

        SelectedShapeCommander.ShapeDefinition.Position = beginPoint;
        SelectedShapeCommander.ShapeDefinition.Thickness = StrokeThickness;
        SelectedShapeCommander.ShapeDefinition.Color = StrokeColor;

        return SelectedShapeCommander;
    }

    public void OnDrawingCompleted()
    {
        if (SelectedShapeCommander is null) return;

        _shapeCommanderList.Add(SelectedShapeCommander);
        _commandManager.AddToCommandList(SelectedShapeCommander.Draw());
    }

    public ShapeCommander? OnDragingStarted(Position startPosition, long shapeId)
    {
        _beginPoint = startPosition;

        // Returns null when no kept shape has this id; if ids repeat, the first match wins.
        SelectedShapeCommander = _shapeCommanderList.FirstOrDefault(x => x.ShapeDefinition.ShapeId == shapeId);

        return SelectedShapeCommander;
    }

    public void OnDragingCompleted(Position position)
    {
        if (SelectedShapeCommander is null) return;

        _commandManager.AddToCommandList(SelectedShapeCommander.Move(_beginPoint, position));
    }

    private ShapeCommander? GetShapeCommand(DrawType drawType)
    {
        // Enum aliases share their values, so Circle reaches the Ellipses case and RECT reaches
        // Rectangle.
        switch (drawType)
        {
            case DrawType.Rectangle: return new RectangleCommander(_cxLayer) { ShapeDefinition = new RectangleDefinition() };
            case DrawType.Arrow: return new ArrowCommander(_cxLayer) { ShapeDefinition = new ArrowDefinition() };
            case DrawType.Ellipses: return new EllipsesCommander(_cxLayer) { ShapeDefinition = new EllipsesDefintion() };
            case DrawType.Text: return new TextCommander(_cxLayer) { ShapeDefinition = new TextDefintion() };
            case DrawType.FreeHand: return new FreeHandCommander(_cxLayer) { ShapeDefinition = new FreeHandDefintion() };
            default: return null;
        }
    }

    public void Undo()
    {
        var command = _commandManager.Undo();

        if (command is null) return;

        command.Undo();
    }
}
