/*
 * Two header types each wrap one string so the TableView adapter reads column and row header cells
 * through GetData, and each carries a Disable flag that starts false.
 */
using Newtonsoft.Json;

namespace LORDAVIO.Client.Android
{
    internal class ColumnHeader : Com.Evrencoskun.Tableview.Adapter.IColumnHeader
    {
        private string value;
        internal bool Disable { get; set; } = false;

        public ColumnHeader(string value)
        {
            this.value = value;
        }

        /// <summary>
        /// Hands back the constructor's string unchanged as an object, including null.
        /// </summary>
        public object GetData()
        {
            return value;
        }
    }

    internal class RowHeader : Com.Evrencoskun.Tableview.Adapter.IRowHeader
    {
        private string value;
        internal bool Disable { get; set; } = false;

        public RowHeader(string value)
        {
            this.value = value;
        }

        public object GetData()
        {
            return value;
        }
    }
}
