/*
 * Holds one revision-plan row for display: an id, a parent id and an order, a collapse flag, open,
 * late and sub-item counts, and the Revision and UserFieldOption it shows.
 */
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Android.UIHelper.DisplayObjects
{
    public class RevisionPlanModel
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public int Order { get; set; }
        public bool IsCollapse { get; set; }
        public int SubCount { get; set; }
        public int OpenCount { get; set; }
        public int LateCount { get; set; }
        public Revision Revision { get; set; }
        public UserFieldOption Category { get; set; }

        /// <summary>
        /// 可离线下载的Revision数量
        /// </summary>
        public int OfflineAvaliableRevCount { get; set; }
    }
}
