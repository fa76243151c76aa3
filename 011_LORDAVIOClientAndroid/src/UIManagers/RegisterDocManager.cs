/*
 * Builds local file and thumbnail names for document revisions, maps file extensions to icons, and
 * saves revisions and annotations. A name combines the document reference, the revision value, an
 * invariant-culture date and the file id, with the characters in SpecialCharPattern replaced by
 * underscores. Services come from Ioc, and database work runs inside CXDatabaseApplication
 * transaction scopes. SaveRevision commits locally in the background and then queues an upload.
 */
using System.Text.RegularExpressions;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Mobile.Common;
using LORDAVIO.Mobile.Common.Helper;
using DocumentRevision = LORDAVIO.Client.Connector.CXApi.Revision;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync;
using System.Linq.Expressions;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Android.UIManagers
{
    public class RegisterDocManager
    {
        /// <summary>
        /// Characters replaced with "_" in the reference and revision value before they go into a
        /// file name; for example, "A/B:1" becomes "A_B_1".
        /// </summary>
        private const string SpecialCharPattern = @"[?:\/*""<>|#]";
  
        public RegisterDocManager()
        {
        }
        /// <summary>
        /// Reads inside a transaction scope that is disposed without a commit.
        /// </summary>
        public Folder GetFolder(int folderId)
        {
            using (CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                return Ioc.Resolve<IFolderService>().GetFolder(folderId);
            }

        }
        
        /// <summary>
        /// Returns an icon resource id as a string; for image extensions it returns the file path
        /// itself, so the picture serves as its own thumbnail.
        /// </summary>
        public static string GetFileTypeImagePath(string filePath)
        {
            var extension = System.IO.Path.GetExtension(filePath);
            // The leading dot is dropped and the case ignored; a path without an extension gets the
            // default icon.
            var type = extension.TrimStart('.').ToUpper();
            switch (type)
            {
                case "DOC":
                case "DOCX":
                    return Resource.Mipmap.msoffice_doc.ToString();
                   
                case "XLS":
                case "XLSX":
                    return Resource.Mipmap.msoffice_xls.ToString();
                case "PPT":
                case "PPTX":
                    return Resource.Mipmap.msoffice_ppt.ToString();
                case "PDF":
                    return Resource.Mipmap.PDF.ToString();
                case "ZIP":
                case "RAR":
                    return Resource.Mipmap.zipfile.ToString();
                case "MP4":
                case "AVI":
                    return Resource.Mipmap.video.ToString();
                case "JPEG":
                case "GIF":
                case "JPG":
                case "PNG":
                case "BMP":
                    return filePath;
                default:
                    return Resource.Mipmap.unknown.ToString();
            }
        }

        /// <summary>
        /// Gets the revision file path.
        /// </summary>
        /// <returns>The revision file path.</returns>
        /// <param name="folderPath">Folder path.</param>
        /// <param name="revisionInfo">Revision info.</param>
        public static string GetRevisionFileThumbPath(string folderPath, DocumentRevision revisionInfo, int pageNumber=1, bool isSmall = false, bool isFormat = false, bool isLoadAsSourceFile = true)
        {
            // Uses the name RevisionHelper builds when isFormat is set or that file exists;
            // otherwise an equivalent name is built here.
            if (isLoadAsSourceFile)
            {
                var filePath = RevisionHelper.GetRevisionFileThumbPath(folderPath, revisionInfo, pageNumber,   isSmall, isFormat);
                if (isFormat || System.IO.File.Exists(filePath))
                    return filePath;

                var fileExtension = revisionInfo.FileInfo.Extension;
                // Strips a leading dot and upper-cases, so ".pdf" and "PDF" both equal "PDF".
                fileExtension = fileExtension.StartsWith(".") ? fileExtension.Substring(1, fileExtension.Length - 1).ToUpper() : fileExtension.ToUpper();
                var isPdfFile = fileExtension == "PDF";
                var isMsOfficeFile = isPdfFile || DrawingCommon.IsMsOfficeFile(fileExtension);
         
                // Layout is folder + "thumb_" + reference + " [" + value + "] " + date + "_" +
                // file id + page suffix + ".jpg". PDF and Office files get a page suffix:
                // reference "A/B", value "1", id 42 and small page 2 give "thumb_A_B [1]
                // <date>_42(s2).jpg", or "(2)" when not small.
                return string.Format("{0}{5}{1} [{2}] {3}_{6}{7}.{4}", folderPath, Regex.Replace(revisionInfo.RegisterDoc.Document.Reference, SpecialCharPattern, "_"), Regex.Replace(revisionInfo.Value, SpecialCharPattern, "_"), Tod_MMM_yyString(revisionInfo.RevisionTime.ToLocalTime()), "jpg", "thumb_", revisionInfo.FileInfo.Id, 
                                     !isMsOfficeFile ? "" : string.Format("({0})", isSmall ? "s" + pageNumber.ToString() :  pageNumber.ToString()));

            }
            else
            {
                var fileExtension = revisionInfo.FileInfo.Extension;
                var isPdfFile = (fileExtension.StartsWith(".") ? fileExtension.Substring(1, fileExtension.Length - 1).ToUpper() : fileExtension.ToUpper()) == "PDF";
                // Here only PDFs get a page suffix; with isFormat the suffix is the literal
                // "({0})", so the returned name still holds a format placeholder.
                return string.Format("{0}{5}{1} [{2}] {3}_{6}{7}.{4}", folderPath, Regex.Replace(revisionInfo.RegisterDoc.Document.Reference, SpecialCharPattern, "_"), Regex.Replace(revisionInfo.Value, SpecialCharPattern, "_"), Tod_MMM_yyString(revisionInfo.RevisionTime.ToLocalTime()), "jpg", "thumb_", revisionInfo.FileInfo.Id,
                                     isFormat ? "({0})" : !isPdfFile ? "" : string.Format("({0})", isSmall ? "s" + pageNumber.ToString() : pageNumber.ToString()));
            }
        }

        /// <summary>
        /// Gets the revision file path.
        /// </summary>
        /// <returns>The revision file path.</returns>
        /// <param name="folderPath">Folder path.</param>
        /// <param name="revisionInfo">Revision info.</param>
        public static string GetRevisionFilePath(string folderPath, DocumentRevision revisionInfo)
        {
            // Same pattern as the thumbnail name but without "thumb_" or a page suffix, ending in
            // the stored extension in lower case.
            return string.Format("{0}{1} [{2}] {3}_{5}.{4}", folderPath, Regex.Replace(revisionInfo.RegisterDoc.Document.Reference, SpecialCharPattern, "_"), Regex.Replace(revisionInfo.Value, SpecialCharPattern, "_"), 
                                Tod_MMM_yyString(revisionInfo.RevisionTime.ToLocalTime()), revisionInfo.FileInfo.Extension.ToLower(), revisionInfo.FileInfo.Id);
        }

 

        public static string Tod_MMM_yyString(DateTime dt)
        {
            // The invariant culture keeps month abbreviations the same on every device locale, and
            // the result is upper-cased, so names built from it do not change with language.
            return dt.ToString("d-MMM-yy", System.Globalization.DateTimeFormatInfo.InvariantInfo).ToUpper();
        }

        public static void SaveRevision(DocumentRevision revision)
        {
            // Runs as a thread-pool task that is not returned, so the caller neither waits for it
            // nor sees its exceptions.
            System.Threading.Tasks.Task.Run(() =>
            {
                using (var tx = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {

                    var registerService = Ioc.Resolve<LORDAVIO.Client.Core.Register.IRevisionService>();
                    // Passes r => r.IsMarkUp to UpdateRevision; the upload request below is queued
                    // only after this commit, and an exception here ends the task before anything
                    // is queued.
                    registerService.UpdateRevision(revision, r => r.IsMarkUp);
                    tx.Commit();
                }

                // Save Revision
                SyncFactory.UploadRevision(null, revision.RegisterDoc.DocumentId, SyncRequestSourceType.Revision, SyncRequestStatus.Pending, null, new SyncRequestComparable());
            });
        }

        public static void SaveAnnotation(IList<CxAnnotation> annotations)
        {
            var userfieldService = Ioc.Resolve<LORDAVIO.Client.Core.DocumentConfig.IUserfieldService>();
            // The next id is fetched once, outside the transaction. Each annotation with Id 0 or
            // less takes the current value and the counter goes down, so if it returns 10, three
            // new items get 10, 9 and 8; existing ids are kept.
            var annId = userfieldService.GetNextAnnotationId();

            using (var tx = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var item in annotations)
                {
                    if (item.Id <= 0)
                    {
                        item.Id = annId;
                        annId--;
                    }
                    userfieldService.SaveAnnotation(item, true);
                }
                
                // All annotations are committed together after the loop.
                tx.Commit();
            }
        }
    }
}
