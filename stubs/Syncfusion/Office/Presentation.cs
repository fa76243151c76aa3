// Stand-in for the Syncfusion PowerPoint library and its PDF renderer (Syncfusion.Presentation,
// Syncfusion.PresentationRenderer): Presentation.Open, and PresentationToPdfConverter.Convert, the
// slides-to-PDF preview 001's AttachmentHelper makes. A renderer is not rebuilt: each slide becomes a
// PDF page of the slide size holding the slide's text. PPTX files are read; the old binary PPT
// format is not.
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Syncfusion.Pdf;

namespace Syncfusion.Presentation
{
    public interface IPresentation : IDisposable
    {
    }

    public class Presentation : IPresentation
    {
        /// <summary>Slide size in points.</summary>
        internal System.Drawing.SizeF SlideSize { get; private set; } = new System.Drawing.SizeF(720, 540);

        /// <summary>Each slide's paragraphs, in slide order.</summary>
        internal List<List<string>> Slides { get; } = new List<List<string>>();

        public static IPresentation Open(string fileName)
        {
            XNamespace a = "http://schemas.openxmlformats.org/drawingml/2006/main";
            XNamespace p = "http://schemas.openxmlformats.org/presentationml/2006/main";
            var presentation = new Presentation();
            try
            {
                using (var package = ZipFile.OpenRead(fileName))
                {
                    using (var part = package.GetEntry("ppt/presentation.xml").Open())
                    {
                        var size = XDocument.Load(part).Descendants(p + "sldSz").FirstOrDefault();
                        if (size != null) // EMU: 12700 to a point
                            presentation.SlideSize = new System.Drawing.SizeF((float)(long)size.Attribute("cx") / 12700, (float)(long)size.Attribute("cy") / 12700);
                    }
                    var slides = package.Entries.Where(e => Regex.IsMatch(e.FullName, @"^ppt/slides/slide\d+\.xml$"))
                                                .OrderBy(e => int.Parse(Regex.Match(e.FullName, @"\d+").Value));
                    foreach (var slide in slides)
                    {
                        using (var part = slide.Open())
                            presentation.Slides.Add(XDocument.Load(part).Descendants(a + "p").Select(x => string.Concat(x.Descendants(a + "t").Select(t => t.Value))).ToList());
                    }
                }
            }
            catch (InvalidDataException)
            {
                throw new NotSupportedException("The stand-in reads presentations in the PPTX format only.");
            }
            return presentation;
        }

        public void Dispose()
        {
            Slides.Clear();
        }
    }
}

namespace Syncfusion.PresentationRenderer
{
    public static class PresentationToPdfConverter
    {
        public static PdfDocument Convert(global::Syncfusion.Presentation.IPresentation presentation)
        {
            var source = (global::Syncfusion.Presentation.Presentation)presentation;
            var pdf = new PdfDocument();
            foreach (var slide in source.Slides)
                pdf.AddPages(source.SlideSize, slide);
            return pdf;
        }
    }
}
