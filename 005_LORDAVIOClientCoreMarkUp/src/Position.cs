/*
 * A point with float X and Y coordinates.
 */
namespace Lordavio.Client.Core.MarkUp;
public class Position
{
    public float X { get; set; }
    public float Y { get; set; }
}
