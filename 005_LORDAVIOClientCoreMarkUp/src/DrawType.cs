namespace Lordavio.Client.Core.MarkUp;

/// <summary>
/// Only Rectangle, Ellipses, Text, Arrow and FreeHand get a commander in DrawingService.
/// </summary>
public enum DrawType
{
    Rectangle,
    Ellipses,
    Text,
    Arrow,
    Line,
    CallOut,
    Pin,
    Pan,
    FreeHand,
    QRCode
}
