/*
 * Describes the revision file viewer driven by PublicationSpaceRevisionFilePresenter. The
 * presenter loads and opens files and documents, shows download progress or an offline warning,
 * and manages pin and markup annotations. It also sets the save and undo state and refreshes the
 * screen after a sync request completes. The nested ViewModel carries the display state for the
 * current file: paths, ratios, file kind flags, and the drawing object being edited with its
 * annotation.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Android.Views;

namespace LORDAVIO.Client.Android.Contract
{
    public interface IPublicationSapceRevisionFileView : IBaseView<PublicationSpaceRevisionFilePresenter>
    {
        void showPin(CxDocument doc);

        /// <summary>
        /// filePath defaults to null, so callers may load without naming a file.
        /// </summary>
        void LoadFile(string filePath = null);

        /// <summary>
        /// With the defaults, the document opens as existing and with a setting id of 0.
        /// </summary>
        void OpenDocument(CxDocument doc, bool isNew = false, int prjDocSettingId = 0);

        void SetViewModel(ViewModel viewModel);

        void UpdateMarkupDisableState();

        void RefreshAnnotation(IList<CxAnnotation> annotations, bool toggleOnly = false, bool removeTemp = false);

        void ShowNoNetWorkWarning();

        void ShowDownLoadProgressBar(string message, float progress = 0f);

        /// <summary>
        /// A parameterless overload sits beside the version that takes a message and progress.
        /// </summary>
        void ShowDownLoadProgressBar();

        void ListenDownloadTask(FileDownloadInfo e);

        /// <summary>
        /// The flag defaults to true, so a plain call also refreshes annotations.
        /// </summary>
        IList<CxAnnotation> FilterAnnotationByDocumentStatus(bool isRefreshAnnotations = true);

        void AddUploadDocumentId(long docId, long oriDocId);

        void AddPinAnnotation(CxAnnotation annotation);

        bool IsUploadingDocument(long docId);

        void AddDrawObjectAfterCreateDefect(PCDrawingImageView.DrawObject drawObject);

        void SetSaveAndUndoEnabled(bool saveEnable, bool undoEnable);

        void UpdateUIAfterSyncTaskCompleted(SyncRequest syncRequest);

        void SetRevision(Revision revision);
        /// <summary>
        /// Every property is virtual, so a subclass can override any of them.
        /// </summary>
        public class ViewModel
        {
            public virtual string DefectAttachmentPath { get; set; }

            public virtual float RatioX { get; set; }

            public virtual float RatioY { get; set; }

            public virtual bool CanPreview { get; set; }

            public virtual string FolderPath { get; set; }

            public virtual bool IsFromRevisionPlan { get; set; }

            /// <summary>
            /// Pairs with DrawAnnotation to hold the drawing object and its annotation.
            /// </summary>
            public virtual PCDrawingImageView.DrawObject DrawObject { get; set; }

            public virtual CxAnnotation DrawAnnotation { get; set; }

            public virtual string RevisionFilePath { get; set; }

            public virtual bool IsPdf { get; set; }

            public virtual bool IsSinglePage { get; set; }

            public virtual bool IsDisplaySourceRevFile { get; set; }

            public virtual bool IsGif { get; set; }

            public virtual bool EnablePin { get; set; }
        }

    }
}
