/*
 * Drawing surface that the commands act on: for each shape kind it offers a draw method and a move
 * method that takes the target position, plus RemoveShape for any shape.
 */
using Lordavio.Client.Core.MarkUp.ShapeDefinition;

namespace Lordavio.Client.Core.MarkUp;
public interface ICxLayer
{
    void DrawEllipses(ShapeDefinitionBase shape);

    void DrawLine(ShapeDefinitionBase shape);

    void DrawText(ShapeDefinitionBase shape);

    void DrawRectangle(ShapeDefinitionBase shape);

    void DrawArrow(ShapeDefinitionBase shape);

    void MoveEllipses(ShapeDefinitionBase shape, Position moveTo);

    void MoveLine(ShapeDefinitionBase shape, Position moveTo);

    void MoveText(ShapeDefinitionBase shape, Position moveTo);

    void MoveRectangle(ShapeDefinitionBase shape, Position moveTo);

    void MoveArrow(ShapeDefinitionBase shape, Position moveTo);

    void RemoveShape(ShapeDefinitionBase shape);

    void DrawFreeHand(ShapeDefinitionBase shape);

    void MoveFreeHand(ShapeDefinitionBase shape, Position moveTo);
}
