namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Row kinds of a sectioned list, numbered as SectionIndexHelper's ViewType (a header is 0).
    /// </summary>
    public enum RowType
    {
        RowTypeHeader = 0
    }
}
