/*
 * Static entry points that read, save and delete mapped objects through SqliteClient.Current.
 * Reads build a QueryPart and run it with a CXDataReader; in network mode, HasMany collection
 * properties are then filled by further queries, one per sub-part. Saves walk the relationship
 * graph in a fixed order: referenced objects first, then the object and its base-class row, then
 * HasMany and HasOne children stamped with the parent's key. Deletes remove the object's rows and
 * then cascade into HasMany and HasOne children. The save existence check needs an open write
 * connection from ConnectionPool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;
using Microsoft.Data.Sqlite;

namespace LORDAVIO.Client.Database.Sqlite.Mapping
{
    public class SqliteSession
    {
        #region Query

        /// <summary>
        /// Uses a null-seeded QueryPart, so the class map comes from T.
        /// </summary>
        public static IList<T> Query<T>(Expression<Func<T, bool>> predicate)
            where T : class, new()
        {
            return Query(new QueryPart<T>(null).Where(predicate));
        }

        public static IList<T> Query<T>(T obj)
            where T : class, new()
        {
            return Query<T>(CXMappings.Get(obj), obj);
        }

        /// <summary>
        /// Loads by primary key: the value read from obj's key property must equal the key column.
        /// </summary>
        static IList<T> Query<T>(ICXClassMap classMap, T obj)
            where T : class, new()
        {
            return Query(new QueryPart<T>(obj).Where(
                SimpleCondition.Equal(classMap.PrimaryKeyMap.Column, classMap.PrimaryKeyMap.PropertyInfo.GetValue(obj, null))));
        }

        /// <summary>
        /// Fills HasMany collection properties after the main read. Entries other than the root's
        /// own map that own sub-parts are visited, and the method recurses into every sub-part, so
        /// nested collections are filled depth-first.
        /// </summary>
        private static void TryQueryCollectionProperties(IQueryPart queryPart)
        {
            var nextQueryPartList = queryPart.ClassMapTableList.Where(x=>x.ClassMap != queryPart.FromClassMap && x.SubQueryPartList.Count > 0);
            foreach (var classMapTable in nextQueryPartList)
            {
                foreach (var subQueryPart in classMapTable.SubQueryPartList)
                {
                    // Runs only when the parent's RelationObjectList has entries. For example,
                    // parents with ids 3 and 7 add "foreign key IN (3, 7)" to the child statement,
                    // so one query fetches the children of all parents.
                    if (classMapTable.Relationship.Type == CXRelationshipType.HasMany && queryPart.FromClassMapTable.RelationObjectList.Count > 0)
                    {
                        //Restrict the sub query to the loaded parents
                        subQueryPart.SelectHelper.Where(false, new InCondition(classMapTable.Relationship.ForeignKey,
                            "", queryPart.FromClassMapTable.RelationObjectList.Select(x=>(object)x.Id).ToArray()));


                        // Element type of the collection property: the element type for an array,
                        // otherwise the first generic argument, as with List<T>.
                        var property = classMapTable.Relationship.ForeignProperty;
                        var genericListParameterType = property.PropertyType.IsArray ?
                                                       property.PropertyType.GetElementType() : property.PropertyType.GetGenericArguments()[0];
                        //Perform Query
                        var reader = new CXDataReader(subQueryPart);

                        // ExecuteReader is generic and the element type is known only at run time,
                        // so it is bound and invoked through reflection.
                        typeof(SqliteClient).GetMethod("ExecuteReader", new []{typeof(SelectHelper),typeof(CXDataReader)})
                            .MakeGenericMethod(new[] { genericListParameterType })
                            .Invoke(SqliteClient.Current, new object[] { subQueryPart.SelectHelper, reader });


                        // Recurses before assigning, so grandchildren are filled on the loaded
                        // children first.
                        TryQueryCollectionProperties(subQueryPart);


                        //SetValue To Main Query Instance
                        foreach (var relationObject in queryPart.FromClassMapTable.RelationObjectList)
                        {
                          // Takes the children recorded in this table for one parent id, through
                          // the generic GetObjectList, bound by reflection.
                          var list = typeof(ClassMapTable).GetMethod("GetObjectList", new[] { typeof(long) }).MakeGenericMethod(new[] { genericListParameterType }).Invoke(classMapTable, new[] { (object)relationObject.Id });

                            object value;
                            // Array-typed properties get ToArray() of the list; other property
                            // types receive the list object itself.
                            if (property.PropertyType.IsArray)
                            {
                                value = list.GetType().GetMethod("ToArray").Invoke(list, null);
                            }
                            else
                            {
                                value = list;
                            }
                        
                            property.SetValue(relationObject.Instance, value, null);
                        }
                    }
                    else
                    {
                        // Non-HasMany entries run no query of their own, but their sub-parts may
                        // still own HasMany tables.
                        TryQueryCollectionProperties(subQueryPart);
                    }
                }
            }
        }

        /// <summary>
        /// The collection pass runs only in NetworkMode; in any other mode only the main statement
        /// runs and HasMany properties are left as the reader sets them.
        /// </summary>
        public static IList<T> Query<T>(QueryPart<T> queryPart)
            where T : class, new()
        {
            var reader = new CXDataReader(queryPart);

            //Query other colletion properties.
            if(CXDatabaseApplication.Current.SqliteWorkMode == SqliteWorkMode.NetworkMode)
            {
                IList<T> mainList = SqliteClient.Current.ExecuteReader<T>(queryPart.SelectHelper, reader);
              
                TryQueryCollectionProperties(queryPart);

                return mainList;
            }
            else
            {
                return SqliteClient.Current.ExecuteReader<T>(queryPart.SelectHelper, reader);
            }
        }

        /// <summary>
        /// Starts a chainable query whose map is resolved from T.
        /// </summary>
        public static QueryPart<T> CreateQuery<T>() where T : class,new()
        {
            return new QueryPart<T>(null);
        }

        #endregion

        #region Save


        /// <summary>
        /// With no matching row, obj is saved normally. Otherwise, for each match, obj gets that
        /// row's primary key and is saved again, so obj's values are written over every matching
        /// row one by one.
        /// </summary>
        public static void SaveOrUpdateByConditions<T>(T obj, Expression<Func<T, bool>> predicate, bool isSaveLocal = false)
            where T : class, new()
        {
            if (obj==null)
            {
                return;
            }

            var objList = Query(predicate);
            if (!objList.Any())
            {
                SaveOrUpdate(obj, isSaveLocal);
            }
            else
            {
                var classMap = CXMappings.Get<T>();
                foreach (var old in objList)
                {
                    var target = obj;
                    classMap.PrimaryKeyMap.PropertyInfo.SetValue(target, classMap.PrimaryKeyMap.PropertyInfo.GetValue(old, null), null);
                    SaveOrUpdate(target);
                }
            }
          
        }


        /// <summary>
        /// Save Or Update
        /// </summary>
        /// <param name="isSaveLocal">save to slave database</param>
        public static void SaveOrUpdate(object obj, bool isSaveLocal = false, bool isLongId = false)
        {
            if (obj == null)
            {
                return;
            }

            // Map of the runtime type, so a derived object uses its own map and BaseClassMap.
            var classMap = CXMappings.Get(obj);
            // Only Reference relations marked IsSaveReference are saved. Other references are left
            // untouched, although obj's foreign key value is still written as it stands.
            var oneOrManyReferenceRelationList = classMap.RelationshipList.Where(x => x.Type == CXRelationshipType.Reference && x.IsSaveReference);
            var otherRelationList = classMap.RelationshipList.Where(x => x.Type != CXRelationshipType.Reference);

            //References collection
            foreach (var relation in oneOrManyReferenceRelationList)
            {
                var inner = relation.ForeignProperty.GetValue(obj, null);
                if (inner == null) continue;
                // The referenced object is saved first, and its key is then copied into obj's
                // foreign key property, named after relation.ForeignKey, before obj itself is
                // written.
                SaveOrUpdate(inner, isSaveLocal, relation.IsReferenceIdIsLong);
                obj.GetType().GetProperty(relation.ForeignKey.Name).SetValue(
                    obj, relation.ClassMap.PrimaryKeyMap.PropertyInfo.GetValue(inner, null), null);
            }

            //Save Object
            PerformSaveOrUpdate(classMap, obj, isSaveLocal, isLongId);

            //Save Base Object
            if (classMap.BaseClassMap != null)
            {
                // The base-class row is written with the same object, converted to the base type
                // inside PerformSaveOrUpdate.
                PerformSaveOrUpdate(classMap.BaseClassMap, obj, isSaveLocal, isLongId);
            }

            // Read only after the parent rows are written, so children get the key as it stands
            // after the save.
            var idValue = classMap.PrimaryKeyMap.PropertyInfo.GetValue(obj, null);

            foreach (var relation in otherRelationList)
            {
                switch (relation.Type)
                {
                    // With the three enum values and Reference filtered out, only HasMany and
                    // HasOne reach this switch.
                    case CXRelationshipType.HasMany:
                        var childList = relation.ForeignProperty.GetValue(obj, null);
                        if (childList != null)
                        {
                            // The foreign key property is looked up once from the first item's
                            // type and reused for every item, so the items are expected to share
                            // that type.
                            PropertyInfo pk = null;
                            Type type = null;
                            foreach (var item in childList as IList)
                            {
                                if (type == null)
                                {
                                    type = item.GetType();
                                    pk = item.GetType().GetProperty(relation.ForeignKey.Name);
                                }

                                pk.SetValue(item, idValue, null);

                                SaveOrUpdate(item, isSaveLocal, false);
                            }
                        }
                        break;
                    // A one-to-one child is stamped with the parent's key and saved; a null child
                    // is skipped.
                    case CXRelationshipType.HasOne:
                        var one = relation.ForeignProperty.GetValue(obj, null);
                        if (one != null)
                        {
                            one.GetType().GetProperty(relation.ForeignKey.Name).SetValue(one, idValue, null);
                            SaveOrUpdate(one, isSaveLocal, false);
                        }
                        break;
                    default:
                        throw new Exception("Relationship Type is not implemented");
                }
            }
        }

        /// <summary>
        /// Chooses UPDATE or INSERT. The primary-key value is compared with the type's default
        /// first, and the existence query runs only when that comparison passes. When the query
        /// returns 1, the row is updated by primary key; otherwise a row is inserted.
        /// </summary>
        static void PerformSaveOrUpdate(ICXClassMap classMap, object obj, bool isSaveLocal = false, bool isLongId = false)
        {
            // Converts obj to the map's type, so the same object can be written once through its
            // own map and once through its base map.
            var cxObj = Utilities.ChangeType(obj, classMap.CXObjectType);
            var id = classMap.PrimaryKeyMap.PropertyInfo.GetValue(cxObj, null);
            var defaultValue = GetDefaultValue(classMap.PrimaryKeyMap.PropertyInfo.PropertyType);
            var bl = id != defaultValue && PerformQueryInSaveOrUpdate(classMap, cxObj) == 1;

            if (bl)
            {
                SqliteClient.Current.ExecuteNonQuery(QueryBuilder.GetUpdateHelper(classMap, cxObj,
                    SimpleCondition.Equal(classMap.PrimaryKeyMap.Column, classMap.PrimaryKeyMap.PropertyInfo.GetValue(obj, null))));
            }
            else
            {
                SqliteClient.Current.ExecuteNonQuery(QueryBuilder.GetInsertHelper(classMap, cxObj, isSaveLocal, isLongId));
            }
        }

        /// <summary>
        /// Existence probe on the primary key: returns 1 when a row exists. When no row exists,
        /// ExecuteScalar returns null and Convert.ToInt32(null) gives 0.
        /// </summary>
        static int PerformQueryInSaveOrUpdate(ICXClassMap classMap, object realObj)
        {
            // Requires a write connection from ConnectionPool.Current and throws when there is
            // none.
            var threadConnection = ConnectionPool.Current.WriteConnection;
            if(threadConnection == null)
            {
                throw new Exception("Must Run in a Transation!");
            }

            var idColumn = classMap.PrimaryKeyMap.Column;
            // The parameter is named after the key column; for a column named Id, the command is
            // "SELECT 1 FROM table WHERE Id = @Id".
            var idSqlParameterName = string.Format("@{0}", idColumn.Name);
            using (var command = threadConnection.Connection.CreateCommand())
            {
                command.CommandText =
                    string.Format("SELECT 1 FROM {0} WHERE {1} = {2} ", classMap.Table.Name, idColumn.Name, idSqlParameterName);
                command.Parameters.Clear();
                command.Parameters.Add(new SqliteParameter(idSqlParameterName,idColumn.ColumnType.DotNetDbType) {
                    Value = classMap.PrimaryKeyMap.PropertyInfo.GetValue(realObj, null)
                });

                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// Batch form of SaveOrUpdate(object). The map is resolved once from T, not from each
        /// object's runtime type. A null or empty sequence does nothing.
        /// </summary>
        public static void SaveOrUpdate<T>(IEnumerable<T> objList, bool isSaveLocal = false, bool isLongId = false)
        {
            if (objList == null || !objList.Any())
            {
                return;
            }

            var classMap = CXMappings.Get<T>();

            var oneOrManyReferenceRelationList = classMap.RelationshipList.Where(x => x.Type == CXRelationshipType.Reference && x.IsSaveReference);
            var otherRelationList = classMap.RelationshipList.Where(x => x.Type != CXRelationshipType.Reference);
            // Each item follows the same order as the single-object save: references, the item,
            // its base row, then its children.
            foreach (var obj in objList)
            {
                //References collection
                foreach (var relation in oneOrManyReferenceRelationList)
                {
                    var inner = relation.ForeignProperty.GetValue(obj, null);
                    if (inner == null) continue;
                    SaveOrUpdate(inner, isSaveLocal, relation.IsReferenceIdIsLong);
                    obj.GetType().GetProperty(relation.ForeignKey.Name).SetValue(
                        obj, relation.ClassMap.PrimaryKeyMap.PropertyInfo.GetValue(inner, null), null);
                }

                //Save Object
                PerformSaveOrUpdate(classMap, obj, isSaveLocal, isLongId);

                //Save Base Object
                if (classMap.BaseClassMap != null)
                {
                    PerformSaveOrUpdate(classMap.BaseClassMap, obj, isSaveLocal, isLongId);
                }

                var idValue = classMap.PrimaryKeyMap.PropertyInfo.GetValue(obj, null);

                foreach (var relation in otherRelationList)
                {
                    switch (relation.Type)
                    {
                        case CXRelationshipType.HasMany:
                            var childList = relation.ForeignProperty.GetValue(obj, null);
                            if (childList != null)
                            {
                                PropertyInfo pk = null;
                                Type type = null;
                                foreach (var item in childList as IList)
                                {
                                    if (type == null)
                                    {
                                        type = item.GetType();
                                        pk = item.GetType().GetProperty(relation.ForeignKey.Name);
                                    }

                                    pk.SetValue(item, idValue, null);

                                    SaveOrUpdate(item, isSaveLocal, false);
                                }
                            }
                            break;
                        case CXRelationshipType.HasOne:
                            var one = relation.ForeignProperty.GetValue(obj, null);
                            if (one != null)
                            {
                                one.GetType().GetProperty(relation.ForeignKey.Name).SetValue(one, idValue, null);
                                SaveOrUpdate(one, isSaveLocal, false);
                            }
                            break;
                        default:
                            throw new Exception("Relationship Type is not implemented");
                    }
                }
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Deletes the object's own rows first, then cascades. Reference relations are never
        /// followed, so referenced objects survive.
        /// </summary>
        public static void Delete(object obj)
        {
            if (obj == null)
            {
                return;
            }


            var classMap = CXMappings.Get(obj);

            PerformDelete(classMap, obj);

            var relationList = classMap.RelationshipList.Where(x => x.Type != CXRelationshipType.Reference);
            //HasOne one-to-one
            //HasMany one-to-many//both in the otherside
            foreach (var relation in relationList.ToList())
            {
                // HasMany children in a list are deleted recursively, and each one cascades in
                // turn. A null HasOne child is harmless because Delete returns on null.
                switch (relation.Type)
                {
                    case CXRelationshipType.HasMany:
                        var list = relation.ForeignProperty.GetValue(obj, null) as IList;
                        if (list != null)
                        {
                            foreach (var childObj in list)
                            {
                                Delete(childObj);
                            }
                        }
                        break;
                    case CXRelationshipType.HasOne:
                        var one = relation.ForeignProperty.GetValue(obj, null);
                        Delete(one);
                        break;
                    default:
                        throw new Exception("Relationship Type is not implemented");

                }
            }


        }

        /// <summary>
        /// Loads the matches and then deletes each object, so cascades into children apply as well.
        /// </summary>
        public static void DeleteByConditions<T>(Expression<Func<T, bool>> predicate) where T : class,new()
        {
            foreach (var obj in Query<T>(predicate))
            {
                Delete(obj);
            }
        }

        /// <summary>
        /// When a base map exists, the base-table row is deleted first, matching the base key
        /// column against the derived object's key value; the row in the class's own table is
        /// deleted afterwards.
        /// </summary>
        static void PerformDelete(ICXClassMap classMap, object obj)
        {
            var cxObj = Utilities.ChangeType(obj, classMap.CXObjectType);
            if (classMap.BaseClassMap != null)
            {
                SqliteClient.Current.ExecuteNonQuery(QueryBuilder.GetDeleteHelper(classMap.BaseClassMap, Utilities.ChangeType(cxObj, classMap.BaseClassMap.CXObjectType),
                    SimpleCondition.Equal(classMap.BaseClassMap.PrimaryKeyMap.Column, classMap.PrimaryKeyMap.PropertyInfo.GetValue(obj, null))));
            }

            SqliteClient.Current.ExecuteNonQuery(
                QueryBuilder.GetDeleteHelper(classMap, cxObj, SimpleCondition.Equal(classMap.PrimaryKeyMap.Column, classMap.PrimaryKeyMap.PropertyInfo.GetValue(obj, null))));
        }

        #endregion

        /// <summary>
        /// Boxed default for a key property type. Classes and interfaces give null, the listed
        /// numeric types and bool give their own zero or false, and any other value type falls back
        /// to the int 0.
        /// </summary>
        static object GetDefaultValue(Type type)
        {
            if (type.IsClass || type.IsInterface)
            {
                return null;
            }

            if (type == typeof(double))
            {
                return 0D;
            }

            if (type == typeof(long))
            {
                return 0L;
            }

            if (type == typeof(decimal))
            {
                return decimal.Zero;
            }

            if (type == typeof(float))
            {
                return 0F;
            }

            if (type == typeof(short))
            {
                return (short)0;
            }

            if (type == typeof(bool))
            {
                return false;
            }

            if (type == typeof(int))
            {
                return 0;
            }

            return 0;
        }
    }
}
