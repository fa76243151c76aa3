/*
 * Pairs a class map with its table and relationship, and keeps sub-query parts plus loaded
 * relation objects. GetObjectList picks the relation objects whose ForeignKey equals the given key
 * and casts each Instance to T.
 */
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Database.Sqlite.Mapping
{
    using global::LORDAVIO.Client.Database.Sqlite.OperationHelpers;

    public class ClassMapTable
    {
        public ICXClassMap ClassMap { get; set; }
        public TableBase Table { get; set; }
        public CXRelationship Relationship { get; set; }

        public IList<IQueryPart> SubQueryPartList { get; private set; }
        public IList<RelationObject> RelationObjectList { get; set; }

        public ClassMapTable()
        {
            SubQueryPartList = new List<IQueryPart>();
            RelationObjectList = new List<RelationObject>();
        }

        public IList<T> GetObjectList<T>(long foreignKey) where T : new()
        {
            List<T> instances = new List<T>();

            // Matches keep list order. No match gives an empty list, and an Instance that is not a
            // T throws InvalidCastException at the cast.
            foreach (object instance in RelationObjectList.Where(x => x.ForeignKey == foreignKey).Select(x => x.Instance).ToList())
            {
                instances.Add((T)instance);
            }

            return instances;
        }
    }
}
