/*
 * Text shape that carries the string to show.
 */
namespace Lordavio.Client.Core.MarkUp.ShapeDefinition;
public class TextDefintion : ShapeDefinitionBase
{
    public string Text { get; set; }
}
