/*
 * Hands out table aliases T1, T2, T3… in call order, one counter per instance.
 */
namespace LORDAVIO.Client.Database.Sqlite.Mapping
{
    public class TableAliasHelper
    {
        private int _tableIndex;

        public string GetNext()
        {
            _tableIndex += 1;

            return string.Format("T{0}", _tableIndex);
        }
    }
}
