namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// The view types of the list-control table's cells: a plain value cell, or a cell of the
    /// actions column.
    /// </summary>
    internal static class CellItemType
    {
        public const int NORMAL = 0;
        public const int ACTION = 1;
    }
}
