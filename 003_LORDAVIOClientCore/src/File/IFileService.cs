/*
 * Declares the local file contract for document attachments, thumbnails, revision files and
 * signatures. Settable string properties hold the directories, the cache name templates and a
 * sandbox path that implementations can build paths from. Attachment paths and folders are
 * addressed by prjUserId plus documentId, with an isThumbnail switch where thumbnails apply.
 */
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.File;

public interface IFileService
{
    /// <summary>
    /// Every path and template property has a setter, so a host can assign them before the
    /// path-building members are used.
    /// </summary>
    string AttachmentDirectory { get; set; }
    string AttachmentSessionDirectory { get; set; }
    string AttachmentDocumentDirectory { get; set; }
    string AttachmentCacheNameTemplate { get; set; }
    string AttachmentThumbCacheNameTemplate { get; set; }
    string AttachmentThumbPrefix { get; set; }
    string SandBoxPath { get; set; }

    /// <summary>
    /// FileStream is IDisposable, so the caller owns the returned stream and must dispose it.
    /// </summary>
    FileStream GetFileStream(string fileName, FileMode fileMode);

    void DeleteFile(string fileName);

    string ValidateAttachmentFolder(int prjUserId, long documentId);

    void MoveAttachments(IList<CxAttachment> attachments, int prjUserId, long fromDocId, long toDocId);

    /// <summary>
    /// isThumbnail defaults to false.
    /// </summary>
    string GetAttachmentPath(int prjUserId, long documentId, string attachmentName, bool isThumbnail = false);

    bool FileExists(string filePath);

    byte[] GetAttachment(int prjUserId, long documentId, string attachmentName, bool isThumbnail = false);

    /// <summary>
    /// Returns a bool, unlike the void save and copy members.
    /// </summary>
    bool SaveAttachment(CxAttachment attach, byte[] content, bool isThumbNail, bool isFirstDownload);

    void SaveDownloadFile(string fullPath, byte[] content, bool isFirstDownload = true);

    /// <summary>
    ///     Return localPath
    /// </summary>
    string SaveNewAttachment(int prjUserId, long documentId, string attachmentName, Stream sourceData);

    void CopyFile(string sourcePath, string destPath);
    /// <summary>
    /// Takes int document ids, while the other attachment members take long.
    /// </summary>
    void CopyAttachments(int prjUserId, int sourceDocId, int destDocId, IList<CxAttachment> attachments);
    byte[] GetFileData(string sourcepath);

    void DeleteFolder(int prjUserId, long documentId);

    void CreateFolder(string folderPath);
    bool FolderExists(string filePath);

    void ResizeImageSaveToThumbNail(string thumbnailPath, string realImagePath);

    string GetDocumentFolderPath(int prjUserId, long documentId);

    /// <summary>
    /// overwrite defaults to true.
    /// </summary>
    void MoveFile(string sourcePath, string destPath, bool overwrite = true);
    /// <summary>
    /// isThumbnail defaults to false, and pageNumber defaults to 1.
    /// </summary>
    string GetRevisionPath(string path, Revision revision, bool isThumbnail = false, int pageNumber = 1);

    byte[] GetRevisionFileData(string folderPath, Revision revision);

    bool SaveSignature(int signatureId, byte[] content);
}
