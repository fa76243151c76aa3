/*
 * Holds a user field value together with the grid cell item it belongs to, as two public fields.
 */
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.IOS.Common;

namespace LORDAVIO.Client.Android
{
    public class CellDetail
    {
        public UserfieldValue UserfieldValue;
        public GridItemCell CellItem;
        
        public CellDetail() { }
    }
}
