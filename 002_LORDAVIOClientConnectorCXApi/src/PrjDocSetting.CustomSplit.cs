namespace LORDAVIO.Client.Connector.CXApi
{
    using System.Linq;

    public partial class PrjDocSetting
    {
        /// <summary>
        /// The form types a document of this type may be split into at a status: the live custom splits shown
        /// for that status (a split that names no status is shown at every status).
        /// </summary>
        public System.Collections.Generic.IList<int> GetCustomSplitByPrjStatusId(int prjDocSettingDocStatusId)
        {
            return (this.PrjDocSettingCustomSplitList ?? new System.Collections.Generic.List<PrjDocSettingCustomSplit>())
                .Where(x => x.RowStatus != RowStatusType.Deleted && x.CustomSplit != null && x.CustomSplit.ShowCustomSplit
                    && (x.CustomSplit.CustomSplitDocStatuses == null || !x.CustomSplit.CustomSplitDocStatuses.Any()
                        || x.CustomSplit.CustomSplitDocStatuses.Any(y => y.PrjDocSettingDocStatusId == prjDocSettingDocStatusId)))
                .Select(x => x.SplitToPrjDocSettingId).Distinct().ToList();
        }
    }
}
