/*
 * Plain data classes that mirror an annotation document. A shape annotation and a text annotation
 * each keep their attributes as nullable strings and share PdfRect for their bounds, and the text
 * annotation adds a DefaultStyle. PdfAnnotation holds its shape entries as an untyped object
 * array, so callers must convert each element themselves. Nothing here parses or validates, so any
 * absent value is null.
 */
namespace LORDAVIO.Client.Android
{
    internal class ShapeAnnotation
    {
        public string? type { get; set; }

        public string? page { get; set; }

        public string? start { get; set; }

        public string? end { get; set; }

        public string? color { get; set; }

        public string? flags { get; set; }

        public string? head { get; set; }

        public string? tail { get; set; }

        public string? width { get; set; }

        public string? IT { get; set; }

        public string? gesture { get; set; }

        public string? leaderExtend { get; set; }

        public string? leaderLength { get; set; }

        public PdfRect? rect { get; set; }
    }

    /// <summary>
    /// PdfAnnotation
    /// </summary>
    internal class PdfAnnotation
    {
        public object[]? shapeAnnotation { get; set; }
    }

    /// <summary>
    /// PdfRect
    /// </summary>
    internal class PdfRect
    {
        /// <summary>
        /// Coordinates and sizes are kept as text, so callers must parse them before any
        /// arithmetic, and a missing or non-numeric value will only surface at that point.
        /// </summary>
        public string? x { get; set; }

        public string? y { get; set; }

        public string? width { get; set; }

        public string? height { get; set; }
    }

    /// <summary>
    /// DefaultStyle
    /// </summary>
    internal class DefaultStyle
    {
        public string? font { get; set; }

        public string? style { get; set; }

        public string? _x0020_color { get; set; }
    }

    /// <summary>
    /// PdfTextAnnotation
    /// </summary>
    internal class TextAnnotation
    {
        public string? type { get; set; }

        public string? page { get; set; }

        public string? flags { get; set; }

        public string? color { get; set; }

        public string? interior_color { get; set; }

        public string? border { get; set; }

        public string? defaultappearance { get; set; }

        public string? q { get; set; }

        public string? IT { get; set; }

        public string? head { get; set; }

        public string? contents { get; set; }

        public PdfRect? rect { get; set; }

        public DefaultStyle? defaultStyle { get; set; }
    }
}
