/*
 * Builds update, insert and delete helpers for one mapped object, taking column values from its
 * properties by reflection through the class map. Update and delete default to a primary-key WHERE
 * built from the object, and caller conditions replace that WHERE; insert may first assign a new
 * key to the object.
 */
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;
using System;
using System.Linq;

namespace LORDAVIO.Client.Database.Sqlite.Mapping
{
    public class QueryBuilder
    {
        public static UpdateHelper GetUpdateHelper(ICXClassMap classMap, object cxObject, params Condition[] conditions)
        {
            UpdateHelper updateHelper = DbOperationFactory.Update(classMap.Table);
            SimpleCondition whereSimpleCondition = null;

            foreach (var propertyMap in classMap.PropertyMapList)
            {
                // A caller condition on the same table and column overrides the property's current
                // value; otherwise the column is set to what the object holds.
                Condition condition = conditions == null ? null : conditions.FirstOrDefault(t => t.Column.Table.Name == propertyMap.Column.Table.Name && t.Column.Name == propertyMap.Column.Name);
                if (condition == null)
                {
                    condition = SimpleCondition.Equal(propertyMap.Column, propertyMap.PropertyInfo.GetValue(cxObject, null), "");
                }

                // The key column is not updated; its value, from the object or from a matching
                // condition, forms the default WHERE.
                if (propertyMap.Column.IsPrimaryKey)
                {
                    whereSimpleCondition = SimpleCondition.Equal(propertyMap.Column, condition.FirstValue, "");
                }
                else
                {
                    updateHelper.Update(condition as SimpleCondition);
                }
            }

            if (conditions == null || conditions.Length == 0)
            {
                updateHelper.Where(false, whereSimpleCondition);
            }
            else
            {
                // Passed conditions also become the WHERE, so a condition on a non-key column such
                // as Status both sets Status and filters on it.
                updateHelper.Where(false, conditions);
            }

            return updateHelper;
        }

        public static InsertHelper GetInsertHelper(ICXClassMap classMap, object cxObject, bool isSaveLocal = false, bool isLongId = false)
        {
            InsertHelper insertHelper = DbOperationFactory.Insert(classMap.Table);

            // isLongId chooses whether the key is read as int or long, so it must match the key
            // property's type.
            if (!isLongId)
            {
                // A key of 0 means unassigned: a local save gets the next negative id, a managed
                // key gets the next id, and with neither the insert is refused.
                if ((int)classMap.PrimaryKeyMap.PropertyInfo.GetValue(cxObject, null) == 0)
                {
                    if (!isSaveLocal && !classMap.IsPrimayKeyValueManaged)
                    {
                        throw new Exception(string.Format("Table {0} Primary Key == 0, Please assign it or Config it to be auto generated", classMap.Table.Name));
                    }

                   int nextId = isSaveLocal ? DataAccess.RetrieveNextNegativeId(classMap.Table.Name) : DataAccess.RetrieveNextId(classMap.Table.Name);
                    
                    // The new key is written back into the object, so the caller sees it after the
                    // call.
                    classMap.PrimaryKeyMap.PropertyInfo.SetValue(cxObject, nextId, null);
                }
            }
            else
            {
                if ((long)classMap.PrimaryKeyMap.PropertyInfo.GetValue(cxObject, null) == 0)
                {
                    if (!isSaveLocal && !classMap.IsPrimayKeyValueManaged)
                    {
                        throw new Exception(string.Format("Table {0} Primary Key == 0, Please assign it or Config it to be auto generated", classMap.Table.Name));
                    }

                    long nextId = isSaveLocal ? DataAccess.RetrieveNextNegativeLongId(classMap.Table.Name) : DataAccess.RetrieveNextLongId(classMap.Table.Name);
                    classMap.PrimaryKeyMap.PropertyInfo.SetValue(cxObject, nextId, null);
                }
            }

            // Every mapped property, the key included, becomes an inserted column value.
            SimpleCondition[] conditions = classMap.PropertyMapList.Select(propertyMap =>
            {
                return SimpleCondition.Equal(propertyMap.Column, propertyMap.PropertyInfo.GetValue(cxObject, null), "");
            }
            ).ToArray();

            insertHelper.Insert(conditions);

            return insertHelper;
        }

        public static DeleteHelper GetDeleteHelper(ICXClassMap classMap, object cxObject, params Condition[] conditions)
        {
            DeleteHelper deleteHelper = DbOperationFactory.Delete(classMap.Table);

            // Without conditions, the row is deleted by the object's primary key; with conditions,
            // the object is not read at all.
            if (conditions == null || conditions.Length == 0)
            {
                CXPropertyMap propertyMap = classMap.PropertyMapList.FirstOrDefault(x => x.Column.IsPrimaryKey);

                SimpleCondition whereSimpleCondition = SimpleCondition.Equal(propertyMap.Column, propertyMap.PropertyInfo.GetValue(cxObject, null), "");
                deleteHelper.Where(false, whereSimpleCondition);
            }
            else
            {
                deleteHelper.Where(false, conditions);
            }

            return deleteHelper;
        }
    }
}
