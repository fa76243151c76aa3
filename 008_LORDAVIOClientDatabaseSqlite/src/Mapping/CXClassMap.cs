/*
 * Describes how one entity type T is stored: its table, the property-to-column maps, the primary
 * key map and the relationships to other mapped types. The constructor fills the property maps by
 * matching each public instance property to a table column of the same name, and it throws when
 * none of them is a primary key column. HasMany, HasOne and References then add relationships in a
 * chain, and each one looks up the other type's class map through CXMappings, so those maps must
 * already be registered when relationships are defined.
 */
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace LORDAVIO.Client.Database.Sqlite.Mapping
{
    public class CXClassMap<T> : ICXClassMap
    {
        public TableBase Table { get; private set; }
        public Type CXObjectType { get; private set; }
        /// <summary>
        /// Set after construction; MappingSetupBase fills it with a separate map of a base type
        /// over its own table.
        /// </summary>
        public ICXClassMap BaseClassMap { get; set; }
        public CXPropertyMap PrimaryKeyMap { get; private set; }
        public IList<CXPropertyMap> PropertyMapList { get; private set; }
        public IList<CXRelationship> RelationshipList { get; private set; }
        public bool IsPrimayKeyValueManaged { get; private set; }
        public string TableAlias { get; set; }

        public CXClassMap(TableBase table, bool isPrimayKeyValueManaged = false)
        {
            PropertyMapList = new List<CXPropertyMap>();
            RelationshipList = new List<CXRelationship>();
            this.CXObjectType = typeof(T);
            Table = table;
            this.TableAlias = string.Empty;
            IsPrimayKeyValueManaged = isPrimayKeyValueManaged;
            AddPropertyMaps();
        }

        private void AddPropertyMaps()
        {
            PropertyInfo[] properties = CXObjectType.GetProperties(BindingFlags.Instance | BindingFlags.Public);

            foreach (PropertyInfo property in properties)
            {
                // A property for which the table returns no column is left unmapped; if several
                // matched columns are primary keys, the last one matched becomes PrimaryKeyMap.
                ColumnDefinition column = Table.GetColumn(property.Name);
                if (column != null)
                {
                    CXPropertyMap propertyMap = new CXPropertyMap(property, column);
                    PropertyMapList.Add(propertyMap);
                    if (column.IsPrimaryKey)
                    {
                        PrimaryKeyMap = propertyMap;
                    }
                }
            }

            if (PrimaryKeyMap == null)
            {
                throw new Exception(string.Format("No PrimaryKey is defined for {0}", typeof(T)));
            }
        }

        private CXClassMap<T> AddRelationship<TOther>(
            Expression<Func<T, TOther>> memberExpression, 
            ColumnDefinition foreignKey, 
            CXRelationshipType type, 
            bool isSaveReference = false,
            bool isReferenceIdIsLong = false)
        {
            // The lambda body must be a plain property access such as x => x.Owner; that
            // PropertyInfo is the property later filled with the related object.
            PropertyInfo foreignPropertyInfo = (memberExpression.Body as MemberExpression).Member as PropertyInfo;
            // CXMappings.Get throws if TOther has no registered class map.
            RelationshipList.Add(new CXRelationship(CXMappings.Get<TOther>(), foreignPropertyInfo, foreignKey, type, isSaveReference, isReferenceIdIsLong));
            return this;
        }

        public CXClassMap<T> HasMany<TOther>(
            Expression<Func<T, IEnumerable<TOther>>> memberExpression, 
            ColumnDefinition foreignKey)
        {
            PropertyInfo foreignPropertyInfo = (memberExpression.Body as MemberExpression).Member as PropertyInfo;
            RelationshipList.Add(new CXRelationship(CXMappings.Get<TOther>(), foreignPropertyInfo, foreignKey, CXRelationshipType.HasMany, false, false));
            return this;
        }

        public CXClassMap<T> HasOne<TOther>(
            Expression<Func<T, TOther>> memberExpression,
            ColumnDefinition foreignKey)
        {
            return AddRelationship<TOther>(memberExpression, foreignKey, CXRelationshipType.HasOne);
        }

        public CXClassMap<T> References<TOther>(
            Expression<Func<T, TOther>> memberExpression, 
            ColumnDefinition foreignKey, 
            bool updateable = true,
            bool isNullable = false,
            bool isReferenceIdIsLong = false)
        {
            AddRelationship<TOther>(memberExpression, foreignKey, CXRelationshipType.Reference, updateable, isReferenceIdIsLong);
            // Relies on AddRelationship appending at the end of the list, so the flag lands on the
            // relationship just created.
            RelationshipList.Last().IsNullable = isNullable;
            return this;
        }

        public CXRelationship GetRelationship<TOther>()
        {
            // Matches on the target type only, so with two relationships to the same type the one
            // defined first is returned.
            CXRelationship relationship = RelationshipList.FirstOrDefault(x => x.ClassMap.CXObjectType == typeof(TOther));

            if (relationship == null)
            {
                throw new Exception(string.Format("No relationship is defined between {0} and {1}", CXObjectType, typeof(TOther)));
            }

            return relationship;
        }
    }
}
