/*
 * Builds an update operation for a table from a target object and lambdas that each select one of
 * its properties. The name of each selected property picks a column, and that property's current
 * value on the target becomes an equality condition. All the conditions go to the update in a
 * single call. Selectors whose body is not a property access add nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;

namespace LORDAVIO.Client.Sqlite.Repositories;

public static class UpdateHelperRepostory
{
    public static UpdateHelper GetUpdateHelper<T>(T target, TableBase tblSync,
        params Expression<Func<T, object>>[] updateValues)
    {
        var update = DbOperationFactory.Update(tblSync);
        var updateContidion = new List<SimpleCondition>();
        updateValues.ForEach(exp =>
        {
            if (exp.NodeType == ExpressionType.Lambda)
                if (exp.Body.NodeType == ExpressionType.MemberAccess || exp.Body is UnaryExpression)
                {
                    if (exp.Body is MemberExpression prop)
                    {
                        if (prop.Member is PropertyInfo propInfo)
                        {
                            var col = tblSync.GetColumn(propInfo.Name);
                            // The value is read from the target by reflection when the helper is
                            // built, not when the update runs.
                            updateContidion.Add(SimpleCondition.Equal(col, propInfo.GetValue(target)));
                        }
                    }
                    else if (exp.Body is UnaryExpression exp1)
                    {
                        if ((exp1.Operand as MemberExpression).Member is PropertyInfo propInfo2)
                        {
                            var col = tblSync.GetColumn(propInfo2.Name);
                            updateContidion.Add(SimpleCondition.Equal(col, propInfo2.GetValue(target)));
                        }
                    }
                }
        });
        // If no selector yields a condition, an empty array is passed.
        update.Update(updateContidion.ToArray());
        return update;
    }
}
