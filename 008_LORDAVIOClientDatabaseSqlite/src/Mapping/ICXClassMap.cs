/*
 * Describes how one mapped .NET type maps to its table: the primary-key mapping, the
 * property-to-column maps, relationships to other mapped types and an optional base-class map.
 * CXRelationshipType names the three relationship kinds.
 */
using System;
using System.Collections.Generic;

namespace LORDAVIO.Client.Database.Sqlite.Mapping
{
    public enum CXRelationshipType
    {
        HasMany,
        HasOne,
        Reference
    }

    public interface ICXClassMap
    {
        TableBase Table { get; }

        Type CXObjectType { get; }

        bool IsPrimayKeyValueManaged { get; }

        CXPropertyMap PrimaryKeyMap { get; }

        IList<CXPropertyMap> PropertyMapList { get; }

        IList<CXRelationship> RelationshipList { get; }

        CXRelationship GetRelationship<TOther>();

        ICXClassMap BaseClassMap { get; }
    }
}
