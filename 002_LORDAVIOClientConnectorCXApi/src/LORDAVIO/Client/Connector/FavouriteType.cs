/*
 * Kinds of favourite numbered 0 to 12; Search is an alias sharing SavedSearch's value 1, so the
 * two compare equal.
 */
namespace LORDAVIO.Client.Connector
{
    /// <summary>
    /// What a favourite holds.
    /// </summary>
    public enum FavouriteType
    {
        Favorite = 0,
        SavedSearch = 1,
        Workflow = 2,
        DocSetting = 3,
        UnfilteredList = 4,
        FilteredList = 5,
        Create = 6,
        Document = 7,
        Hotlist = 8,
        Post = 9,
        Internal = 10,
        Recent = 11,
        Download = 12,
        Search = SavedSearch,
    }
}
