/*
 * Writes selected properties of one mapped entity back to SQLite as an UPDATE limited to the row
 * whose primary key column equals the entity's key value.
 */
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;
using LORDAVIO.Client.Sqlite.Repositories;
using System;
using System.Linq;
using System.Linq.Expressions;
using SQL_DB = LORDAVIO.Client.Database.Sqlite;

namespace LORDAVIO.Mobile.Common.RepositoryExtensions
{
    public class UpdateRepositoryHelper
    {
        public static void Update<T>(T data, params Expression<Func<T, object>>[] updateValues)
        {
            // With no property selectors, or no mapping for T below, the method returns without
            // running any statement.
            if (updateValues == null || !updateValues.Any()) return;
            var maps = CXMappings.Get<T>();
            if (maps == null) return;

            // The key is read by reflection from the entity and becomes the WHERE column = value
            // condition, so a wrong key updates another row or none.
            var primarykeyValue = maps.PrimaryKeyMap.PropertyInfo.GetValue(data, null);
            var update = UpdateHelperRepostory.GetUpdateHelper(data, maps.Table, updateValues);
            var updateOperation = update.Where(true, SimpleCondition.Equal(maps.PrimaryKeyMap.Column, primarykeyValue));
            SQL_DB.SqliteClient.Current.ExecuteNonQuery(updateOperation);
        }
    }
}
