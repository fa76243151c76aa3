namespace LORDAVIO.Client.Database
{
    /// <summary>
    /// CXDatabaseApplication should not be created manually, it is created by the StartUp method
    ///</summary> 
    public class CXDatabaseApplication
    {


        /// <summary>
        /// The constructor is private so the only instance comes from StartUp.
        /// </summary>
        CXDatabaseApplication()
        {
        }

        /// <summary>
        /// Gets the transaction scope.
        /// </summary>
        /// <value>The transaction scope.</value>
        public ITransactionScope TransactionScope { get; private set; }


        /// <summary>
        /// Gets the column type factory.
        /// </summary>
        /// <value>The column type factory.</value>
        public ICXColumnTypeFactory ColumnTypeFactory { get; private set; }

        /// <summary>
        /// Gets the script manager.
        /// </summary>
        /// <value>The script manager.</value>
        public TableScriptManagerBase ScriptManager { get; private set; }

        /// <summary>
        /// Gets the work mode.
        /// </summary>
        /// <value>The work mode.</value>
        public SqliteWorkMode SqliteWorkMode { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this instance is SQL server.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is SQL server.; otherwise, <c>false</c>.
        /// </value>
        public bool IsSqlServer { get; private set; }



        /// <summary>
        /// Starts the up.
        /// </summary>
        /// <param name="transactionScope">The transaction scope.</param>
        /// <param name="columnTypeFactory">The column type factory.</param>
        /// <param name="scriptManager">The script manager.</param>
        /// <param name="isSqlServer">if set to <c>true</c> [is SQL SERVER].</param>
        /// <param name="sqliteWorkMode">The sqlite work mode.</param>
        public static void StartUp
            (
            ITransactionScope transactionScope, 
            ICXColumnTypeFactory columnTypeFactory, 
            TableScriptManagerBase scriptManager, 
            bool isSqlServer = false,
            SqliteWorkMode sqliteWorkMode = LORDAVIO.Client.Database.SqliteWorkMode.SingleDataReader)
        {

            //If CXDatabaseApplication has already been created ignore the request 
            if (_instance != null)
                return;

            // Double-checked creation: the outer check skips the lock once set, and the inner
            // check stops two racing callers from both creating an instance.
            lock (_lockObject)
            {
                if (_instance == null)
                {
                    // Only the first StartUp call takes effect; later calls with different
                    // arguments are silently ignored.
                    _instance = new CXDatabaseApplication();
                    _instance.TransactionScope = transactionScope;
                    _instance.ColumnTypeFactory = columnTypeFactory;
                    _instance.ScriptManager = scriptManager;
                    _instance.IsSqlServer = isSqlServer;
                    _instance.SqliteWorkMode = sqliteWorkMode;
                }
            }

        }

        /// <summary>
        /// Gets the current.
        /// </summary>
        /// <value>The current.</value>
        public static CXDatabaseApplication Current
        {
            // Returns null until StartUp has run; TblDb_Version and GetCreateTableScript
            // dereference it without a check.
            get
            {
                //CXDatabaseApplication should be created by StartUp before any usage so it is not null

#pragma warning disable 1591
                  return _instance;
#pragma warning restore 1591
            }
        }



     
 

        #region private
#pragma warning disable 1591
        private static CXDatabaseApplication _instance = null;
        private static readonly object _lockObject = new object();
#pragma warning restore 1591

        #endregion

    }
}
