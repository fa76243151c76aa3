/*
 * Base for a concrete mapping setup: a subclass registers class maps in SetupClassMappings and
 * links them in SetUpRelationships, which CXMappings.Setup calls in that order. Add<T, TBaseType>
 * also builds a map of the base type over its own table and attaches it as BaseClassMap, but only
 * the derived map joins ClassMapList, so Get finds the base type only if it is added separately.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Database.Sqlite.Mapping
{
    public abstract class MappingSetupBase
    {
        public IList<ICXClassMap> ClassMapList { get; private set; }

        public abstract void SetupClassMappings();
        public abstract void SetUpRelationships();

        protected MappingSetupBase()
        {
            ClassMapList = new List<ICXClassMap>();
        }

        protected void Add<T>(TableBase table, bool isPrimayKeyValueManaged = false)
        {
            ClassMapList.Add(new CXClassMap<T>(table, isPrimayKeyValueManaged));
        }

        protected void Add<T, TBaseType>(TableBase table, TableBase baseClassTable, bool isPrimayKeyValueManaged = false)
        {
            var classMap = new CXClassMap<T>(table, isPrimayKeyValueManaged);
            classMap.BaseClassMap = new CXClassMap<TBaseType>(baseClassTable, isPrimayKeyValueManaged);
            ClassMapList.Add(classMap);
        }

        public CXClassMap<T> Get<T>()
        {
            CXClassMap<T> cxClassMap = ClassMapList.FirstOrDefault(x => x.CXObjectType == typeof(T)) as CXClassMap<T>;

            if (cxClassMap == null)
            {
                throw new Exception(string.Format("No ClassMap is found for {0}", typeof(T)));
            }

            return cxClassMap;
        }
    }
}
