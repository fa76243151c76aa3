// Stand-in for the Syncfusion licensing library (Syncfusion.Licensing): RegisterLicense, which the
// app calls at start. It records the key string it is handed; it makes no key and unlocks nothing.
namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        /// <summary>The last key string handed to RegisterLicense, as given.</summary>
        internal static string RegisteredKey { get; private set; }

        public static void RegisterLicense(string licenseKey)
        {
            RegisteredKey = licenseKey;
        }
    }
}
