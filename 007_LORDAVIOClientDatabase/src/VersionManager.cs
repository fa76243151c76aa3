using LORDAVIO.Client.Database.Version;
namespace LORDAVIO.Client.Database
{
    /// <summary>
    /// Helps to initialize database and upgrad it 
    /// </summary>
    public class VersionManager
    {
        /// <summary>
        /// Static and replaced by every VersionManager constructed, so the last one created serves
        /// all script managers.
        /// </summary>
        internal static IDBVersionService Service;

        private double _version = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="VersionManager"/> class.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <param name="dbVersionService">The database version service.</param>
        public VersionManager(double version, IDBVersionService dbVersionService)
        {
            this._version = version;

            VersionManager.Service = dbVersionService;
        }

        /// <summary>
        /// Executes the script.
        /// </summary>
        /// <param name="script">The script.</param>
        private void ExecuteScript(string script)
        {
            VersionManager.Service.ExecuteScript(script);
        }

        /// <summary>
        /// Updates the version into database.
        /// </summary>
        /// <param name="version">The version.</param>
        private void UpdateVersionIntoDatabase(double version)
        {


            VersionManager.Service.SaveOrUpdateVersion(version);
        }


        /// <summary>
        /// Gets the version in database.
        /// </summary>
        /// <returns>double</returns>
        private double GetVersionInDatabase()
        {


            return VersionManager.Service.GetLatestVersion();

        }



        /// <summary>
        /// Upgrades this instance.
        /// </summary>
        public void Upgrade()
        {
            var dbVersion = GetVersionInDatabase();

            // Runs only when the stored version is lower; equal or higher stored versions leave
            // the database untouched.
            if (!(dbVersion < this._version))
            {
                return;
            }

            // Scripts are chosen by the version currently stored, so every migration after it is
            // applied in one pass.
            var listOfScripts = CXDatabaseApplication.Current.ScriptManager.GetScriptsByVersion(dbVersion);

            foreach (var s in listOfScripts)
            {

                ExecuteScript(s);
            }

            // The version is saved only after all scripts run; a script that throws leaves the old
            // version stored.
            UpdateVersionIntoDatabase(this._version);
        }

        public void ClearDatabase()
        {
            VersionManager.Service.ClearDatabase();
        }
    }
}
