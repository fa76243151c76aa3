namespace LORDAVIO.Client.Android.Contract.SearchContract
{
    /// <summary>
    /// The document list's filter screen, as its presenter sees it.
    /// </summary>
    public interface IDocumentListFilterView : IView
    {
    }
}
