namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Priorities of the Modules page's downloads (SyncFactory's defaults for folders and form settings).
    /// </summary>
    public enum ModulePriority
    {
        Download = 6,
        DownloadProjectSettings = 7
    }
}
