/*
 * Pairs one reflected property of a mapped type with the table column it is read from and written
 * to.
 */
using System.Reflection;

namespace LORDAVIO.Client.Database.Sqlite.Mapping
{
    public class CXPropertyMap
    {
        public PropertyInfo PropertyInfo { get; private set; }
        public ColumnDefinition Column { get; private set; }

        public CXPropertyMap(PropertyInfo property, ColumnDefinition column)
        {
            PropertyInfo = property;
            Column = column;
        }
    }
}
