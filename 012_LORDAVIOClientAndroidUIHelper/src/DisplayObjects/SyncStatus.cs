/*
 * Names three sync states: downloading, uploading and waiting.
 */
namespace LORDAVIO.Client.Android.UIHelper.DisplayObjects
{
    public enum SyncStatus
    {
        Downloading,
        Uploading,
        Waiting,
    }
}
