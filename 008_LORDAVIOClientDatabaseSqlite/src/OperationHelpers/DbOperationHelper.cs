/*
 * Base for the statement builders: each subclass keeps the main table, a list of WHERE conditions
 * and a ParameterCounter, renders SQL through GetQuery and returns the matching values through
 * GetSqliteParameters.
 */
using Microsoft.Data.Sqlite;
using System.Collections.Generic;

namespace LORDAVIO.Client.Database.Sqlite.OperationHelpers
{
    public abstract class DbOperationHelper
    {
        protected TableBase _mainTable;
        protected IList<Condition> _whereConditions;

        protected DbOperationHelper(TableBase mainTable, ParameterCounter parameterCounter = null)
        {
            _mainTable = mainTable;
            _whereConditions = new List<Condition>();

            // Passing in another helper's counter lets a sub-query draw names from the same
            // sequence, so its placeholders differ from the outer statement's.
            ParameterCounter = parameterCounter == null ? new ParameterCounter() : parameterCounter;
        }

        public DbOperationHelper Where(bool isUpdate, params Condition[] conditions)
        {
            _whereConditions.Add(isUpdate, ParameterCounter, conditions);

            return this;
        }

        public ParameterCounter ParameterCounter { get; set; }

        public abstract string GetQuery();

        public abstract IList<SqliteParameter> GetSqliteParameters();
    }
}
