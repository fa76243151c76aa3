/*
 * Wraps one userfield value as a table cell model, with flags the adapter reads to pick the
 * column's view type and the holder's disabled state.
 */
using LORDAVIO.Client.Connector.CXApi;
using Com.Evrencoskun.Tableview.Adapter;

namespace LORDAVIO.Client.Android
{
    internal class Cell : ICell
    {
        internal UserfieldValue value;
        internal bool Disable { get; set; } = false;
        internal bool IsActionsCell { get; set; } = false;
        internal CellActionType actionType = CellActionType.None;
        internal bool OperatingCell { get; set; } = false;
        public Cell(UserfieldValue value)
        {
            this.value = value;
        }
        /// <summary>
        /// Returns the wrapped value itself, which the adapter casts back to UserfieldValue when
        /// binding.
        /// </summary>
        public object GetData()
        {
            return value;
        }
    }
}
