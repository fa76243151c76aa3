namespace LORDAVIO.Client.Connector
{
    /// <summary>
    /// Size that photos are uploaded or downloaded at. Default is the low setting.
    /// </summary>
    public enum AttachmentImageResolution
    {
        Default = 0,
        High = 1,
        Native = 2,
        UltraHigh3840 = 3,
        Low = Default,
        High1920 = High,
    }

    /// <summary>
    /// When the app looks for a newer version.
    /// </summary>
    public enum CheckForUpdateType
    {
        forUploadAndApp = 0,
        forApp = 1,
        neverCheck = 2,
        Auto = forUploadAndApp,
    }

    public enum BoolEnum
    {
        No = 0,
        Yes = 1,
        False = No,
    }

    public enum ShowTimestampOnPhoto
    {
        No = 0,
        Yes = 1,
        YES = Yes,
    }
}
