/*
 * Holds the data every shape shares: id, position, size, stroke thickness and color.
 */
namespace Lordavio.Client.Core.MarkUp.ShapeDefinition;
public abstract class ShapeDefinitionBase
{
    public ShapeDefinitionBase()
    {
        // Ids come from the clock, so two shapes created within one tick share an id.
        ShapeId = DateTime.Now.Ticks;
    }

    public long ShapeId { get; private set; }

    public Position Position { get; set; }

    public float Thickness { get; set; }

    public ColorRGB Color { get; set; }

    public float Height { get; set; }

    public float Width { get; set; }
}
