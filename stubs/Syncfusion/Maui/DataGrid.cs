// Stand-in for the Syncfusion MAUI data grid (Syncfusion.Maui.DataGrid): SfDataGrid with its column
// collection, row heights, grid-line settings and default style, the members 001's DataGridHelper
// sets. The grid holds these values; it draws no cells.
using System.Collections.ObjectModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.DataGrid
{
    public enum GridLinesVisibility
    {
        None,
        Horizontal,
        Vertical,
        Both,
    }

    /// <summary>
    /// Its properties, like those of DataGridStyle and SfDataGrid below, are plain ones here, where
    /// Syncfusion's are bindable, so a binding or a style setter cannot reach them.
    /// </summary>
    public abstract class DataGridColumn : BindableObject
    {
        public string MappingName { get; set; }

        public string HeaderText { get; set; }

        public double Width { get; set; } = double.NaN;

        public double MaximumWidth { get; set; } = double.NaN;
    }

    public class DataGridTextColumn : DataGridColumn
    {
    }

    public class DataGridTemplateColumn : DataGridColumn
    {
        public DataTemplate CellTemplate { get; set; }
    }

    public class ColumnCollection : ObservableCollection<DataGridColumn>
    {
    }

    public class DataGridStyle : BindableObject
    {
        public double HeaderRowFontSize { get; set; }

        public double RowFontSize { get; set; }

        public double GridLineStrokeThickness { get; set; }

        public Color GridLineColor { get; set; }

        public Color RowBackground { get; set; }

        public Color AlternateRowBackground { get; set; }

        public Color HeaderRowBackground { get; set; }

        public FontAttributes HeaderRowFontAttributes { get; set; }
    }

    public class SfDataGrid : View
    {
        public ColumnCollection Columns { get; } = new ColumnCollection();

        public DataGridStyle DefaultStyle { get; set; } = new DataGridStyle();

        public double RowHeight { get; set; }

        public double HeaderRowHeight { get; set; }

        public GridLinesVisibility GridLinesVisibility { get; set; }

        public GridLinesVisibility HeaderGridLinesVisibility { get; set; }

        public int FrozenColumnCount { get; set; }

        public bool AllowResizingColumns { get; set; }
    }
}
