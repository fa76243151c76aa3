/*
 * Ellipse shape that adds nothing to the base definition.
 */
namespace Lordavio.Client.Core.MarkUp.ShapeDefinition;
public class EllipsesDefintion : ShapeDefinitionBase
{
}
