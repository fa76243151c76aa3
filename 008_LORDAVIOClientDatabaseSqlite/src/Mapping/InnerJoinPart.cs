/*
 * Holds a join target's class map, looked up from CXMappings for T at construction, together with
 * the condition that joins it.
 */
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;

namespace LORDAVIO.Client.Database.Sqlite.Mapping
{
    public class InnerJoinPart<T> : IInnerJoinPart
    {
        public ICXClassMap ClassMap { get; private set; }
        public Condition Condition { get; private set; }

        public InnerJoinPart(Condition condition)
        {
            ClassMap = CXMappings.Get<T>();
            Condition = condition;
        }
    }
}
