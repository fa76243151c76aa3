namespace LORDAVIO.Client.Android.Contract
{
    /// <summary>
    /// The drawing viewer's filter menu row "All" under Status (id -1): pins of every form type.
    /// </summary>
    public enum PrjDocSettingMobile
    {
        AllDocuments = -1
    }
}
