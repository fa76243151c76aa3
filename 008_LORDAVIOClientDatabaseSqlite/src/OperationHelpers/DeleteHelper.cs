/*
 * Builds a SQLite DELETE statement for the main table from the inherited where conditions, and
 * supplies their parameters for binding.
 */
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Text;

namespace LORDAVIO.Client.Database.Sqlite.OperationHelpers;

public class DeleteHelper : DbOperationHelper
{
    public DeleteHelper(TableBase mainTable) : base(mainTable, null)
    {
    }

    public override string GetQuery()
    {
        StringBuilder query = new StringBuilder();
        query.AppendFormat("DELETE FROM {0} ", _mainTable.Name);
        query.Append("WHERE ");
        // Conditions are joined with AND, so a row is deleted only when every condition matches.
        var where = String.Join(" AND ", _whereConditions.ToColumnEqualSqliteParameter());
        query.Append(where);

        return query.ToString();
    }

    public override IList<SqliteParameter> GetSqliteParameters()
    {
        // The same conditions produce both the WHERE text and these parameters, keeping them in
        // step.
        return _whereConditions.GetSqliteParameters();
    }
}
