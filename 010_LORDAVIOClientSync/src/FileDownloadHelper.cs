/*
 * Writes downloaded file data to disk chunk by chunk and answers extension-based questions about
 * files. SaveFirstChunk builds the target path under a root folder through GetFileDir and
 * GetFileFullPath, and rejects any path that resolves outside that root. It then deletes an old
 * file when overriding, creates the folder and writes the first chunk. The path it returns is
 * passed to SaveFollowingChunk for each later chunk. The Util region classifies files by their
 * upper-cased extension against two fixed lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Sync
{
    public static class FileDownloadHelper
    {
        /// <summary>
        /// These are upper-case extensions without the dot, which matches what GetExtension
        /// returns.
        /// </summary>
        private static readonly List<string> ImageFormatExtensions = new List<string>() { "JPG", "JPEG", "BMP", "PNG" };

        /// <summary>
        /// CanMarkupFile accepts these extensions, and CanPreviewFile also treats any extension
        /// outside this list as previewable.
        /// </summary>
        private static readonly List<string> CanMarkupFileExtensions = new List<string>()
        {
            "JPG", "JPEG", "TIF", "TIFF", "BMP", "PNG", "GIF", "PDF", "DWG", "DWF", "PLT", "DGN", "DXF", "SVG", "DWFX",
            "DOC", "DOCX", "PPT", "PPTX", "RTF", "XPS", "TXT", "HTM", "HTML", "MSG", "XLSX", "XLS"
        };

        #region File IO

        /// <summary>
        /// Returns the path written, or an empty string without writing when the response is a
        /// download mismatch. GetFileFullPath changes FileInfo.Name and may set FileInfo.Extension,
        /// so later chunks must use this returned path rather than a rebuilt one.
        /// </summary>
        public static string SaveFirstChunk(string rootLocation, FileResponse fileResponse, bool isOverriding,
                                            bool isThumbnail = false)
        {
            CollectMinorGarbage();

            var chunkTotal = fileResponse.FileInfo.ChunkTotal;
            if (fileResponse.Type == FileResponseType.DownloadFileMismatch)
                return string.Empty;
            var fileData = fileResponse.FileData;
            var fileFullPath = GetFileFullPath(rootLocation, fileResponse, isOverriding, isThumbnail);

            // When overriding is on, an existing file at the target path is deleted before the
            // first chunk is written.
            ProcessFile(fileFullPath, isOverriding);

            //save file
            var directoryName = string.Empty;
            directoryName = Path.GetDirectoryName(fileFullPath);
            if (!CXApplication.Current.FileService.FolderExists(directoryName))
            {
                CXApplication.Current.FileService.CreateFolder(directoryName);
            }

            // The chunk label appears only for multi-chunk files, for example "[Chunk:1/4]".
            // Single-chunk saves log just the path.
            LoggerUtility.Log(SyncManager.Current.Logger, string.Format("Save file: {0} {1}", fileFullPath, chunkTotal <= 1 ? string.Empty : "[Chunk:{0}/{1}]".FormatWith(1, chunkTotal)));
            // The first chunk passes true here, while SaveFollowingChunk passes false for the same
            // path.
            CXApplication.Current.FileService.SaveDownloadFile(fileFullPath, fileData, true);
            return fileFullPath;
        }

        private static string GetFileDir(string rootLocation, FileResponse fileResponse)
        {
            if (rootLocation == null)
                rootLocation = string.Empty;
            // The characters ? : * " < > | in the server path become underscores, so "A:B" becomes
            // "A_B". A null server path puts the file directly in the root.
            var location = Utilities.PathCombine(rootLocation,
                                                 fileResponse.FileInfo.FilePath == null
                                                     ? string.Empty
                                                     : Regex.Replace(fileResponse.FileInfo.FilePath, @"[?:*""<>|]", "_"));
            return location;
        }

        /// <summary>
        /// Builds the name from an optional "thumb_" prefix, the name, an optional "_loop" suffix,
        /// an optional "_id" suffix and the lower-cased extension. Example: Name "plan.DWG", Id 57
        /// and no Extension. Loop 0 cuts Name to "plan", sets Extension to ".DWG" and gives
        /// "plan_57.dwg". If that file exists and overriding is off, loop 1 tries "plan_1_57.dwg".
        /// With overriding, the first candidate is returned even if it exists.
        /// </summary>
        public static string GetFileFullPath(string rootLocation, FileResponse fileResponse, bool isOverriding = true, bool isThumbnail = false)
        {
            var location = GetFileDir(rootLocation, fileResponse);
            var maxCount = isOverriding ? 1 : int.MaxValue;
            var directoryName = string.Empty;
            //default choice 0, 1, multi-choice loop2-n            
            for (var loop = 0; loop < maxCount; loop++)
            {
                var name = fileResponse.FileInfo.Name;
                var pos = name.LastIndexOf(".");
                if (pos > 0 && loop == 0)
                {
                    fileResponse.FileInfo.Name = name.Substring(0, pos);
                }

                if (string.IsNullOrEmpty(fileResponse.FileInfo.Extension))
                {
                    fileResponse.FileInfo.Extension = isThumbnail ? ".jpg" : name.Replace(fileResponse.FileInfo.Name, "");
                }
                directoryName = Utilities.PathCombine(location,
                                                      $"{(isThumbnail ? "thumb_" : string.Empty)}{fileResponse.FileInfo.Name ?? string.Empty}{(loop == 0 ? string.Empty : $"_{loop}")}{(fileResponse.FileInfo.Id == 0 ? string.Empty : $"_{fileResponse.FileInfo.Id}")}{fileResponse.FileInfo.Extension.ToLower() ?? string.Empty}");
                // Throws before any existence check when the combined path, once segments such as
                // ".." are resolved, falls outside the root.
                if (!IsInsideRoot(rootLocation, directoryName))
                {
                    throw new InvalidOperationException("File path is outside the download folder.");
                }
                if (!CXApplication.Current.FileService.FileExists(directoryName) | isOverriding)
                {
                    return directoryName;
                }
            }

            // This is reached only when overriding is off and every numbered candidate already
            // exists.
            return string.Empty;
        }

        private static bool IsInsideRoot(string rootLocation, string path)
        {
            // An empty root resolves to the current directory. A trailing separator is added so
            // that a root of "/dl" does not accept "/dl2/x".
            var root = Path.GetFullPath(string.IsNullOrEmpty(rootLocation) ? "." : rootLocation);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            var fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(root, StringComparison.Ordinal);
        }

        private static void ProcessFile(string fileFullPath, bool isOverriding)
        {
            if (!string.IsNullOrEmpty(fileFullPath))
            {
                if (isOverriding && CXApplication.Current.FileService.FileExists(fileFullPath))
                {
                    CXApplication.Current.FileService.DeleteFile(fileFullPath);
                }
            }
        }

        /// <summary>
        /// Forces a generation-0 collection and then a full one before each chunk is saved. Any
        /// exception from the collector is ignored.
        /// </summary>
        private static void CollectMinorGarbage()
        {
            try
            {
                GC.Collect(0);
                GC.Collect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// chunkId is zero-based, so chunkId 1 of 3 logs "[Chunk:2/3]". A mismatch response returns
        /// without writing.
        /// </summary>
        public static void SaveFollowingChunk(string filePath, FileResponse fileResponse, int chunkId)
        {
            CollectMinorGarbage();

            var chunkTotal = fileResponse.FileInfo.ChunkTotal;
            if (fileResponse.Type == FileResponseType.DownloadFileMismatch)
                return;
            var fileData = fileResponse.FileData;
            LoggerUtility.Log(SyncManager.Current.Logger, string.Format("Save file: {0} {1}", filePath, chunkTotal <= 1 ? string.Empty : "[Chunk:{0}/{1}]".FormatWith(chunkId + 1, chunkTotal)));

            //save file            
            CXApplication.Current.FileService.SaveDownloadFile(filePath, fileData, false);
        }

        #endregion File IO

        #region Util

        /// <summary>
        /// Returns the extension upper-cased and without the dot, so "a/Plan.pdf" gives "PDF".
        /// Null, empty or extension-less paths give an empty string.
        /// </summary>
        public static string GetExtension(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return string.Empty;
            }

            var extension = Path.GetExtension(filePath);
            if (string.IsNullOrEmpty(extension))
            {
                return string.Empty;
            }

            extension = extension.ToUpper();
            if (extension.StartsWith("."))
            {
                extension = extension.Substring(1);
            }

            return extension;
        }

        public static bool IsPdfFile(string filePath)
        {
            return GetExtension(filePath).Equals("PDF", StringComparison.CurrentCultureIgnoreCase);
        }

        public static bool CanPreviewFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }

            var ext = GetExtension(filePath);
            var canPreview = ext.Equals("JPG", StringComparison.CurrentCultureIgnoreCase) ||
                             ext.Equals("JPEG", StringComparison.CurrentCultureIgnoreCase) ||
                             ext.Equals("PNG", StringComparison.CurrentCultureIgnoreCase) ||
                             ext.Equals("BMP", StringComparison.CurrentCultureIgnoreCase) ||
                             ext.Equals("PDF", StringComparison.CurrentCultureIgnoreCase);

            // Returns true for the five preview types above and for any extension outside the
            // markup list. For example, "ZIP" gives true and "DOCX" gives false. A path with no
            // extension also gives true, because CanMarkupFile returns false for an empty
            // extension.
            return canPreview || !CanMarkupFile(ext);
        }

        public static bool CanMarkupFile(string extension)
        {
            if (string.IsNullOrEmpty(extension))
            {
                return false;
            }

            // Matching is done on the upper-cased extension, so "pdf" and "PDF" both match. The
            // extension is expected without a leading dot.
            return CanMarkupFileExtensions.Contains(extension.ToUpper());
        }

        public static bool IsImageFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }

            var ext = GetExtension(filePath);
            return ImageFormatExtensions.Contains(ext.ToUpper());
        }

        #endregion Util
    }
}
