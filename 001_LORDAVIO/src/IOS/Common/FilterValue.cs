/*
 * Holds one filter condition: a match type, defaulting to Contains, an observable index,
 * defaulting to -1, and a document field value.
 */
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.IOS.Common
{
    public class FilterValue
    {
        public FilterValue()
        {
            FilterType = FilterType.Contains;
            ObservableIndex = -1;
        }

        public FilterType FilterType { get; set; }
        public int ObservableIndex { get; set; }
        public UserfieldValue DocumentField { get; set; }
    }
}
