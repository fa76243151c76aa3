/*
 * Holds paging state: a current offset and a page size.
 */
namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    public class DocumentListRuntime
    {
        public int CurrentOffset { get; set; }
        public int PageSize { get; set; }
    }
}
