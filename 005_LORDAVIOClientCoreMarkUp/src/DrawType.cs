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
    QRCode,
    // The names 011's drawing viewer uses: other spellings of the members above, and the tools it adds.
    RECT = Rectangle,
    ELLIPSE = Ellipses,
    Ellipse = Ellipses,
    Circle = Ellipses,
    TEXT = Text,
    InputField = Text,
    ARROW = Arrow,
    SNAP = Pin,
    Freehand = FreeHand,
    Pencil = FreeHand,
    Pen = FreeHand,
    QRCODE = QRCode,
    MoveText,
    Move = MoveText,
    Cloud,
    Scrabble
}
