/*
 * Records one link from a mapped type to another type's class map: the property on the owner that
 * holds the related object or collection, the foreign key column and the link type.
 * IsSaveReference receives the updateable argument of CXClassMap.References and is false for
 * HasMany and HasOne; References sets IsNullable afterwards.
 */
using System.Reflection;

namespace LORDAVIO.Client.Database.Sqlite.Mapping
{
    public class CXRelationship
    {
        public ICXClassMap ClassMap { get; private set; }
        public PropertyInfo ForeignProperty { get; private set; }
        public ColumnDefinition ForeignKey { get; private set; }
        public CXRelationshipType Type { get; private set; }
        public bool IsSaveReference { get; private set; }
        public bool IsReferenceIdIsLong { get; private set; }
        /// <summary>
        /// A reference that may be missing: it is left-joined on load and skipped on save.
        /// </summary>
        public bool IsNullable { get; set; }

        public CXRelationship(ICXClassMap classMap, PropertyInfo foreignProperty, ColumnDefinition foreignKey, CXRelationshipType type, bool isSaveReference = false, bool isReferenceIdIsLong = false)
        {
            ForeignProperty = foreignProperty;
            ClassMap = classMap;
            ForeignKey = foreignKey;
            Type = type;
            IsSaveReference = isSaveReference;
            IsReferenceIdIsLong = isReferenceIdIsLong;
        }
    }
}
