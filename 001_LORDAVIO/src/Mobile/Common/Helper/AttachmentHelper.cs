/*
 * Turns Word, Excel and PowerPoint attachments into something the app can display, using
 * Syncfusion: Word and PowerPoint files become PDFs, and the first Excel worksheet becomes a JPEG.
 * ConvertMSOfficeFile runs on a background task and picks a converter by file extension. It
 * returns a success flag and the path to show, which is the converted file or, if nothing was
 * converted, the original path. Each converter writes its output next to the source and skips the
 * work when that output already exists, so earlier results are reused. AttachemntFormat builds a
 * per-page jpg name that still holds a "({0})" placeholder to fill in later.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using Syncfusion.DocIO.DLS;
using Syncfusion.DocIORenderer;
using Syncfusion.Pdf;
using Syncfusion.Presentation;
using Syncfusion.PresentationRenderer;
using Syncfusion.XlsIO;
using Syncfusion.XlsIORenderer;
using System;
using System.IO;
using System.Threading.Tasks;

namespace LORDAVIO.Mobile.Common.Helper
{
    public class AttachmentHelper
    {
        /// <summary>
        /// Define converting msoffice file:{DOC,DOCX,XLS,XLSX,PPT,PPTX}
        /// </summary>
        public static async Task<Tuple<bool, string>> ConvertMSOfficeFile(string filePath)
        {
            // Task.Run moves the blocking Syncfusion conversion off the caller's thread; the
            // caller only awaits the tuple.
            return await Task.Run(() =>
            {
                // A null or empty path returns (false, filePath) without touching the disk.
                if (string.IsNullOrEmpty(filePath))
                    return new Tuple<bool, string>(false, filePath);
                // Path.GetExtension gives ".docx", and trimming the dot leaves "docx", which is
                // the form IsMsOfficeFile and the switch below receive.
                var extension = Path.GetExtension(filePath).TrimStart('.');
                if (DrawingCommon.IsMsOfficeFile(extension))
                {
                    // Upper-casing makes the match case-insensitive, so "Docx" and "DOCX" both
                    // reach the Word branch.
                    switch (extension.ToUpper())
                    {
                        case "DOC":
                        case "DOCX":
                            if (ConvertDoc(filePath, out string docFilePath))
                                return new Tuple<bool, string>(true, docFilePath);
                            // When a conversion fails, break falls through to the final return,
                            // which reports false with the original path.
                            break;
                        case "XLS":
                        case "XLSX":
                            if (ConvertExcel(filePath, out string excelFilePath))
                                return new Tuple<bool, string>(true, excelFilePath);
                            break;
                        case "PPT":
                        case "PPTX":
                            if (ConvertPpt(filePath, out string pptFilePath))
                                return new Tuple<bool, string>(true, pptFilePath);
                            break;
                        default:
                            break;
                    }
                }
                // Reached for files that are not Office files, for extensions with no case, and
                // for failed conversions.
                return new Tuple<bool, string>(false, filePath);
            });
        }
        /// <summary>
        /// this function will convert the excel's worksheet to image and save the image to local
        /// </summary>
        private static bool ConvertExcel(string inputFile, out string outputFile)
        {
            // The full source name, extension included, is kept: "/a/report.xlsx" becomes
            // "/a/report.xlsx_xls.jpg", so a report.xls and a report.xlsx do not share an output.
            outputFile = string.Format(@"{0}_{1}.jpg", inputFile, "xls");
            // An existing output file counts as done and returns true without rendering again,
            // whatever its contents.
            if (!File.Exists(outputFile))
            {
                try
                {
                    using (ExcelEngine excelEngine = new ExcelEngine())
                    {
                        IApplication application = excelEngine.Excel;
                        var file = File.Open(inputFile, FileMode.Open);
                        // Only the first worksheet (index 0) is rendered; other sheets are
                        // ignored.
                        IWorksheet worksheet = application.Workbooks.Open(file).Worksheets[0];
                        worksheet.PageSetup.Orientation = ExcelPageOrientation.Landscape;

                        XlsIORenderer renderer = new XlsIORenderer();
                        XlsIORendererSettings setting = new XlsIORendererSettings();
                        setting.DisplayGridLines = GridLinesDisplayStyle.Invisible;
                        setting.LayoutOptions = LayoutOptions.CustomScaling;
                        // FileMode.Create truncates any file at this path before the image is
                        // written.
                        using (FileStream outputStream = File.Open(outputFile, FileMode.Create))
                            renderer.ConvertToImage(worksheet.Range, new ExportImageOptions { ImageFormat = ExportImageFormat.Jpeg, ScalingMode = ScalingMode.Best }, outputStream);
                        file.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // On any error the input path is logged and false is returned; outputFile
                    // still holds the computed path, but the caller discards it when the flag is
                    // false.
                    LogHelper.Error(inputFile, ex, null, "Convert Excel to Image failed");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// This function will convert word file to pdf and save the pdf file to local
        /// </summary>
        private static bool ConvertDoc(string inputFile, out string outputFile)
        {
            // For example, "/a/spec.docx" becomes "/a/spec.docx_doc.pdf".
            outputFile = string.Format(@"{0}_{1}.pdf", inputFile, "doc");
            if (!File.Exists(outputFile))
            {
                try
                {
                    using FileStream inputStream = File.Open(inputFile, FileMode.Open);
                    // Open the Word template document
                    WordDocument wordDocument = new WordDocument();
                    // FormatType.Automatic lets DocIO detect the format, so one code path opens
                    // both DOC and DOCX.
                    wordDocument.Open(inputStream, FormatType.Automatic);

                    //Instantiation of DocIORenderer for Word to PDF conversion 
                    DocIORenderer render = new DocIORenderer();

                    //Enabled the option EmbedCompleteFont as true
                    render.Settings.EmbedCompleteFonts = true;

                    //Converts Word document into PDF document 
                    PdfDocument pdfDocument = render.ConvertToPDF(wordDocument);

                    //Releases all resources used by the Word document and DocIO Renderer
                    render.Dispose();
                    // The renderer and Word document are released before saving; the converted
                    // PdfDocument is held separately and is still saved below.
                    wordDocument.Dispose();

                    using (FileStream outputStream = File.Open(outputFile, FileMode.Create))
                        pdfDocument.Save(outputStream);
                    //Close the document
                    pdfDocument.Close();
                }
                catch (Exception ex)
                {
                    LogHelper.Error(inputFile, ex, null, "Convert Doc To PDF failed");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// This function will convert the ppt to pdf file. Syncfusion not support convert ppt to image
        /// </summary>
        private static bool ConvertPpt(string inputFile, out string outputFile)
        {
            // For example, "/a/deck.pptx" becomes "/a/deck.pptx_ppt.pdf".
            outputFile = string.Format(@"{0}_{1}.pdf", inputFile, "ppt");
            if (!File.Exists(outputFile))
            {
                try
                {
                    using (IPresentation presentation = Presentation.Open(inputFile))
                    {
                        using (MemoryStream memoryStream = new MemoryStream())
                        {
                            using (PdfDocument pdfDocument = PresentationToPdfConverter.Convert(presentation))
                            {
                                pdfDocument.Save(memoryStream);
                                // Saving leaves the stream position at the end, so it is rewound
                                // to 0; otherwise CopyTo would write an empty file.
                                memoryStream.Position = 0;
                            }
                            // File.Create overwrites any file at outputFile with the buffered PDF
                            // bytes.
                            using (var fileStream = File.Create(outputFile))
                                memoryStream.CopyTo(fileStream);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error(inputFile, ex, null, "Convert PPT To PDF failed");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// For example, "/a/report.pdf" gives "/a/report({0}).jpg"; the literal "({0})" is left for
        /// a later string.Format with a page marker, and the separator is always "/".
        /// </summary>
        public static string AttachemntFormat(string inputFile)
        {
            string directoryName = Path.GetDirectoryName(inputFile);
            inputFile = Path.GetFileNameWithoutExtension(inputFile);
            return string.Format(@"{0}/{1}{2}.jpg", directoryName, inputFile, "({0})");
        }
    }
}
