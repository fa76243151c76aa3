namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Sections of the document detail list (DocDetailEditorAdapter): title, then status and due date, then the
    /// collaborators (action and info), then comments.
    /// </summary>
    public enum TableBegin
    {
        Title = 0,
        CommentAndAttachment = 1,
    }

    public enum AssignmentAndPermission
    {
        Permission = 2,
    }

    public enum TableEnd
    {
        Collaborators = 3,
    }

    /// <summary>Priorities the document screens give their sync requests (as SyncFactory's defaults).</summary>
    public enum CommunicationType
    {
        DownloadRelatedDocumentList = 9,
        DownloadLatestAccessibleRevision = 12,
    }

    /// <summary>The views of one related-document row, by what they show.</summary>
    public class ViewItem<TTitle, TRef, TAction, TDue, TStatus, TLine, TIcon>
    {
        public ViewItem(TTitle title, TRef reference, TAction action, TDue due, TStatus status, TLine underLine, TIcon attachmentIcon)
        {
            Title = title;
            REF = reference;
            ACTION = action;
            DUE = due;
            STATUS = status;
            UnderLine = underLine;
            ATTACHMENTICON = attachmentIcon;
        }

        public TTitle Title { get; }
        public TRef REF { get; }
        public TAction ACTION { get; }
        public TDue DUE { get; }
        public TStatus STATUS { get; }
        public TLine UnderLine { get; }
        public TIcon ATTACHMENTICON { get; }
    }
}

namespace LORDAVIO.Client.Android
{
    internal static class DocDetailStringExtensions
    {
        /// <summary>A workflow option's name as the action sheet shows it: without surrounding blanks.</summary>
        public static string TrimMarkupRecordType(this string name)
        {
            return name?.Trim();
        }
    }
}
