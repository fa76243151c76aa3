/*
 * Builds the paths of files written under a backup location: document PDFs, tender spreadsheets, a
 * WTX PDF report, the contact spreadsheet, saved-search spreadsheets and CpiXml files. Each method
 * is an extension on IFileService that never touches the service instance itself. Instead it
 * resolves document, setting, folder and CpiXml services through Ioc. A document PDF path goes
 * from a document id to its PrjDocSetting, then to a Folder, whose sanitized FullPath is joined to
 * the backup location and followed by the sanitized file name. Folder paths keep backslashes,
 * while file names have them replaced with underscores.
 */
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using System.IO;
using System.Text.RegularExpressions;
using LORDAVIO.Client.Core._3DModel;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.Folders;
using System;

namespace LORDAVIO.Client.Core.File.Backup
{
    public static class FileServiceExtension
    {
        public static string GetDocumentPdfFileName(this IFileService fileService, CxDocument document)
        {
            // Reference and Title are joined by one space. For example, reference "A-01" and title
            // "Plan: L1" give "A-01 Plan: L1", which the replacement below turns into "A-01 Plan_
            // L1".
            var documentFileName = string.Format("{0} {1}", document.Reference, document.Title);
            var result = Regex.Replace(documentFileName, "[?:\\\\/*\"<>|#\\t\\n]", "_");
            // The 100-character cut is applied after replacement and does not count the ".pdf"
            // extension that callers append.
            if (result.Length > 100)
                result = result.Substring(0, 100);

            return result;
        }

        public static string GetDocumentPdfPath(this IFileService fileService, CxDocument document,
                                                string backupLocation, PrjDocSetting prjDocSetting)
        {
            // The setting's own Folder is the default. When it is null it is loaded by FolderId
            // further down.
            var folder = prjDocSetting.Folder;

            //support for CommTable Entries
            if(prjDocSetting.DocumentSetting!=null && prjDocSetting.DocumentSetting.DocumentType!=null
                && prjDocSetting.DocumentSetting.DocumentType.Code=="DOC")
            {
                // For "DOC" settings the folder is taken from the register document instead,
                // replacing the setting's own folder.
                var documentService = Ioc.Resolve<IDocumentService>();
                var registerDoc = documentService.GetRegisterDoc((int)document.Id);

                if (registerDoc != null && registerDoc.Folder!=null)
                {
                    // The parent of the register document's folder is used, so the PDF is placed
                    // one level above that folder. A null result here falls through to the
                    // FolderId lookup below.
                    folder = Ioc.Resolve<IFolderService>().GetFolder(registerDoc.Folder.ParentId);
                }
            }

            // This check also catches the "DOC" branch finding no register document, no folder, or
            // no parent folder.
            if(folder == null)
            {
                var folderService = Ioc.Resolve<IFolderService>();
                folder = folderService.GetFolder(prjDocSetting.FolderId);
            }
            

            return GetDocumentPdfPath(fileService, document, backupLocation, folder);
        }

        public static string GetDocumentPdfPath(this IFileService fileService, CxDocument document,
                                                string backupLocation, Folder folder)
        {
            // The folder must not be null, since FullPath is read without a check. Only characters
            // invalid in path segments are replaced, so backslashes in FullPath survive as
            // separators.
            var path = Utilities.PathCombine(backupLocation, Regex.Replace(folder.FullPath, "[?:*\"<>|]", "_"));

            var pdfFileName = GetDocumentPdfFileName(fileService, document);

            // The file name is joined by plain concatenation, not PathCombine, so the combined
            // folder path must already end in a separator for the PDF to land inside it.
            var fileName = path + pdfFileName + ".pdf";
            return fileName;
        }

        public static string GetDocumentPdfPath(this IFileService fileService,
                                                long documentId, string backupLocation)
        {
            var docService = Ioc.Resolve<IDocumentService>();
            var docSettingService = Ioc.Resolve<IDocumentSettingService>();

            var doc = docService.GetDocument(documentId, false);
            // A missing document stops the chain here with an ArgumentException naming documentId,
            // before any setting or folder lookup.
            if (doc == null)
                throw new ArgumentException(string.Format("Document not found:[{0}]", documentId), "documentId");

            var docSetting = docSettingService.GetPrjDocSetting(doc.PrjDocSettingId);

            return GetDocumentPdfPath(fileService, doc, backupLocation, docSetting);
        }

