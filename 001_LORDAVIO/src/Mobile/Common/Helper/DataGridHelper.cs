/*
 * Builds two things for a Syncfusion grid from a document's user-field values: a synthetic
 * multi-selection field that lists the layout's visible columns with the shown ones preselected,
 * and a DataTable with matching grid columns for one table name. GetDataTable first creates one
 * grid column and one DataTable column for each column index that has both a field and a layout
 * entry. It then fills rows by looking up each (row, column) pair. The showColumns list of column
 * orders links the two methods: it seeds the selection field's value and decides which grid
 * columns are collapsed to zero width.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Maui.Controls;
using LORDAVIO.Client.Connector.CXApi;
using Syncfusion.Maui.DataGrid;
using Microsoft.Maui;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using LORDAVIO.Client.Core;
using Microsoft.Maui.Graphics;

namespace LORDAVIO.Mobile.Common.Helper
{
    public class DataGridHelper
    {
        /// <summary>
        /// Every id of the synthetic column-selection field is set from this value. It is public
        /// and not readonly, so reassigning it changes the ids of fields built afterwards.
        /// </summary>
        public static int ShowColumnId = -1200;

        /// <summary>
        /// The field is viewable but not editable for the current session user. Options come from
        /// layout columns wider than 0, and each option's Id and Code are its column order. These
        /// are the same numbers that GetDataTable looks for in showColumns for each column index.
        /// </summary>
        public static UserfieldValue InitShowColumnSelection(List<int> showColumns, FormLayoutItem item)
        {

            var showColumnsField = new UserfieldValue
            {
                PrjDocSettingUserFieldId = ShowColumnId,
                PrjDocSettingUserField = new PrjDocSettingUserField
                {
                    Id = ShowColumnId,
                    UserFieldBaseId = ShowColumnId,
                    UserField = new UserFieldBase
                    {
                        Id = ShowColumnId,
                        Code = item.Title,
                        Type = UserFieldType.MultiSelectionControl,
                        Description = "Columns",
                    },
                    PrjDocSettingUfSecurity = new PrjDocSettingUFSecurity
                    {
                        IsEditable = false,
                        IsViewable = true,
                        PrjDocSettingUFId = ShowColumnId,
                        PrjUserId = CXApplication.Current.Session.PrjUserId,
                    },
                },
            };
            showColumnsField.FieldOptions = new List<UserFieldOption>();
            foreach (var column in item.FormLayoutList.Columns.Where(x => x.Width > 0))
            {
                showColumnsField.FieldOptions.Add(new UserFieldOption
                {
                    Id = column.ColumnOrder,
                    Code = column.ColumnOrder.ToString(),
                    Description = column.Title,
                    DisplayText = column.Title,
                });
            }
            // For example, showColumns [0, 2, 5] becomes the content "0,2,5", which is handed to
            // the saver created for this field.
            var content = string.Join(',', showColumns);
            UserfieldValueSaverFactory.Create(showColumnsField, content)
                               .TryAssignValue();
            return showColumnsField;
        }

        /// <summary>
        /// With no fields or no table name, it returns an empty DataTable carrying the name and
        /// leaves the grid untouched. Otherwise it clears and restyles the grid, then rebuilds
        /// columns and rows. Once fields exist for the table, columns must be non-null.
        /// </summary>
        public static DataTable GetDataTable(SfDataGrid datagrid, string tableName, List<UserfieldValue> documentFieldList, List<FormLayoutListColumn> columns, List<int> showColumns, string attIconPath, string docIconPath, string moreIconPath)
        {
            var dt = new DataTable();
            dt.TableName = tableName;

            if (documentFieldList == null || !documentFieldList.Any() || string.IsNullOrEmpty(tableName))
                return dt;

            // Clearing first stops repeated calls from appending a second set of columns.
            datagrid.Columns.Clear();

            datagrid.DefaultStyle.HeaderRowFontSize = 9;
            datagrid.DefaultStyle.RowFontSize = 9;
            datagrid.RowHeight = 22;
            datagrid.HeaderRowHeight = 21;
            datagrid.DefaultStyle.GridLineStrokeThickness = 1;
            datagrid.DefaultStyle.GridLineColor = Color.FromArgb("#000000");
            datagrid.DefaultStyle.RowBackground = Color.FromArgb("#FFFFFF");
            datagrid.DefaultStyle.AlternateRowBackground = Color.FromArgb("#66C4D4FD");
            datagrid.DefaultStyle.HeaderRowBackground = Color.FromArgb("#C4D4FD");
            datagrid.DefaultStyle.HeaderRowFontAttributes = FontAttributes.Bold;
            datagrid.GridLinesVisibility = GridLinesVisibility.None;
            datagrid.HeaderGridLinesVisibility = GridLinesVisibility.None;
            datagrid.FrozenColumnCount = 1;
            datagrid.AllowResizingColumns = true;
            // This is a deferred query that is re-run each time it is enumerated, including inside
            // the cell template below. Changes made later to documentFieldList are therefore seen
            // there.
            var listControl = documentFieldList.Where(x => x.TableName == tableName && x.PrjDocSettingUserField != null).OrderByDescending(x => x.PrjDocSettingUserField.ColumnIndex);
            if (listControl.Any())
            {
                var numberOfColumn = columns.Count;
                // The listControl.Any() check above guarantees a match here. The highest RowIndex
                // sets how many rows are built.
                var maxRow = listControl.OrderByDescending(x => x.RowIndex).FirstOrDefault().RowIndex;
                // Only ColumnOrder values from 0 to columns.Count-1 can be matched. For example,
                // with three layout columns ordered 1, 2 and 3, order 3 is never reached.
                for (int i = 0; i < numberOfColumn; i++)
                {
                    // The first field whose ColumnIndex is i gives the column its name (its
                    // UserField.Code) and its type. An index with no field or no layout column
                    // gets neither a grid column nor a DataTable column.
                    var field = listControl.FirstOrDefault(x => x.PrjDocSettingUserField.ColumnIndex == i);
                    if (field == null)
                        continue;

                    var column = columns.FirstOrDefault(x => x.ColumnOrder == i);
                    if (column == null)
                        continue;

                    if (field.PrjDocSettingUserField.UserField.Type == UserFieldType.MultiAttachmentControl || field.PrjDocSettingUserField.UserField.Type == UserFieldType.MultiDocumentControl)
                    {
                        // DataTable column names must be unique, so two columns sharing a
                        // UserField.Code make Add throw.
                        dt.Columns.Add(field.PrjDocSettingUserField.UserField.Code, typeof(string));
                        var tempColumn = new DataGridTemplateColumn
                        {
                            MappingName = field.PrjDocSettingUserField.UserField.Code,
                            HeaderText = column.Title,
                            Width = column.Width,
                        };
                        // The template runs once for each cell it creates and looks the field up
                        // again by the column's MappingName. It uses no bindings, so every cell in
                        // the column shows the same file icon, field code and more icon.
                        var cellTemplate = new DataTemplate(() =>
                        {
                            var objCell = listControl.FirstOrDefault(x => x.PrjDocSettingUserField.UserField.Code == tempColumn.MappingName);

                            var mainStackLayout = new StackLayout
                            {
                                Orientation = StackOrientation.Horizontal,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.Center,
                                Spacing = 10,
                                Margin = new Thickness(10, 0),
                            };
                            var fileIcon = new Image
                            {
                                WidthRequest = 20,
                                HeightRequest = 20,
                                HorizontalOptions = LayoutOptions.Start,
                                Aspect = Aspect.AspectFit,
                                Source = ImageSource.FromFile(objCell.PrjDocSettingUserField.UserField.Type == UserFieldType.MultiAttachmentControl ? attIconPath : docIconPath),
                            };
                            var nameFile = new Label
                            {
                                VerticalOptions = LayoutOptions.Center,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                Text = objCell.PrjDocSettingUserField.UserField.Code,
                                MinimumWidthRequest = 100,
                                Background = Color.FromArgb("#666666"),
                            };
                            var moreIcon = new Image
                            {
                                WidthRequest = 20,
                                HeightRequest = 20,
                                HorizontalOptions = LayoutOptions.End,
                                Aspect = Aspect.AspectFit,
                                Source = ImageSource.FromFile(moreIconPath),
                            };
                            mainStackLayout.Children.Add(fileIcon);
                            mainStackLayout.Children.Add(nameFile);
                            mainStackLayout.Children.Add(moreIcon);
                            return mainStackLayout;
                        });
                        tempColumn.CellTemplate = cellTemplate;
                        // A column is hidden when its layout width is 0 or its index is missing
                        // from showColumns. Hidden columns stay in the grid and in the DataTable
                        // with zero maximum width, so row values still have a column to map to.
                        if (column.Width == 0 || !showColumns.Contains(i))
                        {
                            tempColumn.MaximumWidth = 0;
                        }
                        datagrid.Columns.Add(tempColumn);
                    }
                    else
                    {
                        var dataColumn = new DataGridTextColumn
                        {
                            MappingName = field.PrjDocSettingUserField.UserField.Code,
                            HeaderText = column.Title,
                            Width = column.Width
                        };

                        if (column.Width == 0 || !showColumns.Contains(i))
                        {
                            dataColumn.MaximumWidth = 0;
                        }
                        datagrid.Columns.Add(dataColumn);

                        dt.Columns.Add(field.PrjDocSettingUserField.UserField.Code, typeof(string));
                    }
                }
                // The list is built once, ordered by row and then column, for the per-cell lookups
                // below.
                var allControl = listControl.OrderBy(x => x.RowIndex).ThenBy(x => x.PrjDocSettingUserField.ColumnIndex).ToList();
                string type = string.Empty;
                // Rows are treated as 1-based: maxRow 3 gives rows 1, 2 and 3, and fields with
                // RowIndex 0 get no row.
                for (int j = 1; j <= maxRow; j++)
                {
                    var row = dt.NewRow();
                    for (int i = 0; i < numberOfColumn; i++)
                    {
                        // An index without a layout column got no DataTable column above.
                        if (columns.FirstOrDefault(x => x.ColumnOrder == i) == null)
                            continue;
                        var value = allControl.FirstOrDefault(x => x.RowIndex == j && x.PrjDocSettingUserField.ColumnIndex == i);
                        if (value == null)
                        {
                            // For an empty cell, any field in the same column gives the type. File
                            // columns get "0" as their file count, and other columns get an empty
                            // string.
                            var objCell = allControl.FirstOrDefault(x => x.PrjDocSettingUserField.ColumnIndex == i);
                            type = objCell != null && (objCell.PrjDocSettingUserField.UserField.Type == UserFieldType.MultiAttachmentControl || objCell.PrjDocSettingUserField.UserField.Type == UserFieldType.MultiDocumentControl) ? "0" : string.Empty;
                            if (objCell != null)
                            {
                                row[objCell.PrjDocSettingUserField.UserField.Code] = type;
                            }
                            continue;
                        }
                        if (value.PrjDocSettingUserField.UserField.Type == UserFieldType.MultiDocumentControl)
                        {
                            // When there is exactly one document value and UFValue is set, the
                            // count comes from splitting UFValue on commas, so "a,b,c" gives 3.
                            // Otherwise the count is the number of document values.
                            var numberOfFiles = value.UserfieldDocumentValues.Count == 1 && value.UFValue != null ? value.UFValue.Split(',').ToList().Count() : value.UserfieldDocumentValues.Count;
                            type = numberOfFiles.ToString();
                        }
                        else if (value.PrjDocSettingUserField.UserField.Type == UserFieldType.MultiAttachmentControl)
                        {
                            var numberOfFiles = value.UserfieldAttachmentValues.Count == 1 && value.UFValue != null ? value.UFValue.Split(',').ToList().Count() : value.UserfieldAttachmentValues.Count();
                            type = numberOfFiles.ToString();
                        }
                        else
                        {
                            // Other field types show their display text after HTML decoding.
                            type = value.DisplayText.GetDecodeHTMLString();
                        }
                        // The value is written under the field code, which matches the DataTable
                        // column created for this column index.
                        row[value.PrjDocSettingUserField.UserField.Code] = type;
                    }
                    dt.Rows.Add(row);
                }
            }

            return dt;
        }
    }
}
