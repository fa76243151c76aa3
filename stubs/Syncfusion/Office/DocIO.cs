// Stand-in for the Syncfusion Word library and its PDF renderer (Syncfusion.DocIO.DLS,
// Syncfusion.DocIORenderer): a WordDocument opened from a stream, and DocIORenderer.ConvertToPDF,
// the Word-to-PDF preview 001's AttachmentHelper makes. A renderer is not rebuilt: the PDF holds the
// document's paragraphs as plain text on A4 pages. DOCX files are read (their word/document.xml);
// the old binary DOC format is not.
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Syncfusion.Pdf;

namespace Syncfusion.DocIO.DLS
{
    // FormatType sits here, not in Syncfusion.DocIO, because the caller imports only this namespace.
    public enum FormatType
    {
        Automatic,
        Doc,
        Docx,
    }

    public class WordDocument : IDisposable
    {
        internal List<string> Paragraphs { get; } = new List<string>();

        public void Open(Stream stream, FormatType formatType)
        {
            if (formatType == FormatType.Doc)
                throw new NotSupportedException("The stand-in reads Word documents in the DOCX format only.");
            XDocument body;
            try
            {
                using (var package = new ZipArchive(stream, ZipArchiveMode.Read, true))
                using (var part = package.GetEntry("word/document.xml").Open())
                    body = XDocument.Load(part);
            }
            catch (InvalidDataException)
            {
                throw new NotSupportedException("The stand-in reads Word documents in the DOCX format only.");
            }
            XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            Paragraphs.Clear();
            Paragraphs.AddRange(body.Descendants(w + "p").Select(p => string.Concat(p.Descendants(w + "t").Select(t => t.Value))));
        }

        public void Dispose()
        {
            Paragraphs.Clear();
        }
    }
}

namespace Syncfusion.DocIORenderer
{
    public class DocIORendererSettings
    {
        public bool EmbedCompleteFonts { get; set; }
    }

    public class DocIORenderer : IDisposable
    {
        public DocIORendererSettings Settings { get; } = new DocIORendererSettings();

        public PdfDocument ConvertToPDF(global::Syncfusion.DocIO.DLS.WordDocument wordDocument)
        {
            var pdf = new PdfDocument();
            pdf.AddPages(PdfDocument.A4, wordDocument.Paragraphs);
            return pdf;
        }

        public void Dispose()
        {
        }
    }
}
