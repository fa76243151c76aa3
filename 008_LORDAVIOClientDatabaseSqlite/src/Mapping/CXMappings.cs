/*
 * Holds the one process-wide mapping setup and offers static lookups of class maps by generic
 * type, object or Type. Setup must run before any lookup, because until then _mappingSetupBase is
 * null. Setup builds all class maps before the relationships, because the relationship methods
 * look up the other type's map through Get<T>.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Database.Sqlite.Mapping
{
    public class CXMappings
    {
        private static CXMappings _instance = new CXMappings();
        private MappingSetupBase _mappingSetupBase;

        public IList<ICXClassMap> ClassMapList { get { return _mappingSetupBase.ClassMapList; } }

        private CXMappings() { }

        public static void Setup(MappingSetupBase mappingSetup)
        {
            _instance._mappingSetupBase = mappingSetup;
            _instance._mappingSetupBase.SetupClassMappings();
            _instance._mappingSetupBase.SetUpRelationships();
        }

        public static CXClassMap<T> Get<T>()
        {
            return _instance._mappingSetupBase.Get<T>();
        }

        public static ICXClassMap Get(object obj)
        {
            // Matches the exact runtime type, so an instance of a subclass of a mapped type is not
            // found.
            ICXClassMap classMap = _instance.ClassMapList.FirstOrDefault(x => x.CXObjectType == obj.GetType());
            if (classMap == null)
            {
                throw new Exception(string.Format("No ClassMap is found for {0}", obj.GetType()));
            }

            return classMap;
        }

        public static ICXClassMap Get(Type cxOjbectType)
        {
            ICXClassMap classMap = _instance.ClassMapList.FirstOrDefault(x => x.CXObjectType == cxOjbectType);
            if (classMap == null)
            {
                throw new Exception(string.Format("No ClassMap is found for {0}", cxOjbectType));
            }

            return classMap;
        }
    }
}
