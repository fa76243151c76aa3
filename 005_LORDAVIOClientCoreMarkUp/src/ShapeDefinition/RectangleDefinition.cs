/*
 * Rectangle shape that uses only the base position, size, stroke and color.
 */
namespace Lordavio.Client.Core.MarkUp.ShapeDefinition;
public class RectangleDefinition : ShapeDefinitionBase
{
}
