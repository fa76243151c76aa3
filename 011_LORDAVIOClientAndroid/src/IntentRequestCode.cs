namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Request codes of the screens the document list starts for a result: the map (documents picked by address),
    /// a plan's revision file (as PublicationSpaceRevisionFileActivity.VIEW_PLAN_REQ) and the attachment viewer
    /// (200, as the detail tabs use it).
    /// </summary>
    public enum IntentRequestCode
    {
        RequestCode_DisplayDocuments_For_Filter = 300,
        RequestCode_VIEW_REVISION = 1006,
        RequestCode_VIEW_ATTACHMENT = 200
    }
}
