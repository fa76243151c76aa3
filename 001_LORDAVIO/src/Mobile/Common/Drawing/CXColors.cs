/*
 * Supplies the app's fixed colour palette as static MAUI colours. Each one is built from a hex
 * string on every read and passed through a dark-mode switch, and because that switch is held at
 * false, the light value is the one returned.
 */
using Microsoft.Maui.Graphics;

namespace LORDAVIO.Mobile.Common.Drawing;

public class CXColors
{
    /// <summary>
    /// This is a constant false, so each getter below returns its first, light value, and DarkColor
    /// hands back its input unchanged.
    /// </summary>
    static bool IsDarkModel => false;

    public static Color DarkColor(Color color, bool useBlackInDark = false)
    {
        if (!IsDarkModel)
            return color;

        // In the dark branch, the colour is shifted 0.2 lower in luminosity on the 0 to 1 scale
        // that MAUI uses.
        return color.AddLuminosity(-0.2f);
    }

    public static Color CXBlue => DarkColor(Color.FromArgb("#0067B1"));
    public static Color CXGray => DarkColor(Color.FromArgb("#EFEFEF"));
    public static Color CXButtonGray => DarkColor(Color.FromArgb("#C4C4C4"));
    public static Color CXDarkGray =>  DarkColor(Color.FromArgb("#D9D9D9"));
    public static Color CXHighlightYellow => DarkColor(Color.FromArgb("#F6D581"));
    public static Color White => Color.FromArgb("#FFFFFF");

    public static Color SystemBlack
    {
        get
        {
            if (!IsDarkModel)
                return Color.FromArgb("#000000");
            else
                return Color.FromArgb("#FFFFFF");
        }
    }

    public static Color SystemWhite
    {
        get
        {
            if (!IsDarkModel)
                return Color.FromArgb("#FFFFFF");
            else
                return Color.FromArgb("#000000");
        }
    }

    public static Color SystemGray
    {
        get
        {
            if (!IsDarkModel)
                return Color.FromArgb("#808080");
            else
                return Color.FromArgb("#FFFFFF");
        }
    }
}
