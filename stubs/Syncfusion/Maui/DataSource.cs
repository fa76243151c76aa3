// Stand-in for the Syncfusion MAUI data source (Syncfusion.Maui.DataSource): the source of a list
// view and the sort descriptors it applies to it, the parts that 001's list helpers use.
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;

namespace Syncfusion.Maui.DataSource
{
    public enum ListSortDirection
    {
        Ascending,
        Descending,
    }

    public class SortDescriptor
    {
        public string PropertyName { get; set; }

        public ListSortDirection Direction { get; set; }
    }

    public class DataSource
    {
        public IEnumerable Source { get; set; }

        public ObservableCollection<SortDescriptor> SortDescriptors { get; } = new ObservableCollection<SortDescriptor>();

        /// <summary>
        /// The items of Source in the order the sort descriptors give, the first descriptor first;
        /// items that tie on every descriptor keep their source order.
        /// </summary>
        public IReadOnlyList<object> DisplayItems
        {
            get
            {
                var items = Source == null ? new List<object>() : Source.Cast<object>().ToList();
                if (!SortDescriptors.Any())
                    return items;
                IOrderedEnumerable<object> sorted = null;
                foreach (var descriptor in SortDescriptors)
                {
                    var name = descriptor.PropertyName;
                    Func<object, object> key = item => item?.GetType().GetProperty(name)?.GetValue(item);
                    var descending = descriptor.Direction == ListSortDirection.Descending;
                    if (sorted == null)
                        sorted = descending ? items.OrderByDescending(key, Comparer<object>.Default) : items.OrderBy(key, Comparer<object>.Default);
                    else
                        sorted = descending ? sorted.ThenByDescending(key, Comparer<object>.Default) : sorted.ThenBy(key, Comparer<object>.Default);
                }
                return sorted.ToList();
            }
        }
    }
}
