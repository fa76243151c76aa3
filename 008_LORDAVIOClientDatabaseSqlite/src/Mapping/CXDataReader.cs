/*
 * Builds one result row into an object graph described by a query part. Read creates the root
 * instance from the FROM table's columns, then LoadInstance walks the joined tables, builds each
 * related object from the same row and assigns it to the owning property. A joined table of a
 * one-to-many relationship is not assigned; instead the row's root object, with its Id and
 * ForeignKey, is added to the FROM table's RelationObjectList. The reader passed to Read is kept
 * in _reader so GetColumnValue can use it and DisposeDBReader can close it later.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace LORDAVIO.Client.Database.Sqlite.Mapping
{
    public class CXDataReader
    {
        protected IQueryPart _queryPart;
        /// <summary>
        /// The reader currently being read; GetColumnValue reads from this field rather than from a
        /// parameter, so it must be set before any column is read.
        /// </summary>
        protected DbDataReader _reader;

        public CXDataReader(IQueryPart queryPart)
        {
            _queryPart = queryPart;
        }

        public object Read(DbDataReader reader)
        {
            _reader = reader;
            RelationObject relationObject = CreateInstance(reader, _queryPart.FromClassMapTable);
            LoadInstance(reader, _queryPart, relationObject);
            return relationObject.Instance;
        }

        private void LoadInstance(DbDataReader reader, IQueryPart queryPart, RelationObject relationObject)
        {
            // Stops the same object from being added to RelationObjectList twice for one row,
            // whether the FROM table itself or one of its joined tables is one-to-many.
            bool isLoaded = false;

            // For listProperty
            if (queryPart.FromClassMapTable.Relationship != null && queryPart.FromClassMapTable.Relationship.Type == CXRelationshipType.HasMany)
            {
                queryPart.FromClassMapTable.RelationObjectList.Add(relationObject);
                isLoaded = true;
            }
            // End of For listProperty

            List<ClassMapTable> classMapTableList = queryPart.ClassMapTableList.Where(x => x.ClassMap != queryPart.FromClassMap).ToList();

            // Tables of the FROM class map are excluded; each remaining table is either
            // one-to-many, which only triggers the list entry, or a single object built from its
            // own columns.
            foreach (ClassMapTable classMapTable in classMapTableList)
            {
                if (classMapTable.Relationship.Type == CXRelationshipType.HasMany)
                {
                    if (!isLoaded)
                    {
                        queryPart.FromClassMapTable.RelationObjectList.Add(relationObject);
                        isLoaded = true;
                    }
                }
                else
                {
                    // Returns null when the joined row's key is 0, which is what a missing
                    // left-joined row produces once GetColumnValue turns DBNull into 0.
                    RelationObject joinPartRelationObject = CreateInstance(reader, classMapTable);

                    if (joinPartRelationObject != null)
                    {
                        // Nested query parts fill the joined object's own relationships from the
                        // same row.
                        foreach (IQueryPart subQueryPart in classMapTable.SubQueryPartList)
                        {
                            LoadInstance(reader, subQueryPart, joinPartRelationObject);
                        }
                    }

                    // The property is set even when nothing was found, so a missing related row
                    // leaves it null.
                    classMapTable.Relationship.ForeignProperty.SetValue(relationObject.Instance, joinPartRelationObject == null ? null : joinPartRelationObject.Instance, null);
                }
            }
        }

        /// <summary>
        /// Creates an instance of the table's mapped type with its parameterless constructor and
        /// copies every mapped column into it, keeping the key and the relationship's foreign key
        /// value for the RelationObject.
        /// </summary>
        private RelationObject CreateInstance(DbDataReader reader, ClassMapTable classMapTable)
        {
            object cxObject = Activator.CreateInstance(classMapTable.ClassMap.CXObjectType);
            _reader = reader;
            long id = 0;
            long foreignKey = 0;

            foreach (CXPropertyMap propertyMap in classMapTable.ClassMap.PropertyMapList)
            {
                PropertyInfo property = propertyMap.PropertyInfo;
                // The column is looked up again by name in this ClassMapTable's table, and
                // GetColumnValue reads that definition, including its Alias.
                ColumnDefinition column = classMapTable.Table.GetColumn(propertyMap.Column.Name);
                object columnValue = GetColumnValue(reader, property, column);

                // A key of 0, whether int or long, means no row and makes the whole instance null;
                // for example a key of 7 gives Id 7, while a key of 0 returns null before the
                // remaining properties are set.
                if (column.IsPrimaryKey)
                {
                    if (columnValue.GetType() == typeof(long))
                    {
                        if (columnValue == null || (long)columnValue == 0)
                        {
                            return null;
                        }
                        else
                        {
                            id = (long)columnValue;
                        }
                    }
                    else
                    {
                        if (columnValue == null || (int)columnValue == 0)
                        {
                            return null;
                        }
                        else
                        {
                            id = (int)columnValue;
                        }
                    }
                }

                // Records the value of the relationship's foreign key column, widening an int to
                // long.
                if (classMapTable.Relationship != null
                    && column.Name == classMapTable.Relationship.ForeignKey.Name
                    && columnValue != null)
                {
                    if (columnValue.GetType() == typeof(long))
                    {
                        foreignKey = (long)columnValue;
                    }
                    else
                    {
                        foreignKey = (int)columnValue;
                    }
                }

                // For a nullable property, a value whose type differs from the underlying type is
                // converted; for example a long from the reader for a byte? property becomes a
                // byte before SetValue.
                if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)) && columnValue != null)
                {
                    NullableConverter nullableConverter = new NullableConverter(property.PropertyType);
                    if (columnValue.GetType() != nullableConverter.UnderlyingType)
                    {
                        columnValue = Convert.ChangeType(columnValue, nullableConverter.UnderlyingType);
                    }
                }

                property.SetValue(cxObject, columnValue, null);
            }

            RelationObject relationObject = new RelationObject
            {
                Id = id,
                Instance = cxObject,
                ForeignKey = foreignKey
            };

            return relationObject;
        }

        /// <summary>
        /// Reads a column by its alias, or by its name if it has none, and turns it into a value
        /// for the property's type. For a generic property type the first type argument is used, so
        /// an int? property is read as int. DBNull becomes a default: 0 for int, long, float and
        /// double, DateTime.MinValue, false, or the empty string, but null for enums, Int16,
        /// Decimal and any other type; so a NULL column behind an int? property yields 0, not null.
        /// </summary>
        private object GetColumnValue(DbDataReader reader, PropertyInfo property, ColumnDefinition column)
        {
            string propertyName = column.Alias ?? column.Name;

            Type propertyType = property.PropertyType;

            if (property.PropertyType.IsGenericType)
            {
                propertyType = property.PropertyType.GetGenericArguments()[0];
            }

            object columnValue = null;
            // Enum.Parse accepts a member name or its numeric text, so a stored 2 becomes the
            // member whose value is 2.
            if (propertyType.IsEnum)
            {
                Type enumType = propertyType;
                var val = _reader[propertyName];
                if (val != null)
                {
                    if (val.Equals(System.DBNull.Value))
                        columnValue = null;
                    else
                        columnValue = Enum.Parse(enumType, val.ToString());
                }
            }
            else if (propertyType == typeof(System.Int32))
            {
                var val = _reader[propertyName];
                if (val != null)
                {
                    if (val.Equals(System.DBNull.Value))
                        columnValue = 0;
                    else
                        columnValue = Int32.Parse(val.ToString());
                }
            }
            else if (propertyType == typeof(System.Int64))
            {
                // Int64 is read with GetInt64 by ordinal instead of being parsed from the value's
                // text.
                var val = _reader[propertyName];
                if (val != null)
                {
                    if (val.Equals(System.DBNull.Value))
                        columnValue = (long)0;
                    else
                        columnValue = _reader.GetInt64(_reader.GetOrdinal(propertyName));
                }
            }
            else if (propertyType == typeof(System.Single))
            {
                var val = _reader[propertyName];
                if (val != null)
                {
                    if (val.Equals(System.DBNull.Value))
                        columnValue = 0f;
                    else
                        columnValue = Single.Parse(val.ToString());
                }
            }
            else if (propertyType == typeof(System.Double))
            {
                var val = _reader[propertyName];
                if (val != null)
                {
                    if (val.Equals(System.DBNull.Value))
                        columnValue = 0D;
                    else
                        columnValue = Double.Parse(val.ToString());
                }
            }
            else if (propertyType == typeof(System.Int16))
            {
                var val = _reader[propertyName];
                if (val != null && !val.Equals(System.DBNull.Value))
                    columnValue = Convert.ToInt16(val);
            }
            else if (propertyType == typeof(System.Decimal))
            {
                var val = _reader[propertyName];
                if (val != null && !val.Equals(System.DBNull.Value))
                    columnValue = Convert.ToDecimal(val);
            }
            else if (propertyType == typeof(System.DateTime))
            {
                var val = _reader[propertyName];
                if (val != null)
                {
                    if (val.Equals(System.DBNull.Value))
                        columnValue = DateTime.MinValue;
                    else
                        columnValue = Utilities.UTCDateStringToUTCDate(val.ToString());
                }
            }
            else if (propertyType == typeof(System.Boolean))
            {
                var val = _reader[propertyName];
                if (val != null)
                {
                    if (val.Equals(System.DBNull.Value))
                        columnValue = false;
                    else
                        columnValue = Convert.ToBoolean(val);
                }
            }
            else if (propertyType == typeof(System.String))
            {
                var val = _reader[propertyName];
                if (val != null)
                {
                    if (val.Equals(System.DBNull.Value))
                        columnValue = string.Empty;
                    else
                        columnValue = val.ToString();
                }
            }
            else
            {
                // Any other type gets the reader's raw value, which CreateInstance may still
                // convert for a nullable property.
                var val = _reader[propertyName];

                if (val != null && !val.Equals(System.DBNull.Value))
                    columnValue = val;
                else
                    columnValue = null;
            }

            return columnValue;
        }

        /// <summary>
        ///Deal with DbException: "There is already an open DataReader associated with this Command which must be closed first." Caused by keeping DbDataReader! 
        /// </summary>
        public void DisposeDBReader()
        {
            // _reader is the reader last passed to Read; before any Read it is null and nothing
            // happens.
            if (_reader != null)
            {
                if (!_reader.IsClosed) _reader.Close();
                _reader.Dispose();
            }
        }
    }
}
