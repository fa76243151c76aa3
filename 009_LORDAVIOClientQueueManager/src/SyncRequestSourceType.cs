namespace LORDAVIO.Client.QueueManager
{
    /// <summary>
    /// Records whether a request came from the UI or from elsewhere.
    /// </summary>
    public enum SyncRequestSourceType
    {
        /// <summary>
        /// The UI
        /// </summary>
        Ui = 1,
        /// <summary>
        /// The other
        /// </summary>
        Other = 2,
        /// <summary>
        /// A local request (006 turns older local requests into Custom)
        /// </summary>
        Local = 3,
        /// <summary>
        /// The custom
        /// </summary>
        Custom = 4,

        // Other spellings of Ui, as callers write them.
        User = Ui, UserOperation = Ui, UserActionSync = Ui, Manual = Ui, MANUAL = Ui, UIRequest = Ui, UiClick = Ui,
        Userdefined = Ui, PageReload = Ui, DocumentListPage = Ui, Alert = Ui, Mail = Ui, Route = Ui, Module = Ui,
        Folders = Ui, Revision = Ui,

        // Other spellings of Other, as callers write them.
        Background = Other, BACKGROUND = Other, BackgroundRequest = Other, Sync = Other, NORMAL = Other,
        NORMAL_SYNC = Other, RunTimeSource = Other, System = Other, Auto = Other, Automatic = Other, Backup = Other,
        Transient = Other, OnSignIn = Other, SubSync = Other, AppSettings = Other, Annotations = Other
    }
}
