namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// How a document is related to another when the association is queued (SyncFactory.SaveRelatedDocument's offset:
    /// 1 adds the association).
    /// </summary>
    public enum RelatedType
    {
        Form = 1
    }

    /// <summary>
    /// The same offset as the document search's association names it.
    /// </summary>
    public enum RelatedDocumentType
    {
        Link = RelatedType.Form
    }
}
