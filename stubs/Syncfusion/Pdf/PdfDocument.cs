// Stand-in for the Syncfusion PDF library (Syncfusion.Pdf, Syncfusion.Pdf.Parsing): PdfDocument, the
// PDF that the Office converters hand back, saved with the pages and text it was given; and
// PdfLoadedDocument, an existing PDF opened from a stream, with its pages and their sizes. The PDF
// files are read and written with the PdfPig package; nothing is rendered.
using System.Drawing;
using System.IO;
using System.Linq;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace Syncfusion.Pdf
{
    public class PdfPageBase
    {
        internal PdfPageBase(SizeF size)
        {
            Size = size;
        }

        /// <summary>The page size in points.</summary>
        public SizeF Size { get; }

        internal List<string> Lines { get; } = new List<string>();
    }

    public class PdfDocument : IDisposable
    {
        private const float Margin = 40;
        private const float FontSize = 10;
        private const float Leading = 14;

        /// <summary>A4 in points.</summary>
        internal static readonly SizeF A4 = new SizeF(595, 842);

        private readonly List<PdfPageBase> _pages = new List<PdfPageBase>();

        /// <summary>
        /// Adds pages of the given size holding the paragraphs, wrapped to the page width and flowed
        /// onto as many pages as they fill; at least one page is added.
        /// </summary>
        internal void AddPages(SizeF size, IEnumerable<string> paragraphs)
        {
            var charsPerLine = Math.Max(10, (int)((size.Width - 2 * Margin) / (FontSize * 0.5f)));
            var linesPerPage = Math.Max(1, (int)((size.Height - 2 * Margin) / Leading));
            var page = new PdfPageBase(size);
            _pages.Add(page);
            foreach (var line in paragraphs.SelectMany(p => Wrap(p ?? string.Empty, charsPerLine)))
            {
                if (page.Lines.Count == linesPerPage)
                {
                    page = new PdfPageBase(size);
                    _pages.Add(page);
                }
                page.Lines.Add(line);
            }
        }

        public void Save(Stream stream)
        {
            using (var builder = new PdfDocumentBuilder())
            {
                var font = builder.AddStandard14Font(Standard14Font.Helvetica);
                foreach (var page in _pages)
                {
                    var pageBuilder = builder.AddPage(page.Size.Width, page.Size.Height);
                    var y = page.Size.Height - Margin - FontSize;
                    foreach (var line in page.Lines)
                    {
                        pageBuilder.AddText(Printable(line), FontSize, new PdfPoint(Margin, y), font);
                        y -= Leading;
                    }
                }
                var bytes = builder.Build();
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        public void Close()
        {
            _pages.Clear();
        }

        public void Dispose()
        {
            Close();
        }

        private static IEnumerable<string> Wrap(string paragraph, int width)
        {
            var line = string.Empty;
            foreach (var word in paragraph.Split(' '))
            {
                if (line.Length > 0 && line.Length + 1 + word.Length > width)
                {
                    yield return line;
                    line = string.Empty;
                }
                line = line.Length == 0 ? word : line + " " + word;
            }
            yield return line;
        }

        /// <summary>The standard Helvetica font is written for plain ASCII; other characters become '?'.</summary>
        private static string Printable(string text)
        {
            return new string(text.Select(c => c >= ' ' && c <= '~' ? c : '?').ToArray());
        }
    }
}

namespace Syncfusion.Pdf.Parsing
{
    public class PdfLoadedPageCollection
    {
        private readonly List<PdfPageBase> _pages;

        internal PdfLoadedPageCollection(List<PdfPageBase> pages)
        {
            _pages = pages;
        }

        public PdfPageBase this[int index] => _pages[index];

        public int Count => _pages.Count;
    }

    public class PdfLoadedDocument : IDisposable
    {
        /// <summary>Reads the PDF in the stream from its start; the stream is left open.</summary>
        public PdfLoadedDocument(Stream file)
        {
            if (file.CanSeek)
                file.Position = 0;
            var bytes = new MemoryStream();
            file.CopyTo(bytes);
            using (var document = UglyToad.PdfPig.PdfDocument.Open(bytes.ToArray()))
            {
                Pages = new PdfLoadedPageCollection(document.GetPages().Select(p => new PdfPageBase(new SizeF((float)p.Width, (float)p.Height))).ToList());
            }
        }

        public PdfLoadedPageCollection Pages { get; }

        public void Close()
        {
        }

        public void Dispose()
        {
            Close();
        }
    }
}
