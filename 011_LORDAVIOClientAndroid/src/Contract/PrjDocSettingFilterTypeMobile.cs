namespace LORDAVIO.Client.Android.Contract
{
    /// <summary>
    /// The drawing viewer's filter menu entries, by the ids its rows give (PublicationSpaceRevisionFileActivity.ShowFilterMenus):
    /// status rows All/Open/Late/Closed are -1 to -4, layer rows All/Annotations/QRCode are -5 to -7; form types use their
    /// positive PrjDocSetting ids.
    /// </summary>
    public enum PrjDocSettingFilterTypeMobile
    {
        AllActive = -1,
        UnclosedActive = -2,
        Overdue = -3,
        Closed = -4,
        Pins = -5,
        AllMarkup = -6,
        MarkupText = -7
    }
}