        #region Tender File paths

        public static string GetTenderFolderPath(this IFileService fileService, string backupLocation)
        {
            return Utilities.PathCombine(backupLocation, GetTenderFolderRelativePath(fileService));
        }

        public static string GetTenderFolderRelativePath(this IFileService fileService) 
        {
            // Relative paths here start with a backslash and are appended to a backup location by
            // PathCombine.
            return "\\TENDERS";
        }

        public static string GetTenderDatabaseFileName(this IFileService fileService) 
        {
            return "TenderDatabase";
        }

        public static string GetTenderDatabaseFileRelativePath(this IFileService fileService) 
        {
            // This combines the tender folder with the database name plus ".xls", giving
            // "TenderDatabase.xls" under "\TENDERS".
            return Utilities.PathCombine( GetTenderFolderRelativePath( fileService ), GetTenderDatabaseFileName( fileService ) + ".xls" );
        }

        public static string GetTenderPackageReportFileName(this IFileService fileService) 
        {
            return "TenderPackageReport";
        }

        public static string GetTenderPackageReportFileRelativePath(this IFileService fileService) 
        {
            return Utilities.PathCombine( GetTenderFolderRelativePath( fileService ), GetTenderPackageReportFileName( fileService ) + ".xls" );
        }

        public static string GetWTXPdfReportRelativePath(this IFileService fileService)
        {
            return @"\DIR\DBUP\WTX\WTXReport.pdf";
        }

        public static string GetWTXPdfReportFullPath(this IFileService fileService, string backupLocation)
        {
            var path = Utilities.PathCombine(backupLocation, GetWTXPdfReportRelativePath(fileService));
            return path;
        }

        #endregion

        public static string GetContactExcelFileRelativePath(this IFileService fileService)
        {
            return @"\User\Contact.xls";
        }

        public static string GetContactExcelFilePath(this IFileService fileService, string backupLocation)
        {
            var fullPath = Utilities.PathCombine(backupLocation, GetContactExcelFileRelativePath(fileService));
            return fullPath;
        }

        public static string GetSavedSearchExcelFileRelativePath(this IFileService fileService, int folderId)
        {
            var folderService = Ioc.Resolve<IFolderService>();
            var folder = folderService.GetFolder(folderId); 
            // The sanitized folder path is followed directly by the sanitized "Name -
            // Description". For a FullPath "\Docs\", name "Q1" and description "Open?", the result
            // is "\Docs\Q1 - Open_.xls".
            var excelFileName = Regex.Replace(folder.FullPath, "[?:*\"<>|]", "_")
                + Regex.Replace( string.Format( "{0} - {1}", folder.Name, folder.Description ), "[?:\\\\/*\"<>|#\\t\\n]", "_" )
                + ".xls";

            return excelFileName;
        }

        public static string GetSavedSearchExcelFilePath(this IFileService fileService, string backupLocation, int folderId)
        {
            var excelFullPath = Utilities.PathCombine(backupLocation,
                                                      GetSavedSearchExcelFileRelativePath(fileService, folderId));
            return excelFullPath;
        }

        public static string GetCpiXmlFileRelativePath(this IFileService fileService,int prjDocSettingId)
        {
            var prjDocSettingService = Ioc.Resolve<IDocumentSettingService>();
            // The setting is loaded together with its folder because Folder.FullPath is read
            // below.
            var prjDocSetting = prjDocSettingService.GetPrjDocSettingIncludeFoder(prjDocSettingId);
            var cpiXmlService = Ioc.Resolve<ICpiXmlService>();
            var cpiXml = cpiXmlService.GetCpiXmlByPrjDocSettingId(prjDocSettingId);
            // A setting without a CpiXml record yields an empty string rather than a path, so
            // callers must check for it.
            if (cpiXml == null)
            {
                return string.Empty;
            }

            // The file goes in a "CpiXml" subfolder of the setting's folder. Its stored FileName
            // is sanitized so it cannot add further path segments.
            var cpiXmlFileName = Utilities.PathCombine(prjDocSetting.Folder.FullPath, @"CpiXml\") +
                                 Regex.Replace(cpiXml.FileName, "[?:\\\\/*\"<>|#\\t\\n]", "_");
           return cpiXmlFileName;
        }
    }
}
