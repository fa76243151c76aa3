/*
 * Holds a color as three float channels: red, green and blue.
 */
namespace Lordavio.Client.Core.MarkUp;
public class ColorRGB
{
    public float R { get; set; }
    public float G { get; set; }
    public float B { get; set; }
}
