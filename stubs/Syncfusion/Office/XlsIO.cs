// Stand-in for the Syncfusion Excel library and its renderer (Syncfusion.XlsIO,
// Syncfusion.XlsIORenderer): a workbook opened from a stream with its worksheets, page setup and
// range, and XlsIORenderer.ConvertToImage, the worksheet preview 001's AttachmentHelper asks for.
// XLSX workbooks are read (their sheet list). A renderer is not rebuilt: ConvertToImage refuses
// with NotSupportedException, and the caller keeps the source file.
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace Syncfusion.XlsIO
{
    public enum ExcelPageOrientation
    {
        Portrait,
        Landscape,
    }

    public enum ExportImageFormat
    {
        Jpeg,
        Png,
    }

    public enum ScalingMode
    {
        Normal,
        Best,
    }

    public enum GridLinesDisplayStyle
    {
        Auto,
        Visible,
        Invisible,
    }

    public enum LayoutOptions
    {
        Automatic,
        NoScaling,
        FitSheetOnOnePage,
        FitAllColumnsOnOnePage,
        FitAllRowsOnOnePage,
        CustomScaling,
    }

    public class ExportImageOptions
    {
        public ExportImageFormat ImageFormat { get; set; }

        public ScalingMode ScalingMode { get; set; }
    }

    public interface IApplication
    {
        IWorkbooks Workbooks { get; }
    }

    public interface IWorkbooks
    {
        IWorkbook Open(Stream stream);
    }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }
    }

    public interface IWorksheets
    {
        IWorksheet this[int index] { get; }
    }

    public interface IWorksheet
    {
        string Name { get; }

        IPageSetup PageSetup { get; }

        IRange Range { get; }
    }

    public interface IPageSetup
    {
        ExcelPageOrientation Orientation { get; set; }
    }

    public interface IRange
    {
        IWorksheet Worksheet { get; }
    }

    public class ExcelEngine : IDisposable
    {
        public IApplication Excel { get; } = new Application();

        public void Dispose()
        {
        }

        private class Application : IApplication, IWorkbooks
        {
            public IWorkbooks Workbooks => this;

            public IWorkbook Open(Stream stream)
            {
                XDocument workbook;
                try
                {
                    using (var package = new ZipArchive(stream, ZipArchiveMode.Read, true))
                    using (var part = package.GetEntry("xl/workbook.xml").Open())
                        workbook = XDocument.Load(part);
                }
                catch (InvalidDataException)
                {
                    // A stream that is not a ZIP package ends here as NotSupportedException,
                    // whereas the library also opens workbooks in the binary XLS format.
                    throw new NotSupportedException("The stand-in reads workbooks in the XLSX format only.");
                }
                XNamespace x = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
                return new Workbook(workbook.Descendants(x + "sheet").Select(s => (IWorksheet)new Sheet((string)s.Attribute("name"))).ToList());
            }
        }

        private class Workbook : IWorkbook, IWorksheets
        {
            private readonly List<IWorksheet> _sheets;

            public Workbook(List<IWorksheet> sheets)
            {
                _sheets = sheets;
            }

            public IWorksheets Worksheets => this;

            public IWorksheet this[int index] => _sheets[index];
        }

        private class Sheet : IWorksheet, IPageSetup, IRange
        {
            public Sheet(string name)
            {
                Name = name;
            }

            public string Name { get; }

            public IPageSetup PageSetup => this;

            public IRange Range => this;

            /// <summary>
            /// In this stub the orientation is only stored and changes nothing, since no page is
            /// laid out or rendered; in the library it sets the page orientation used when the
            /// sheet is printed or exported.
            /// </summary>
            public ExcelPageOrientation Orientation { get; set; }

            public IWorksheet Worksheet => this;
        }
    }
}

namespace Syncfusion.XlsIORenderer
{
    using Syncfusion.XlsIO;

    public class XlsIORendererSettings
    {
        public GridLinesDisplayStyle DisplayGridLines { get; set; }

        public global::Syncfusion.XlsIO.LayoutOptions LayoutOptions { get; set; }
    }

    public class XlsIORenderer
    {
        public void ConvertToImage(IRange range, ExportImageOptions imageOptions, Stream outputStream)
        {
            throw new NotSupportedException("The stand-in does not render worksheets to images.");
        }
    }
}
