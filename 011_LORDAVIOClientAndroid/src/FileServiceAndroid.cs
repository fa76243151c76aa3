/*
 * Stores and reads attachment, signature, downloaded and revision files under the app's private
 * files folder on Android. Attachment paths come from format templates built in the constructor:
 * {0} is the session or project-user id, {1} the document id and {2} the file name, and "thumb_"
 * marks thumbnails. Path building, saving, moving, copying and deleting all use these templates,
 * so they always agree on where a file lives. Moves and copies try the path as given and then
 * relative to SandBoxPath, and on failure fall back to copying bytes. Most public methods rewrap
 * failures in an exception whose message names the method.
 */
using System.Collections.Generic;
using System.Drawing;
using SizeF = System.Drawing.SizeF;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Graphics;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.File;
using LORDAVIO.Mobile.Common.Helper;
using FileMode = System.IO.FileMode;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Provides access to the file system on an Android device
    /// </summary>
    public class FileServiceAndroid : IFileService
    {
        /// <summary>
        /// Root of all attachment folders; the other templates below are built on it.
        /// </summary>
        public string AttachmentDirectory { get; set; }

        public string AttachmentSessionDirectory { get; set; }

        public string AttachmentDocumentDirectory { get; set; }

        public string AttachmentCacheNameTemplate { get; set; }

        public string AttachmentThumbCacheNameTemplate { get; set; }

        public string AttachmentThumbPrefix { get; set; }

        /// <summary>
        /// Gets or sets local sand box directory depends on OS
        /// </summary>
        /// <value>The sand box path.</value>
        public string SandBoxPath { get; set; }

        /// <summary>
        /// Initializes an instance of the FileServiceAndroid
        /// </summary>
        public FileServiceAndroid()
        {
            // Read from the running application, so MyApplication.Current must be set before this
            // service is constructed.
            this.SandBoxPath = MyApplication.Current.FilesDir.AbsolutePath;
            AttachmentDirectory = string.Format("{0}/attachments", SandBoxPath);
            // Each template adds one segment to the one before it. For example, with SandBoxPath
            // /data/files, session 7, document 42 and name a.jpg, the cache template gives
            // /data/files/attachments/7/42/a.jpg and the thumbnail template gives
            // /data/files/attachments/7/42/thumb_a.jpg.
            AttachmentSessionDirectory = AttachmentDirectory + "/{0}";
            AttachmentDocumentDirectory = AttachmentSessionDirectory + "/{1}";
            AttachmentCacheNameTemplate = AttachmentDocumentDirectory + "/{2}";
            AttachmentThumbCacheNameTemplate = AttachmentDocumentDirectory + "/thumb_{2}";
            // Must match the "thumb_" in AttachmentThumbCacheNameTemplate, because SaveAttachment
            // names thumbnails with this prefix while GetAttachmentPath uses the template.
            AttachmentThumbPrefix = "thumb_";
        }

        /// <summary>
        /// Get a filestream with specified file and file access
        /// </summary>
        /// <param name="fileName">filename</param>
        /// <param name="fileMode">filemode</param>
        public FileStream GetFileStream(string fileName, FileMode fileMode)
        {
            // The caller owns the returned stream and must dispose it.
            FileStream source = File.Open(fileName, fileMode);
            return source;
        }

        /// <summary>
        /// A missing file is treated as already deleted, not as an error.
        /// </summary>
        public void DeleteFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }

        /// <summary>
        /// Creates the attachments root, then the session folder, then the document folder, leaving
        /// existing ones alone, and returns the document folder path. Any failure is rewrapped.
        /// </summary>
        public string ValidateAttachmentFolder(int sessionId, long documentId)
        {
            try
            {
                if (!Directory.Exists(AttachmentDirectory))
                {
                    Directory.CreateDirectory(AttachmentDirectory);
                }

                if (!File.Exists(string.Format(AttachmentSessionDirectory, sessionId)))
                {
                    Directory.CreateDirectory(string.Format(AttachmentSessionDirectory, sessionId));
                }

                // For example, session 7 and document 42 give attachments/7/42.
                string docFolder = string.Format(AttachmentDocumentDirectory, sessionId, documentId);
                if (!Directory.Exists(docFolder))
                {
                    Directory.CreateDirectory(docFolder);
                }

                return docFolder;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("FileService/ValidateAttachmentFolder", ex);
            }
        }

        public void MoveAttachments(IList<CxAttachment> attachments, int prjUserId, long fromDocId, long toDocId)
        {
            try
            {
                foreach (CxAttachment attach in attachments)
                {
                    //move real image to new location
                    string sourcePath = GetAttachmentPath(prjUserId, fromDocId, attach.Name, false);
                    string destPath = GetAttachmentPath(prjUserId, toDocId, attach.Name, false);
                    attach.DocumentId = toDocId;
                    MoveFile(sourcePath, destPath);

                    //move thumb image to new location
                    sourcePath = GetAttachmentPath(prjUserId, fromDocId, attach.Name, true);
                    string thumbPath = GetAttachmentPath(prjUserId, toDocId, attach.Name, true);
                    // MoveFile does nothing when the source is absent, so the new paths are
                    // recorded even if no thumbnail existed.
                    MoveFile(sourcePath, thumbPath);
                    attach.RealImagePath = destPath;
                    attach.ThumbnailImagePath = thumbPath;
                }
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("FileService/MoveAttachments", ex);
            }
        }

        /// <summary>
        /// Tries sourcePath as given first, then relative to SandBoxPath, and does nothing if
        /// neither exists. The destination is resolved the same way as the source that matched. Its
        /// folder is created and any existing file is deleted before File.Move.
        /// </summary>
        public void MoveFile(string sourcePath, string destPath, bool overwrite = true)
        {
            // Kept outside the try so the catch block works on whichever resolved paths were in
            // use when the failure happened.
            string sourceFile = sourcePath;
            string destinationFile = destPath;

            try
            {

                if (FileExists(sourcePath))
                {
                    string folder = System.IO.Path.GetDirectoryName(destPath);
                    if (!Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                    if (FileExists(destinationFile))
                    {
                        DeleteFile(destinationFile);
                    }
                    File.Move(sourceFile, destinationFile);

                }
                else if (FileExists(Utilities.PathCombine(SandBoxPath, sourcePath)))
                {
                    // Relative case: for example, "docs/a.pdf" becomes SandBoxPath/docs/a.pdf on
                    // both ends.
                    string folder = System.IO.Path.GetDirectoryName(Utilities.PathCombine(SandBoxPath, destPath));
                    if (!Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                    sourceFile = Utilities.PathCombine(SandBoxPath, sourcePath);
                    destinationFile = Utilities.PathCombine(SandBoxPath, destPath);
                    if (FileExists(destinationFile))
                    {
                        DeleteFile(destinationFile);
                    }
                    File.Move(sourceFile, destinationFile);
                }

            }
            catch (System.Exception e)
            {
                // Fallback: if no destination was produced, copy the bytes over and delete the
                // source. An exception thrown by this fallback escapes in place of the wrapped
                // one.
                if (!File.Exists(destinationFile))
                {
                    MoveFileWrapper(sourceFile, destinationFile);
                }

                // Access denied counts as success once the destination exists, and only then is
                // the source removed. Every other error is rethrown wrapped, even when the
                // fallback produced the destination.
                if (e is System.UnauthorizedAccessException && File.Exists(destinationFile))
                {
                    DeleteFile(sourceFile);
                }
                else
                    throw new System.Exception("FileService/MoveFile", e);

            }
        }

        /// <summary>
        /// Holds the whole file in memory at once, then removes the source.
        /// </summary>
        private void MoveFileWrapper(string source, string destination)
        {
            var bytes = File.ReadAllBytes(source);
            File.WriteAllBytes(destination, bytes);
            DeleteFile(source);
        }

        /// <summary>
        /// Same byte copy as MoveFileWrapper, but the source is kept.
        /// </summary>
        private void CopyFileWrapper(string source, string detination)
        {
            var bytes = File.ReadAllBytes(source);
            File.WriteAllBytes(detination, bytes);
        }

        /// <summary>
        /// Pure string formatting; nothing is checked on disk.
        /// </summary>
        public string GetAttachmentPath(int sessionId, long documentId, string attachmentName, bool isThumbnail)
        {
            try
            {
                if (isThumbnail)
                {
                    return string.Format(AttachmentThumbCacheNameTemplate, sessionId, documentId, attachmentName);
                }
                return string.Format(AttachmentCacheNameTemplate, sessionId, documentId, attachmentName);
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("FileService/GetAttachmentPath", ex);
            }
        }

        public bool FileExists(string filePath)
        {
            return File.Exists(filePath);
        }

        /// <summary>
        /// Looks in the document's folder first, then in the folder for document id 0, and returns
        /// null when neither holds the file.
        /// </summary>
        public byte[] GetAttachment(int sessionId, long documentId, string attachmentName, bool isThumbnail)
        {
            string path = GetAttachmentPath(sessionId, documentId, attachmentName, isThumbnail);
            if (!File.Exists(path))
            {
                // For example, session 7 and document 42 try attachments/7/42/name, then
                // attachments/7/0/name.
                path = GetAttachmentPath(sessionId, 0, attachmentName, isThumbnail);
                if (!File.Exists(path))
                {
                    return null;
                }
            }
            try
            {
                using (FileStream source = File.Open(path, FileMode.Open, FileAccess.Read))
                {
                    // The buffer is sized to the whole file.
                    var bytes = new byte[source.Length];
                    source.Read(bytes, 0, bytes.Length);
                    return bytes;
                }
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("FileService/GetAttachment", ex);
            }

        }

        /// <summary>
        /// Writes the content to Signature/{id}.png under SandBoxPath, replacing any earlier file.
        /// Returns false for null content or when CreateFile fails to write.
        /// </summary>
        public bool SaveSignature(int signatureId, byte[] content)
        {
            if (content == null)
            {
                return false;
            }
            string profileFolder = string.Format("{0}/{1}", this.SandBoxPath, "Signature");
            try
            {
                if (!Directory.Exists(profileFolder))
                {
                    Directory.CreateDirectory(profileFolder);
                }

                profileFolder = profileFolder + string.Format("/{0}.png", signatureId);
                // File.Delete does nothing when the file is absent, so a first-time save passes
                // through here.
                File.Delete(profileFolder);
                return CreateFile(profileFolder, content);
            }
            catch (System.Exception)
            {
                // Removes any partial file; the original exception is not attached to the new one.
                File.Delete(profileFolder);
                throw new System.Exception("FileService/SaveSignature");
            }
        }

        /// <summary>
        /// Saves downloaded bytes into the current session's folder for attach.DocumentId. If the
        /// file exists and isFirstDownload is false, the content is appended, so a download can
        /// arrive in several chunks. On a first download, an existing file is replaced. The
        /// attachment's path property is set only when a file is created, not when bytes are
        /// appended.
        /// </summary>
        public bool SaveAttachment(CxAttachment attach, byte[] content, bool isThumbNail, bool isFirstDownload)
        {
            if (content == null)
            {
                return false;
            }
            // The session id comes from CXApplication.Current.Session.PrjUserId, not from a
            // parameter.
            string path = ValidateAttachmentFolder(CXApplication.Current.Session.PrjUserId, attach.DocumentId);
            if (path == string.Empty)
            {
                return false;
            }
            // For example, a thumbnail for a.jpg becomes .../42/thumb_a.jpg, matching the
            // thumbnail template.
            string filePath = string.Format("{0}/{1}{2}", path, isThumbNail ? AttachmentThumbPrefix : string.Empty, attach.Name);
            // Names that resolve outside the document folder, such as ones with "../" segments,
            // return false without writing anything.
            if (!IsInsideFolder(path, filePath))
            {
                return false;
            }
            try
            {
                if (File.Exists(filePath))
                {
                    if (isFirstDownload)
                    {
                        File.Delete(filePath);
                        return CreateFile(attach, isThumbNail, filePath, content);
                    }
                    using (FileStream dest =
                   File.Open(filePath, FileMode.Append, FileAccess.Write))
                    {
                        dest.Write(content, 0, content.Length);
                    }
                    return true;
                }
                return CreateFile(attach, isThumbNail, filePath, content);
            }
            catch (System.Exception ex)
            {
                // Any failure deletes the whole file, including chunks appended earlier.
                File.Delete(filePath);
                throw new System.Exception("FileService/SaveAttachment", ex);
            }

        }
        /// <summary>
        /// Records the new path on the attachment only when the write succeeded.
        /// </summary>
        private bool CreateFile(CxAttachment attach, bool isThumbNail, string filePath, byte[] content)
        {
            if (CreateFile(filePath, content))
            {
                if (isThumbNail)
                {
                    attach.ThumbnailImagePath = filePath;
                }
                else
                {
                    attach.RealImagePath = filePath;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Both paths are made absolute, and the root gets exactly one trailing separator, so a
        /// sibling such as .../420/x does not pass as inside .../42. An empty folder means the
        /// current directory. The comparison is ordinal and case sensitive.
        /// </summary>
        private static bool IsInsideFolder(string folder, string filePath)
        {
            string root = System.IO.Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            root = System.IO.Path.TrimEndingDirectorySeparator(root) + System.IO.Path.DirectorySeparatorChar;
            return System.IO.Path.GetFullPath(filePath).StartsWith(root, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Creates or truncates the file. Any exception, such as a missing folder, yields false
        /// instead of propagating.
        /// </summary>
        private bool CreateFile(string filePath, byte[] content)
        {
            try
            {
                using (
                    FileStream dest =
                        File.Create(filePath))
                {
                    dest.Write(content, 0, content.Length);

                    dest.Close();
                    return true;
                }
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Saves a local attachment (non-downloaded and has-not-sent) to the file system
        /// </summary>
        /// <param name="prjUserId">project user id</param>
        /// <param name="documentId">document id</param>
        /// <param name="attachmentName">name of image file to save to the permanent cache location</param>
        /// <param name="sourceData">source stream of attachment</param>
        /// <returns>filename, or string.empty if the file wasn't saved</returns>
        public string SaveNewAttachment(int prjUserId, long documentId, string attachmentName, System.IO.Stream sourceData)
        {
            if (string.IsNullOrEmpty(attachmentName))
            {
                return string.Empty;
            }
            string filePath = GetAttachmentPath(prjUserId, documentId, attachmentName, false);
            // Built from the same template and arguments as filePath, so both hold the same path.
            string imagePath = string.Format(AttachmentCacheNameTemplate, prjUserId, documentId, attachmentName);
            try
            {
                string folderPath = System.IO.Path.GetDirectoryName(filePath);
                if (!Directory.Exists(folderPath))
                {
                    // Java's Mkdirs also creates any missing parent folders.
                    var folder = new Java.IO.File(folderPath);
                    folder.Mkdirs();
                }

                // Save the source image to a cache as the real image
                using (FileStream dest = System.IO.File.Create(imagePath))
                {
                    // Passes sourceData.Length, so the stream must be able to report its length.
                    Utilities.StreamCopy(dest, sourceData, 0, sourceData.Length);
                    dest.Flush();
                    dest.Close();
                }

                return imagePath;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("FileService/SaveNewAttachment", ex);
            }
        }
        /// <summary>
        /// Does nothing when the source is missing. File.Copy is called without overwrite, so an
        /// existing destination throws and goes to the catch block.
        /// </summary>
        public void CopyFile(string sourcePath, string destPath)
        {
            if (!File.Exists(sourcePath))
            {
                return;
            }
            // The folder is everything before the last "/". destPath must contain "/", or
            // Substring throws here, outside the try and unwrapped.
            var folder = destPath.Substring(0, destPath.LastIndexOf("/"));
            try
            {
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                File.Copy(sourcePath, destPath);
            }
            catch (System.Exception ex)
            {

                // Temporary fix for Samsung tab2 (GT-P5110) OS version 4.0.3
                if (!File.Exists(destPath))
                {
                    // Fallback byte copy when File.Copy left no destination.
                    CopyFileWrapper(sourcePath, destPath);
                }

                // As in MoveFile, access denied with the destination present counts as success.
                // Every other error is rethrown wrapped, including the exception File.Copy raises
                // for an already existing destination.
                if (ex is System.UnauthorizedAccessException && File.Exists(destPath))
                    return;
                else
                    throw new System.Exception("FileService/CopyFile", ex);
            }
        }

        /// <summary>
        /// A null list is a no-op. Copies the real and thumbnail images between document folders
        /// and points both path properties at the copies, leaving DocumentId unchanged.
        /// </summary>
        public void CopyAttachments(int prjUserId, int sourceDocId, int destDocId, IList<CxAttachment> attachments)
        {
            if (attachments == null)
            {
                return;
            }
            foreach (CxAttachment attach in attachments)
            {
                //Copy an real image to new location
                string sourcePath = string.Format(AttachmentCacheNameTemplate, prjUserId, sourceDocId, attach.Name);
                string destPath = string.Format(AttachmentCacheNameTemplate, prjUserId, destDocId, attach.Name);
                CopyFile(sourcePath, destPath);

                //Copy a thumb image to new location
                string thumbSourcePath = string.Format(AttachmentThumbCacheNameTemplate, prjUserId, sourceDocId, attach.Name);
                string thumbPath = string.Format(AttachmentThumbCacheNameTemplate, prjUserId, destDocId, attach.Name);
                CopyFile(thumbSourcePath, thumbPath);
                // Set even when the source was absent and CopyFile did nothing.
                attach.RealImagePath = destPath;
                attach.ThumbnailImagePath = thumbPath;
            }
        }

        /// <summary>
        /// Deletes the files directly inside the document folder, then the folder itself.
        /// Directory.Delete without recursion fails if subfolders exist, and every error is
        /// swallowed.
        /// </summary>
        public void DeleteFolder(int prjUserId, long documentId)
        {
            string folderPath = GetDocumentFolderPath(prjUserId, documentId);
            try
            {
                if (Directory.Exists(folderPath))
                {
                    string[] files = Directory.GetFiles(folderPath);
                    foreach (string file in files)
                        File.Delete(file);
                    Directory.Delete(folderPath);
                }
            }
            catch
            {
            }
        }

        public string GetDocumentFolderPath(int prjUserId, long documentId)
        {
            return string.Format(AttachmentDocumentDirectory, prjUserId, documentId);

        }

        /// <summary>
        /// Decodes the full image and scales it to 180x135, or 135x180 for portrait images, without
        /// keeping the aspect ratio. The result is written as JPEG at quality 100. A missing source
        /// or any error returns silently with no thumbnail.
        /// </summary>
        public void ResizeImageSaveToThumbNail(string thumbnailPath, string realImagePath)
        {
            float height = 180;
            float width = 135;

            if (!this.FileExists(realImagePath))
                return;
            
            try
            {
                var options = new BitmapFactory.Options { InJustDecodeBounds = false };
                // Decode only decodes if the size of the stream can be ascertained.
                Bitmap image = BitmapFactory.DecodeFile(realImagePath, options);

                // The variables are swapped against their names because they go to SizeF(width,
                // height) in (height, width) order. For example, a 4000x3000 photo gives a 180x135
                // thumbnail, and a 3000x4000 photo gives 135x180.
                if (image.Width < image.Height)
                {
                    height = 135;
                    width = 180;
                }

                Bitmap thumbImage = ResizeImage(image, new SizeF(height, width));
                string newFolder = System.IO.Path.GetDirectoryName(thumbnailPath);
                if (!Directory.Exists(newFolder))
                {
                    var folder = new Java.IO.File(newFolder);
                    folder.Mkdirs();
                }
                using (FileStream dest = System.IO.File.Create(thumbnailPath))
                {
                    thumbImage.Compress(Bitmap.CompressFormat.Jpeg, 100, dest);
                    dest.Flush();
                    dest.Close();
                }
                // Frees the native bitmap memory; reached only on success.
                thumbImage.Recycle();
                image.Recycle();
            }
            catch (System.Exception)
            {
            }
        }

        // Helper that resizes an image
        private Bitmap ResizeImage(Bitmap image, SizeF size)
        {
            // Scale factor per axis. For example, 4000 wide to 180 gives 0.045. CreateBitmap
            // applies the matrix to the whole source with filtering.
            int originalWidth = image.Width;
            int orginalHeight = image.Height;
            var resizeMatrix = new Matrix();
            float resizeWidth = size.Width / originalWidth;
            float resizeHeight = size.Height / orginalHeight;
            resizeMatrix.PostScale(resizeWidth, resizeHeight);
            return Bitmap.CreateBitmap(image, 0, 0, originalWidth, orginalHeight, resizeMatrix, true);
        }

        /// <summary>
        /// Saves the document to PDF.
        /// </summary>
        /// <param name="fileResponse">The file response.</param>
        /// <returns>bool</returns>
        public bool SaveDocumentToPdf(FileResponse fileResponse)
        {
            // Null data returns false without touching disk.
            if (fileResponse.FileData == null)
            {
                return false;
            }
            // The response's file name is used as a path relative to SandBoxPath.
            string fullPath = fileResponse.FileInfo.Name;

            try
            {
                this.SaveDownloadFile(fullPath, fileResponse.FileData, true);
                // Success is judged by whether the file exists afterwards, since SaveDownloadFile
                // swallows its own errors.
                return this.FileExists(Utilities.PathCombine(SandBoxPath, fullPath));
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("FileService/SaveDocumentToPdf", ex);
            }
        }

        /// <summary>
        /// Writes relative to SandBoxPath with the same append-or-replace rule as SaveAttachment,
        /// and never throws. Errors delete the file. Null content, or a path resolving outside
        /// SandBoxPath, returns without writing.
        /// </summary>
        public void SaveDownloadFile(string fullPath, byte[] content,
           bool isFirstDownload)
        {
            string filePath = Utilities.PathCombine(SandBoxPath, fullPath);
            if (content == null)
            {
                return;
            }
            if (!IsInsideFolder(SandBoxPath, filePath))
            {
                return;
            }
            try
            {
                if (File.Exists(filePath))
                {
                    if (isFirstDownload)
                    {
                        File.Delete(filePath);
                        // A failed create leaves no partial file behind.
                        if (!CreateFile(filePath, content))
                            File.Delete(filePath);
                        return;
                    }
                    using (FileStream dest = File.Open(filePath, FileMode.Append, FileAccess.Write))
                    {
                        dest.Write(content, 0, content.Length);
                        dest.Close();
                    }
                    return;
                }
                if (!CreateFile(filePath, content))
                    File.Delete(filePath);
            }
            catch
            {
                File.Delete(filePath);
            }
        }

        /// <summary>
        /// Splits on "/" and creates each segment under SandBoxPath in turn, skipping empty
        /// segments. For example, "a//b/" creates SandBoxPath/a and then SandBoxPath/a/b.
        /// </summary>
        public void CreateFolder(string folderPath)
        {
            var folderPaths = folderPath.Split('/');
            folderPath = SandBoxPath;
            foreach (var path in folderPaths)
            {
                if (!string.IsNullOrEmpty(path))
                {
                    folderPath = Utilities.PathCombine(folderPath, path);
                    if (!Directory.Exists(folderPath))
                    {
                        Directory.CreateDirectory(folderPath);
                    }
                }
            }
        }

        /// <summary>
        /// The path is taken as relative to SandBoxPath.
        /// </summary>
        public bool FolderExists(string filePath)
        {
            filePath = string.Format("{0}/{1}", this.SandBoxPath, filePath);
            return Directory.Exists(filePath);
        }

        /// <summary>
        /// Both branches prefix the path with SandBoxPath and delegate; only the thumbnail branch
        /// uses pageNumber. Errors are rethrown with the message appended and no inner exception.
        /// </summary>
        public string GetRevisionPath(string path, Revision revision, bool isThumbnail, int pageNumber = 1)
        {

            try
            {
                if (isThumbnail)
                {
                    return UIManagers.RegisterDocManager.GetRevisionFileThumbPath(SandBoxPath + "/" + path, revision, pageNumber, false, false, true);
                }
                else
                {
                    return RevisionHelper.GetSourceRevisionFilePath(SandBoxPath + "/" + path, revision);
                }
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("FileService/GetRevisionPath" + ex.Message);
            }
        }

        public byte[] GetRevisionFileData(string folderPath, Revision revision)
        {
            // Reads the whole source file of the revision into memory.
            string path = this.GetRevisionPath(folderPath, revision, false);

            try
            {
                using (FileStream source = File.Open(path, FileMode.Open, FileAccess.Read))
                {
                    var bytes = new byte[source.Length];
                    source.Read(bytes, 0, bytes.Length);
                    return bytes;
                }
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("FileService/GetAttachment", ex);
            }
        }

        /// <summary>
        /// Reads a whole file by absolute path; failures are rethrown without the original
        /// exception.
        /// </summary>
        public byte[] GetFileData(string sourcepath)
        {
            try
            {
                using (FileStream source = File.Open(sourcepath, FileMode.Open, FileAccess.Read))
                {
                    var bytes = new byte[source.Length];
                    source.Read(bytes, 0, (int)source.Length);
                    return bytes;
                }
            }
            catch (System.Exception)
            {
                throw new System.Exception("FileService/GetAttachment");
            }
        }
    }

}
