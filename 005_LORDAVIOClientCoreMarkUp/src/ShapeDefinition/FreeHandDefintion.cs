/*
 * Freehand shape with a start point and a move-to point.
 */
namespace Lordavio.Client.Core.MarkUp.ShapeDefinition;

public class FreeHandDefintion : ShapeDefinitionBase
{
    public Position Start { get; set; }
    public Position MoveTo { get; set; }
}
