namespace LORDAVIO.Client.Connector
{
    /// <summary>
    /// The fixed filters of a document search, by the field they filter on.
    /// </summary>
    public enum FilterTypeId
    {
        KeyWord = -17,
        KeyWordMood = -18,
        Status = 3,
        Document_Status = 4,
        Reference = 5,
        Address = -2,
        Attention = 7,
        Copy = 8,
        Info = 9,
        DateFrom = 10,
        DateTo = 11,
        DocumentDate = 12,
        Page_Text = 13,
        PrjDocSetting = 14,
        SearchAll = 15,
    }
}
