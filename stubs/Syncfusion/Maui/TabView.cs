// Stand-in for the Syncfusion MAUI tab view (Syncfusion.Maui.TabView): SfTabView holds its tab
// items and the selected index, shows the selected item's content above (or below) a bar of
// headers, and raises SelectionChanged when the selected index changes, by code or by a tap on a
// header. Each header shows its item's Header, FontSize, TextColor and FontAttributes.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.TabView
{
    public enum TabBarPlacement
    {
        Top,
        Bottom,
    }

    public enum TabIndicatorPlacement
    {
        Bottom,
        Top,
        Fill,
    }

    public enum IndicatorWidthMode
    {
        Fit,
        Stretch,
    }

    public class TabSelectionChangedEventArgs : EventArgs
    {
        public double NewIndex { get; internal set; }

        public double OldIndex { get; internal set; }

        public bool Handled { get; set; }
    }

    public class SfTabItem
    {
        /// <summary>The header shown in the tab bar; the item's header settings are its own.</summary>
        internal Label HeaderView { get; } = new Label();

        public string Header
        {
            get { return HeaderView.Text; }
            set { HeaderView.Text = value; }
        }

        public double FontSize
        {
            get { return HeaderView.FontSize; }
            set { HeaderView.FontSize = value; }
        }

        public Color TextColor
        {
            get { return HeaderView.TextColor; }
            set { HeaderView.TextColor = value; }
        }

        public FontAttributes FontAttributes
        {
            get { return HeaderView.FontAttributes; }
            set { HeaderView.FontAttributes = value; }
        }

        private View _content;

        internal SfTabView Owner { get; set; }

        /// <summary>The view shown while this item is selected.</summary>
        public View Content
        {
            get { return _content; }
            set
            {
                _content = value;
                Owner?.Show();
            }
        }
    }

    public class TabItemCollection : ObservableCollection<SfTabItem>
    {
    }

    public class SfTabView : ContentView
    {
        private TabItemCollection _items;
        private double _selectedIndex;

        public SfTabView()
        {
            Items = new TabItemCollection();
        }

        public TabItemCollection Items
        {
            get { return _items; }
            set
            {
                if (_items != null)
                    _items.CollectionChanged -= OnItemsChanged;
                _items = value ?? new TabItemCollection();
                _items.CollectionChanged += OnItemsChanged;
                Show();
            }
        }

        public double SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (_selectedIndex == value)
                    return;
                var old = _selectedIndex;
                _selectedIndex = value;
                Show();
                SelectionChanged?.Invoke(this, new TabSelectionChangedEventArgs { NewIndex = value, OldIndex = old });
            }
        }

        public TabBarPlacement TabBarPlacement { get; set; }

        public TabIndicatorPlacement IndicatorPlacement { get; set; }

        public IndicatorWidthMode IndicatorWidthMode { get; set; }

        public Brush IndicatorBackground { get; set; }

        public Thickness TabHeaderPadding { get; set; }

        public event EventHandler<TabSelectionChangedEventArgs> SelectionChanged;

        /// <summary>
        /// An item added or removed before the selected one moves the index with it, so the same
        /// item stays selected (no SelectionChanged is raised for that).
        /// </summary>
        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewStartingIndex <= _selectedIndex && _items.Count > 1)
                _selectedIndex++;
            if (e.Action == NotifyCollectionChangedAction.Remove && e.OldStartingIndex < _selectedIndex)
                _selectedIndex--;
            _selectedIndex = Math.Min(_selectedIndex, Math.Max(0, _items.Count - 1));
            Show();
        }

        /// <summary>Lays out the header bar and the selected item's content.</summary>
        internal void Show()
        {
            var headers = new HorizontalStackLayout { Padding = TabHeaderPadding };
            foreach (var item in _items)
            {
                item.Owner = this;
                var header = item.HeaderView;
                (header.Parent as Layout)?.Children.Remove(header);
                header.GestureRecognizers.Clear();
                header.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => SelectedIndex = _items.IndexOf(item)) });
                headers.Children.Add(header);
            }

            var layout = new VerticalStackLayout();
            var selected = (int)_selectedIndex;
            var content = selected >= 0 && selected < _items.Count ? _items[selected].Content : null;
            if (TabBarPlacement == TabBarPlacement.Top)
                layout.Children.Add(headers);
            if (content != null)
            {
                (content.Parent as Layout)?.Children.Remove(content);
                layout.Children.Add(content);
            }
            if (TabBarPlacement == TabBarPlacement.Bottom)
                layout.Children.Add(headers);
            Content = layout;
        }
    }
}
