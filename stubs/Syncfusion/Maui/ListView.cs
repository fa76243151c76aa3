// Stand-in for the Syncfusion MAUI list view (Syncfusion.Maui.ListView): SfListView with the
// members 001's document and favourite lists call. It shows one row per item of ItemsSource, in the
// order its DataSource's sort descriptors give, each built from ItemTemplate (or the template its
// selector picks) with the item as binding context. A tap on a row raises ItemTapped; a swipe to the
// left raises SwipeStarting and SwipeEnded and shows EndSwipeTemplate beside the row until
// ResetSwipeItem; a swipe up at the end of the list asks LoadMoreCommand for more items.
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.ListView
{
    public enum AutoFitMode
    {
        None,
        Height,
        DynamicHeight,
    }

    public enum LoadMoreOption
    {
        None,
        Auto,
        AutoOnScroll,
        Manual,
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public object DataItem { get; internal set; }
    }

    public class SwipeStartingEventArgs : EventArgs
    {
        public object DataItem { get; internal set; }

        public int Index { get; internal set; }

        public bool Cancel { get; set; }
    }

    public class SwipeEndedEventArgs : EventArgs
    {
        public object DataItem { get; internal set; }

        public int Index { get; internal set; }

        public double Offset { get; internal set; }
    }

    public class SfListView : ContentView
    {
        private IEnumerable _itemsSource;
        private DataTemplate _itemTemplate;
        private readonly VerticalStackLayout _rows = new VerticalStackLayout();
        private View _swipeView;

        public SfListView()
        {
            Content = _rows;
            GestureRecognizers.Add(new SwipeGestureRecognizer { Direction = SwipeDirection.Up, Command = new Command(LoadMore) });
        }

        public global::Syncfusion.Maui.DataSource.DataSource DataSource { get; } = new global::Syncfusion.Maui.DataSource.DataSource();

        /// <summary>
        /// A plain property here, where Syncfusion's ItemsSource is bindable, so it is set from
        /// code; each set, and each change of an observable source, rebuilds every row rather than
        /// updating only the changed ones.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                if (_itemsSource is INotifyCollectionChanged oldSource)
                    oldSource.CollectionChanged -= OnSourceChanged;
                _itemsSource = value;
                if (_itemsSource is INotifyCollectionChanged newSource)
                    newSource.CollectionChanged += OnSourceChanged;
                DataSource.Source = value;
                RefreshView();
            }
        }

        public DataTemplate ItemTemplate
        {
            get { return _itemTemplate; }
            set
            {
                _itemTemplate = value;
                RefreshView();
            }
        }

        public DataTemplate EndSwipeTemplate { get; set; }

        public Thickness ItemSpacing { get; set; }

        /// <summary>
        /// AutoFitMode, SelectionBackground, IsLazyLoading, CanMaintainScrollPosition and
        /// SwipeThreshold are only held here and change nothing shown, unlike in Syncfusion.
        /// </summary>
        public AutoFitMode AutoFitMode { get; set; }

        public Brush SelectionBackground { get; set; }

        public LoadMoreOption LoadMoreOption { get; set; }

        public ICommand LoadMoreCommand { get; set; }

        public bool IsLazyLoading { get; set; }

        public bool CanMaintainScrollPosition { get; set; }

        public bool AllowSwiping { get; set; }

        public double SwipeOffset { get; set; }

        public double SwipeThreshold { get; set; }

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        public event EventHandler<SwipeStartingEventArgs> SwipeStarting;

        public event EventHandler<SwipeEndedEventArgs> SwipeEnded;

        /// <summary>Rebuilds the rows from the source, sorted as the descriptors now say.</summary>
        public void RefreshView()
        {
            _swipeView = null;
            _rows.Children.Clear();
            var items = DataSource.DisplayItems;
            for (int i = 0; i < items.Count; i++)
                _rows.Children.Add(CreateRow(items[i], i));
        }

        /// <summary>Hides the swipe view of the swiped row.</summary>
        public void ResetSwipeItem(bool animate = false)
        {
            // The animate argument is ignored: the swipe view is hidden at once.
            if (_swipeView != null)
                _swipeView.IsVisible = false;
            _swipeView = null;
        }

        private void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RefreshView();
        }

        private View CreateRow(object item, int index)
        {
            var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
            var itemView = template?.CreateContent() as View ?? new Label { Text = item?.ToString() };
            itemView.BindingContext = item;

            var row = new Grid { Padding = ItemSpacing };
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            row.Add(itemView, 0, 0);
            row.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => ItemTapped?.Invoke(this, new ItemTappedEventArgs { DataItem = item })),
            });
            row.GestureRecognizers.Add(new SwipeGestureRecognizer
            {
                Direction = SwipeDirection.Left,
                Command = new Command(() => Swipe(row, item, index)),
            });
            return row;
        }

        private void Swipe(Grid row, object item, int index)
        {
            if (!AllowSwiping)
                return;
            var starting = new SwipeStartingEventArgs { DataItem = item, Index = index };
            SwipeStarting?.Invoke(this, starting);
            if (starting.Cancel)
                return;
            ResetSwipeItem();
            if (EndSwipeTemplate != null)
            {
                _swipeView = EndSwipeTemplate.CreateContent() as View;
                if (_swipeView != null)
                {
                    _swipeView.BindingContext = item;
                    _swipeView.WidthRequest = SwipeOffset;
                    row.Add(_swipeView, 1, 0);
                }
            }
            SwipeEnded?.Invoke(this, new SwipeEndedEventArgs { DataItem = item, Index = index, Offset = SwipeOffset });
        }

        private void LoadMore()
        {
            // Every option but None behaves alike here, running the command on any upward swipe
            // over the list; in Syncfusion, Manual waits for a tap on a load-more button.
            if (LoadMoreOption == LoadMoreOption.None || LoadMoreCommand == null)
                return;
            if (LoadMoreCommand.CanExecute(this))
                LoadMoreCommand.Execute(this);
        }
    }
}
