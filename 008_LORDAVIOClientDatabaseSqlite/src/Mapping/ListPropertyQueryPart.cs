/*
 * Bundles a property, a relationship and a query part; the type only carries these three settable
 * values.
 */
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;
using System.Reflection;

namespace LORDAVIO.Client.Database.Sqlite.Mapping
{
    public class ListPropertyQueryPart
    {
        public PropertyInfo PrimaryProperty { get; set; }
        public CXRelationship Relationship { get; set; }
        public IQueryPart QueryPart { get; set; }
    }
}
