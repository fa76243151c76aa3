/*
 * Contract for the search filter screen: the presenter supplies filter values already grouped by
 * FilterType.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector;
using LORDAVIO.IOS.Common;

namespace LORDAVIO.Client.Android.Contract.SearchContract
{
    public interface IView : IBaseView<Presenter>
    {
        void SetData(List<IGrouping<FilterType, FilterValue>> filterValues);
    }
}
