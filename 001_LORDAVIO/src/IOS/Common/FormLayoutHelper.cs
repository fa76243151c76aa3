/*
 * Turns a JSON grid description of a form into a FormLayout and adjusts it for the current viewer.
 * DecodeFormLayout parses every cell and its list columns, then drops notes cells the viewer may
 * not see along with their direct children, pulling later rows up to close the gap. It also marks
 * each user field that no remaining cell refers to, on both the value list and the settings list
 * passed in. When a column height is given, it works out a view width and hands the layout to
 * RefreshFormLayout, which sets the list-column widths from that width.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using LORDAVIO.Client.QueueManager.RunTime;
using System.Text.Json.Nodes;

namespace LORDAVIO.IOS.Common
{
    public static class FormLayoutHelper
    {
        /// <summary>
        /// Any parse error, missing property or null string is logged and swallowed, so the caller
        /// may get a partly filled layout, and the sizing step still runs on it.
        /// </summary>
        public static FormLayout DecodeFormLayout(string GridViewModeStr, int columnHeight, int columnWidth, List<UserfieldValue> userfields, List<PrjDocSettingUserField> prjDocSettingUserFields, bool isAuthor)
        {
            var formLayout = new FormLayout();
            formLayout.Items = new List<FormLayoutItem>();

            var formUFIdsList = new List<int>();
            var noViewPermissionIds = new List<int>();

            float viewWidth;
            try
            {
                // JSON forbids raw line breaks inside string values, so they are rewritten as
                // escape sequences before parsing.
                GridViewModeStr = GridViewModeStr.GetDecodeHTMLString();
                GridViewModeStr = GridViewModeStr.Replace("\n", "\\n");
                GridViewModeStr = GridViewModeStr.Replace("\r", "\\r");

                var mainObj = JsonNode.Parse(GridViewModeStr) as JsonObject;
                formLayout.ColCount = (int)mainObj["columnCount"];
                formLayout.RowCount = (int)mainObj["rowCount"];
                var gridArr = (mainObj["grid"] as JsonArray);
                // This is "TRUE", so the flag strings below match regardless of case, such as
                // "true" or "True".
                string trueStr = true.ToString().ToUpper();

                for (int i = 0; i < gridArr.Count; i++)
                {
                    var layoutNode = gridArr[i];

                    string isViewable = (string)layoutNode["IsViewable"];
                    string canViewAuthor = (string)layoutNode["CanViewAuthor"];
                    string canViewNotAuthor = (string)layoutNode["CanViewNotAuthor"];

                    FormLayoutItem layoutItem = new FormLayoutItem()
                    {
                        CellType = (FormLayoutCellType)(int)layoutNode["CellType"],
                        RowIndex = (int)layoutNode["RowIndex"],
                        ColIndex = (int)layoutNode["ColIndex"],
                        ColSpan = (int)layoutNode["ColSpan"],
                        RowSpan = (int)layoutNode["RowSpan"],
                        UserFieldId = (int)layoutNode["UserFieldId"],
                        Title = (string)layoutNode["Title"],
                        Id = (int)layoutNode["Id"],
                        ParentId = (int)layoutNode["PId"],
                        LinkUrl = (string)layoutNode["Link"],
                        IsViewable = string.Equals(isViewable.ToUpper(), trueStr),
                        CanViewAuthor = string.Equals(canViewAuthor.ToUpper(), trueStr),
                        CanViewNotAuthor = string.Equals(canViewNotAuthor.ToUpper(), trueStr),
                        ItemOrder = (int)layoutNode["ItemOrder"],
                        FormLayoutList = new FormLayoutList()
                    };

                    layoutItem.FormLayoutList.Columns = new List<FormLayoutListColumn>();
                    var columnsArr = (layoutNode["FormLayoutList"] as JsonArray);
                    for (int j = 0; j < columnsArr.Count; j++)
                    {
                        var columnNode = columnsArr[j];
                        FormLayoutListColumn column = new FormLayoutListColumn()
                        {
                            ColumnOrder = (int)columnNode["ColIndex"],
                            Width = (int)columnNode["Width"],
                            UserFieldId = (int)columnNode["UserFieldId"],
                            Title = (string)columnNode["Title"]
                        };
                        layoutItem.FormLayoutList.Columns.Add(column);
                    }

                    // Only notes cells get the author-based visibility rule and can be removed
                    // later; other cell types keep their parsed IsViewable.
                    if (layoutItem.CellType == FormLayoutCellType.UspublishedNotes)
                    {
                        // A cell is shown if it is viewable or author-viewable for an author,
                        // unless it is also flagged for non-authors while the viewer is an author.
                        // For example, IsViewable false, CanViewAuthor true, CanViewNotAuthor
                        // false and isAuthor true give true.
                        layoutItem.IsViewable = (layoutItem.IsViewable || (layoutItem.CanViewAuthor & isAuthor)) && !(layoutItem.CanViewNotAuthor & isAuthor);

                        if (!layoutItem.IsViewable)
                            noViewPermissionIds.Add(layoutItem.Id);
                    }

                    formLayout.Items.Add(layoutItem);
                }

                var rowIndexToRemove = 0;
                // Items are walked in parse order, not row order, so the running offset moves
                // every item that comes after a hidden cell in the array, and the hidden cell
                // itself.
                foreach (var layoutItem in formLayout.Items)
                {
                    if (layoutItem.CellType == FormLayoutCellType.UspublishedNotes && !layoutItem.IsViewable)
                    {
                        // Rows freed by a hidden notes cell run from its own RowIndex to the
                        // lowest bottom edge of its children. For example, a cell at row 4 whose
                        // children end at rows 6 and 8 frees 8 - 4 = 4 rows. A cell with no
                        // children frees its own RowSpan.
                        var rawIndex = formLayout.Items.Where(x => x.ParentId == layoutItem.Id).Select(x => x.RowIndex + x.RowSpan).DefaultIfEmpty(layoutItem.RowIndex + layoutItem.RowSpan).Max() - layoutItem.RowIndex;
                        rowIndexToRemove += rawIndex;
                    }

                    // A subtracted offset can push RowIndex below a later item's, as rows are not
                    // checked for overlap.
                    layoutItem.RowIndex -= rowIndexToRemove;

                    // The collected ids decide below which user fields count as placed in the
                    // form, including fields from hidden cells, as hidden items are still in the
                    // list here.
                    if (layoutItem.CellType == FormLayoutCellType.UserField)
                        formUFIdsList.Add(layoutItem.UserFieldId);

                    if (layoutItem.CellType == FormLayoutCellType.FormList)
                        formUFIdsList.AddRange(layoutItem.FormLayoutList.Columns.Select(y => y.UserFieldId));
                }

                // Only direct children of a hidden notes cell are dropped; the rest keep their
                // shifted rows and are reordered by ItemOrder.
                formLayout.Items = formLayout.Items.Where(x => !noViewPermissionIds.Contains(x.Id) && !noViewPermissionIds.Contains(x.ParentId)).OrderBy(x => x.ItemOrder).ToList();

                //Userfields view will be based on section form layout grids, if grid contain any user field then only it will be visible. 
                //If grid not contain any user field it will not visible at all. (In Excel as well, If user field is not in formlayout then it will not visible.)
                foreach (var userField in userfields.Where(x => x.PrjDocSettingUserField != null && !formUFIdsList.Contains(x.PrjDocSettingUserField.UserFieldBaseId)))
                {
                    // These fields stay in the list but are flagged as absent from the form;
                    // values with no settings entry are left unchanged.
                    userField.IsUsedInUserForm = false;
                }

                foreach (var userField in prjDocSettingUserFields.Where(x => !formUFIdsList.Contains(x.UserFieldBaseId)))
                {
                    userField.IsNotViewableInSection = true;
                }
            }
            catch (Exception ex)
            {
                SyncManager.Current.Logger.PrintLog($"DecodeFormLayout: ex :{ex.Message} ");
            }

            // A zero height skips all width sizing, and list column widths keep their parsed
            // values.
            if (columnHeight == 0)
                return formLayout;

            // Adds a 30 margin and 7 per column to the column widths: with columnWidth 100 and 3
            // columns, 30 + 300 + 21 = 351.
            viewWidth = 30 + columnWidth * formLayout.ColCount + formLayout.ColCount * 7;
            return RefreshFormLayout(formLayout, columnHeight, columnWidth, userfields, prjDocSettingUserFields, ref viewWidth);
        }

        /// <summary>
        /// viewWidth is both the input width and an output that may grow when a list has more
        /// columns than fit.
        /// </summary>
        public static FormLayout RefreshFormLayout(FormLayout formLayout, int columnHeight, int columnWidth, List<UserfieldValue> userfields, List<PrjDocSettingUserField> prjDocSettingUserFields, ref float viewWidth)
        {
            // The width is captured before the loop, so every list divides the starting width even
            // after an earlier list has grown viewWidth.
            var originalColumnWidth = viewWidth;

            foreach (var layoutItem in formLayout.Items)
            {
                if (layoutItem.CellType == FormLayoutCellType.FormList)
                {
                    layoutItem.FormLayoutList.Columns = layoutItem.FormLayoutList.Columns.OrderBy(x => x.ColumnOrder).ToList();

                    foreach (var column in layoutItem.FormLayoutList.Columns)
                    {
                        var uspField = prjDocSettingUserFields.FirstOrDefault(x => x.UserFieldBaseId == column.UserFieldId);

                        //userField does not available or if allow invisible in user form if non viewable then make width 0
                        if (uspField == null || uspField.IsDisabledOnMobile)
                            column.Width = 0;
                        else if (column.Width == 0)
                            column.Width = 55;
                    }

                    var visibleColumnIdsCount = layoutItem.FormLayoutList.Columns.Where(x => x.Width > 0).Count();
                    int columnWidthlocal = columnWidth + 20;

                    // With 1 to 10 visible columns, they share the width less 75: 351 gives 276 /
                    // 4 = 69 each for four columns. With more than 10, each takes columnWidth + 20
                    // and the view widens, for example 12 × 120 + 75 = 1515. With none, viewWidth
                    // is raised to at least 75.
                    if (visibleColumnIdsCount > 0 && visibleColumnIdsCount <= 10)
                    {
                        columnWidthlocal = (int)(originalColumnWidth - 75) / visibleColumnIdsCount;
                    }
                    else
                        viewWidth = Math.Max(viewWidth, columnWidthlocal * visibleColumnIdsCount + 75);

                    foreach (var column in layoutItem.FormLayoutList.Columns.Where(x => x.Width > 0))
                    {
                        column.Width = columnWidthlocal;
                    }
                }
            }

            return formLayout;
        }
    }
}
