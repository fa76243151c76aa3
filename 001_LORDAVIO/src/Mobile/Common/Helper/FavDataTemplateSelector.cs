/*
 * Supplies the item template for a favourites list. OnSelectTemplate returns one of two templates
 * built once in the constructor, choosing by the item's IsStander flag. Each template produces a
 * rounded white card holding a grid whose labels take their formatted text from bound model
 * properties. When thumbnails are shown, the card also has a star image column.
 */
using LORDAVIO.Mobile.Common.ViewModel;
using Microsoft.Maui.Controls;

namespace LORDAVIO.Mobile.Common.Helper
{
    public class FavDataTemplateSelector : DataTemplateSelector
    {

        private DataTemplate _defaultTemplate { get; set; }
        private DataTemplate _saveTemplate { get; set; }
        private SaveSearchHelper _saveSearchHelper { get; set; }

        public FavDataTemplateSelector(bool isShowThumb, SaveSearchHelper saveSearchHelper)
        {
            // Both templates are created once here and shared by every item, so isShowThumb is
            // fixed for the selector's lifetime.
            _defaultTemplate = GeneraDataTemp(isShowThumb, false);
            _saveTemplate = GeneraDataTemp(isShowThumb, true);
            _saveSearchHelper = saveSearchHelper;
        }

        private DataTemplate GeneraDataTemp(bool isShowThumb, bool isUploading)
        {
            return new DataTemplate
           (() =>
           {
               var grid = new Grid
               {
                   HorizontalOptions = LayoutOptions.Start,
                   VerticalOptions = LayoutOptions.Start,
               };

               // There are three equal star rows for the title, the criteria and an empty third
               // row. Column 0 takes the leftover width, and columns 1 and 2 are fixed at 30 for
               // the count label and the star image.
               grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
               grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
               grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
               grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
               grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });
               grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });

               double fontsize = 12;

               var title = new Label
               {
                   TextColor = Colors.Black,
                   FontSize = 14,
                   FontAttributes = FontAttributes.Bold,
                   VerticalTextAlignment = TextAlignment.Start,
                   VerticalOptions = LayoutOptions.Start,
                   HorizontalOptions = LayoutOptions.Fill,
                   LineBreakMode = LineBreakMode.TailTruncation,
                   MaxLines = 2,
               };
               // Binding paths are plain strings and must match the item's property names exactly,
               // including CrteriaContentFormat as spelled. A mismatch leaves the label empty
               // rather than throwing.
               title.SetBinding(Label.FormattedTextProperty, "TitleFormat");
               grid.Children.Add(title);
               grid.SetRow(title, 0);
               grid.SetColumn(title, 0);

               var critera = new Label
               {
                   TextColor = Colors.Black,
                   FontSize = fontsize,
                   VerticalTextAlignment = TextAlignment.Start,
                   VerticalOptions = LayoutOptions.Start,
                   HorizontalOptions = LayoutOptions.Fill,
                   LineBreakMode = LineBreakMode.TailTruncation,
                   MaxLines = 0,
               };
               critera.SetBinding(Label.FormattedTextProperty, "CrteriaContentFormat");
               grid.Children.Add(critera);
               grid.SetRow(critera, 1);
               grid.SetColumn(critera, 0);

               var mainTab = new Label
               {
                   TextColor = Colors.Black,
                   FontSize = fontsize,
                   VerticalTextAlignment = TextAlignment.Center,
                   VerticalOptions = LayoutOptions.Start,
                   HorizontalOptions = LayoutOptions.Fill,
                   LineBreakMode = LineBreakMode.TailTruncation,
               };
               mainTab.SetBinding(Label.FormattedTextProperty, "CountFormat");
               grid.Children.Add(mainTab);
               grid.SetRow(mainTab, 0);
               grid.SetColumn(mainTab, 1);
               // The count label spans all three rows, so it sits beside the whole text block.
               grid.SetRowSpan(mainTab, 3);

               // Without thumbnails, column 2 stays empty but keeps its 30 units of width.
               if (isShowThumb)
               {
                   var recentThumnail = new Image
                   {
                       WidthRequest = 25.0,
                       HeightRequest = 25.0,
                       Aspect = Aspect.AspectFill,
                       VerticalOptions = LayoutOptions.Center,
                       HorizontalOptions = LayoutOptions.Center,
                   };
                   var recentThumnailTapGesture = new TapGestureRecognizer();
                   recentThumnailTapGesture.Tapped += (s, e) =>
                   {
                   };
                   recentThumnail.GestureRecognizers.Add(recentThumnailTapGesture);

                   // The star image comes from the item's StarIcon property.
                   recentThumnail.SetBinding(Image.SourceProperty, "StarIcon");

                   grid.SetRowSpan(recentThumnail, 3);
                   grid.Children.Add(recentThumnail);
                   grid.SetRow(recentThumnail, 0);
                   grid.SetColumn(recentThumnail, 2);
               }

               var border = new Border
               {
                   BackgroundColor = Colors.White,
                   Padding = new Thickness(10, 5, 10, 4),
                   HorizontalOptions = LayoutOptions.Fill,
                   StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle { CornerRadius = new Microsoft.Maui.CornerRadius(5, 5, 5, 5) },
                   Content = grid,
               };

               return border;
           });

        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var favItem = item as FavoriteModel;
            // Null items and items that are not a FavoriteModel fall back to the default template.
            if (favItem != null && favItem.IsStander)
                return _saveTemplate;
            return _defaultTemplate;
        }
    }
}
