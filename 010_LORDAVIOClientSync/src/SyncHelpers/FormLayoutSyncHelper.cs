/*
 * Turns server form layouts into FormLayoutGrid rows whose LayoutFormat is a JSON string built by
 * hand. GetFormLayouts hands the server call and SaveFormLayout to SyncServiceObject.
 * SaveFormLayout converts each layout, stores all rows in one transaction, and reports the largest
 * layout Timestamp as HighTimestamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    /// <summary>
    /// Sync form layouts from server
    /// </summary>
    public class FormLayoutSyncHelper : SyncHelperBase, IDisposable
    {
        public FormLayoutSyncHelper(RequestItem requestItem)
            : base(requestItem)
        {
        }

        public void Dispose()
        {
        }

        public SyncResultItem GetFormLayouts(IEnumerable<int> ids)
        {
            return SyncServiceObject(ids, CXApplication.ServiceManager.GetFormLayoutsByIds, SaveFormLayout);
        }

        private IDictionary<string, object> SaveFormLayout(IEnumerable<FormLayout> formlayouts)
        {
            IDictionary<string, object> highTimestampResult = new System.Collections.Generic.Dictionary<string, object>();
            if (formlayouts == null || !formlayouts.Any())
            {
                highTimestampResult.Add("HighTimestamp", 0);
                return highTimestampResult;
            }

            var formlayoutList = new List<FormLayoutGrid>();
            // Layouts are converted in ascending Timestamp order, so rows are saved oldest first;
            // null entries are skipped.
            formlayouts = formlayouts.OrderBy(x => x.Timestamp);
            foreach (var formlayout in formlayouts)
            {
                if (formlayout != null)
                {
                    var flg = new FormLayoutGrid();
                    flg.IsViewable = true;
                    flg.PrjDocSettingId = formlayout.PrjDocSettingId;
                    flg.RowStatus = formlayout.Status;
                    flg.Timestamp = formlayout.Timestamp;
                    // Every row is tied to the session's project user and marked viewable.
                    flg.PrjUserId = _requestItem.Session.PrjUserId;
                    flg.LayoutFormat = string.Empty;
                    // Doubled braces are literal braces in string.Format. With ColCount 2 and
                    // RowCount 3, the text starts {"columnCount":2,"rowCount":3,"grid":[ .
                    string jsonStr = string.Format("{{\"columnCount\":{0},\"rowCount\":{1},\"grid\":[", formlayout.ColCount, formlayout.RowCount);
                    // Only active items, ordered by ItemOrder, become grid cells. A ListBox item
                    // with a FormLayoutList takes its Name as Title; any other item takes its
                    // HTML-decoded Title.
                    var items = formlayout.Items.Where(x => x.Status == RowStatusType.Active).OrderBy(x => x.ItemOrder);
                    foreach (var item in items)
                    {
                        // Titles, names, links and column titles are placed between quotes with
                        // quotes and backslashes escaped.
                        string itemStr = string.Format(
                            "{{\"CellType\":{0},\"RowIndex\":{1},\"ColIndex\":{2},\"ColSpan\":{3},\"RowSpan\":{4},\"UserFieldId\":{5},\"Title\":\"{6}\",\"Id\":{7},\"PId\":{8},\"Link\":\"{9}\",\"IsViewable\":\"{10}\",\"CanViewAuthor\":\"{11}\",\"CanViewNotAuthor\":\"{12}\",\"ItemOrder\":{13},\"FormLayoutList\":[", 
                            (int)item.CellType, 
                            item.RowIndex, 
                            item.ColIndex, 
                            item.ColSpan, 
                            item.RowSpan, 
                            item.UserFieldId, 
                            EscapeJson(item.CellType == FormLayoutCellType.ListBox && item.FormLayoutList != null ? item.Name : item.Title.GetDecodeHTMLString()),
                            item.Id, 
                            item.ParentId, 
                            string.IsNullOrEmpty(item.LinkUrl) ? "" : EscapeJson(item.LinkUrl), 
                            item.IsViewable,
                            item.CanViewAuthor,
                            item.CanViewNotAuthor,
                            item.ItemOrder);
                        // For such a ListBox with columns, each active column is appended as an
                        // object followed by a comma, and the final comma is trimmed; other items
                        // keep an empty FormLayoutList array.
                        if (item.CellType == FormLayoutCellType.ListBox && item.FormLayoutList != null &&
                            item.FormLayoutList.Columns != null && item.FormLayoutList.Columns.Any())
                        {
                            var columns = item.FormLayoutList.Columns.Where(x => x.Status == RowStatusType.Active).ToList();
                            foreach(var column in columns)
                            {
                                string columnStr = string.Format("{{\"ColIndex\":{0},\"Width\":{1},\"UserFieldId\":{2},\"Title\":\"{3}\"}},", column.ColumnOrder, column.Width, column.UserFieldId, EscapeJson(column.Title));
                                itemStr += columnStr;
                            }
                            itemStr = itemStr.TrimEnd(',');
                        }
                        // Closes the column array and the item object; the comma after the last
                        // item is removed once the loop ends.
                        itemStr += "]},";

                        jsonStr += itemStr;
                    }
                    // With no active items the text ends in [ and nothing is trimmed, giving
                    // {"columnCount":2,"rowCount":3,"grid":[]} for the example above.
                    jsonStr = jsonStr.TrimEnd(',');
                    jsonStr += "]}";
                    flg.LayoutFormat = jsonStr;
                    formlayoutList.Add(flg);
                }
            }

            var contractService = Ioc.Resolve<IDocumentSettingService>();

            using (var tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                formlayoutList.ForEach(x =>
                {
                    contractService.SaveFormLayoutGrid(x);
                });

                tran.Commit();
            }

            // HighTimestamp is the largest Timestamp among the layouts received.
            highTimestampResult.Add("HighTimestamp", formlayouts.Max(x => x.Timestamp));
            return highTimestampResult;
        }

        /// <summary>
        /// Backslashes are escaped before quotes so the backslashes added for quotes are not
        /// doubled: a"b\c becomes a\"b\\c. Other characters pass through unchanged, and null stays
        /// null, which string.Format writes as empty text.
        /// </summary>
        private static string EscapeJson(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
    }
}
