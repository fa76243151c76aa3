/*
 * Arrow shape with start and end points and two arrowhead size fields, each defaulting to 10.
 */
namespace Lordavio.Client.Core.MarkUp.ShapeDefinition;
public class ArrowDefinition : ShapeDefinitionBase
{
    public Position Start { get; set; }
    public Position End { get; set; }
    public float ArrowLength = 10f;
    public float Arrowwidth = 10f;
}
