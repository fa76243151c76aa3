using System.Collections.Generic;
using LORDAVIO.IOS.Common;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// The search panel's filter list, shared by the filter screens and their pickers for the run of the app.
    /// </summary>
    public class FilterHelper
    {
        public static FilterHelper Current { get; } = new FilterHelper();

        public IList<FilterValue> Filters { get; } = new List<FilterValue>();
    }
}
