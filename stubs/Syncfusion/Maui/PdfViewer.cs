// Stand-in for the Syncfusion MAUI PDF viewer (Syncfusion.Maui.PdfViewer): SfPdfViewer loads a PDF
// from a stream, keeps it as DocumentSource with its page count and current page, raises
// DocumentLoaded once it is read and moves between pages.
// It draws no pages (a PDF renderer is not rebuilt); page images come from PdfToImageConverter.
using System.IO;
using Microsoft.Maui.Controls;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer
{
    public class SfPdfViewer : View
    {
        public object DocumentSource { get; private set; }

        public int PageCount { get; private set; }

        public int PageNumber { get; private set; }

        public double MaxZoomFactor { get; set; } = 4;

        public bool ShowToolbars { get; set; } = true;

        public bool ShowScrollHead { get; set; } = true;

        public event EventHandler<EventArgs> DocumentLoaded;

        /// <summary>Loads the PDF in the stream; a null stream unloads the current document.</summary>
        public void LoadDocument(Stream documentStream, string password = null)
        {
            DocumentSource = null;
            PageCount = 0;
            PageNumber = 0;
            if (documentStream == null)
                return;
            using (var document = new PdfLoadedDocument(documentStream))
                PageCount = document.Pages.Count;
            DocumentSource = documentStream;
            PageNumber = PageCount > 0 ? 1 : 0;
            DocumentLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Moves to a 1-based page; a number outside the document is ignored.</summary>
        public void GoToPage(int pageNumber)
        {
            if (pageNumber >= 1 && pageNumber <= PageCount)
                PageNumber = pageNumber;
        }
    }
}
