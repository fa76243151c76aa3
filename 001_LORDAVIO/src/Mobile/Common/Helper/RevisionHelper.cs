/*
 * Builds deterministic local file names for a revision's source file and its thumbnails from the
 * document reference, document id and source revision id, so the same revision always maps to the
 * same path. folderPath is prepended as is, so it must already end with a separator.
 */
using System;
using System.IO;
using LORDAVIO.Mobile.Common;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Mobile.Common.Helper
{
    public static class RevisionHelper
    {
        /// <summary>
        /// A regex character class covering ? : / * " &lt; &gt; | and #; each match in the
        /// reference is replaced with "_".
        /// </summary>
        private const string SpecialCharPattern = "[?:\\/*\"<>|#]";

        public static string GetSourceRevisionFilePath(string folderPath, Revision revisionInfo)
        {
            // If IsMsOfficeFile accepts the extension, the name ends in "pdf" to match the
            // converted copy; for example folder "/c/", reference "A/B", document 12, revision 7
            // gives "/c/A_B_12_7.pdf".
            return string.Format("{0}{1}_{2}_{3}.{4}", folderPath,
                                                       System.Text.RegularExpressions.Regex.Replace(revisionInfo.RegisterDoc.Document.Reference, SpecialCharPattern, "_"),
                                                       revisionInfo.RegisterDoc.DocumentId,
                                                       revisionInfo.SourceRevisionId,
                                                       DrawingCommon.IsMsOfficeFile(revisionInfo.FileInfo.Extension) ? "pdf" : revisionInfo.FileInfo.Extension.ToLower());
        }
        public static string GetRevisionFileThumbPath(string folderPath, Revision revisionInfo, int pageNumber = 1, bool isSmall = false, bool isFormat = false)
        {
            string extension = revisionInfo.FileInfo.Extension;
            // The leading dot is stripped and the extension upper-cased, so the "PDF" comparison
            // works for ".pdf", "pdf" or ".PDF".
            extension = extension.StartsWith(".") ? extension.Substring(1, extension.Length - 1).ToUpper() : extension.ToUpper();
            var isPdf = extension == "PDF" || DrawingCommon.IsMsOfficeFile(extension);

            // Marker rules: isFormat true gives the literal "({0})" placeholder; otherwise PDF and
            // Office files get "(3)", or "(s3)" when isSmall, for page 3, and other types get no
            // marker, e.g. "thumb_A_B_12_7(s3).jpg".
            return string.Format("{0}{1}{2}_{3}_{4}{5}.{6}", folderPath,
                                                       "thumb_",
                                                       System.Text.RegularExpressions.Regex.Replace(revisionInfo.RegisterDoc.Document.Reference, SpecialCharPattern, "_"),
                                                       revisionInfo.RegisterDoc.DocumentId,
                                                       revisionInfo.SourceRevisionId,
                                                       isFormat == false ? (isPdf ? string.Format("({0})", isSmall ? "s" + pageNumber : pageNumber.ToString()) : "") : "({0})",
                                                       "jpg");
        }
    }
}
