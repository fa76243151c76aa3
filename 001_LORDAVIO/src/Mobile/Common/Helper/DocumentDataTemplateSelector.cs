/*
 * Chooses and builds the cell layout for document items in a list. The constructor builds two
 * templates up front from the same thumbnail setting: one plain, and one with an extra column for
 * an indeterminate "Uploading" indicator. OnSelectTemplate hands back one of these two instances
 * per item, based on the item's IsUploading flag. Each template's factory creates a rounded card
 * holding a bold title, an info grid of reference, action and due date rows, and a status pill.
 * When thumbnails are shown, the card also has a tappable thumbnail with a loading overlay. All
 * content comes from bindings on the item, and a thumbnail tap is routed back to the shared
 * DocumentListHelper.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Mobile.Common.Drawing;
using LORDAVIO.Mobile.Common.ViewModel;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.ProgressBar;
using Font = Microsoft.Maui.Font;

namespace LORDAVIO.Mobile.Common.Helper;

public class DocumentDataTemplateSelector : DataTemplateSelector
{
    /// <summary>
    /// Built once in the constructor and returned for every matching item, so all cells of one kind
    /// share a single template instance.
    /// </summary>
    private DataTemplate _defaultTemplate { get; set; }
    private DataTemplate _uploadingTemplate { get; set; }

    /// <summary>
    /// Read only inside the thumbnail tap handler when a tap fires, so assigning it after the
    /// templates are built is enough.
    /// </summary>
    private DocumentListHelper _docListHelper { get; set; }

    /// <summary>
    /// isShowThumb applies to both templates, so every cell this selector produces either has a
    /// thumbnail column or has none.
    /// </summary>
    public DocumentDataTemplateSelector(bool isShowThumb, DocumentListHelper documentListHelper)
    {
        _defaultTemplate = GeneraDataTemp(isShowThumb, false);
        _uploadingTemplate = GeneraDataTemp(isShowThumb, true);
        _docListHelper = documentListHelper;

    }

    /// <summary>
    /// The returned template runs its factory once per created cell, so each cell gets its own
    /// controls and tap handler. The two flags change only the info grid's columns and which extra
    /// controls are added.
    /// </summary>
    private DataTemplate GeneraDataTemp(bool isShowThumb, bool isUploading)
    {
        return new DataTemplate(() =>
        {
            Grid grid = new Grid();
            grid.HorizontalOptions = LayoutOptions.Start;
            grid.VerticalOptions = LayoutOptions.Start;


            // Row 0 takes the title grid and row 1 takes the info grid.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            Grid gridTitle = new Grid();
            gridTitle.RowDefinitions.Add(new RowDefinition());
            double fonSize = 12;
            int thumbSize = 95;
            var lblTitle = new Label()
            {
                TextColor = CXColors.SystemBlack,
                FontSize = 14,
                FontAttributes = FontAttributes.Bold,
                VerticalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Fill,
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 2,
            };
            // Binds FormattedText rather than Text, so TitleFormat supplies styled spans. MaxLines
            // and TailTruncation cut long titles to two lines with an ellipsis.
            lblTitle.SetBinding(Label.FormattedTextProperty, new Binding("TitleFormat"));
            gridTitle.Children.Add(lblTitle);
            gridTitle.SetRow(lblTitle, 0);
            grid.Add(gridTitle);

            

            Grid gridInfo = new Grid();
            // This 5-unit spacer is row 0, which is why rowIndex starts at 1 and every info row
            // below sits one row lower.
            gridInfo.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5) });
            int rowHeight = 31;
            int rowIndex = 1;
            if (isShowThumb)
            {
                // Column 0 is 105 wide, the 95 thumbnail plus a 10 gap, which shifts the icon and
                // text columns to 1 and 2.
                gridInfo.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(thumbSize+10) });

                var imageThumb = new Image
                {
                    WidthRequest = thumbSize,
                    HeightRequest = thumbSize,
                    Aspect = Aspect.AspectFill,
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.Start
                };
                var tapGestureRecognizer = new TapGestureRecognizer();
                tapGestureRecognizer.Tapped += (s, e) =>
                {
                    // The image's BindingContext is the item the cell is bound to, so the handler
                    // only reacts when that item is a DocumentModel.
                    if(s is Image img && img.BindingContext is DocumentModel document)
                    {
                        var docId = document.Id;
                        // Looks the document up again in the helper's list by Id and passes that
                        // list instance, not the bound item, to ListViewImageClick. The click goes
                        // through only when that document has an attachment whose Id matches the
                        // thumbnail's attachment Id.
                        var doc = _docListHelper.DocumentList.FirstOrDefault(x => x.Id == docId);
                        if (doc.Attachments.FirstOrDefault(x => x.Id == document.ThumbAttachmentId) != null)
                        {
                            _docListHelper.ListViewImageClick(doc, document.ThumbAttachmentId);
                        }
                    }

                    
                };
                imageThumb.GestureRecognizers.Add(tapGestureRecognizer);
                imageThumb.SetBinding(Image.SourceProperty, new Binding("ThumbImage"));
                // Spans rows 1 to 4, covering the reference, action, due date and status rows.
                gridInfo.SetRowSpan(imageThumb, 4);
                gridInfo.Children.Add(imageThumb);
                gridInfo.SetRow(imageThumb, rowIndex);
                gridInfo.SetColumn(imageThumb, 0);

                var imageLoading = new SfCircularProgressBar()
                {
                    WidthRequest = thumbSize,
                    HeightRequest = thumbSize,
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.Start,
                    IsIndeterminate=true,
                    Content= new Label
                    {
                        Text= "Loading",
                        HorizontalTextAlignment = TextAlignment.Center,
                        VerticalOptions = LayoutOptions.Start,
                        FontSize = fonSize,
                        TextColor = CXColors.CXBlue
                    }
                };
                
                // Added after the thumbnail in the same cell, so it is drawn over the image while
                // IsLoadingThumb is true.
                gridInfo.Children.Add(imageLoading);
                gridInfo.SetRow(imageLoading, rowIndex);
                gridInfo.SetColumn(imageLoading, 0);
                gridInfo.SetRowSpan(imageLoading, 4);
                imageLoading.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoadingThumb"));

                
            }

            // Rows 1 to 4 hold the reference row (31), the action row (Auto, so two-line action
            // text can grow), the due date row (31) and the status row (40, fitting the 35-high
            // pill).
            gridInfo.RowDefinitions.Add(new RowDefinition { Height = rowHeight });
            gridInfo.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            gridInfo.RowDefinitions.Add(new RowDefinition { Height = rowHeight });
            gridInfo.RowDefinitions.Add(new RowDefinition { Height = 40 });

            // The 30-wide column holds the 20-square icons and the star column holds the text.
            // Without thumbnails these are columns 0 and 1; with thumbnails the full layout is
            // 105, 30, star.
            gridInfo.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });
            gridInfo.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            // Added only for the uploading indicator. The two star columns split the remaining
            // width equally, so the text column gets half of it.
            if (isUploading) gridInfo.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            var lblRef = new Label
            {
                TextColor = CXColors.SystemBlack,
                FontSize = fonSize,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Fill,
                HeightRequest = 20,
            };
            // ReferenceFormat, ActionFormat and DueDateFormat all bind to FormattedText, so the
            // item supplies ready-styled spans.
            lblRef.SetBinding(Label.FormattedTextProperty, new Binding("ReferenceFormat"));
            var imgRef = new Image()
            {
                WidthRequest = 20,
                HeightRequest = 20,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start,
                Aspect = Aspect.AspectFit,
            };
            imgRef.SetBinding(Image.SourceProperty, new Binding("RefIcon"));

            var lblStatus = new Label
            {
                TextColor = CXColors.SystemBlack,
                FontSize = fonSize,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Fill,
                HeightRequest = 31,
                Text = String.Empty
            };

            var lblAction = new Label
            {
                TextColor = CXColors.SystemBlack,
                FontSize = fonSize,
                VerticalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                LineBreakMode = LineBreakMode.TailTruncation,
                Padding = new Thickness(0, 1, 0, 5),
                MaxLines = 2,
            };
            lblAction.SetBinding(Label.FormattedTextProperty, new Binding("ActionFormat"));

            var lblDueDate = new Label
            {
                TextColor = CXColors.SystemBlack,
                FontSize = fonSize,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Start,
                HeightRequest = 20,
            };
            lblDueDate.SetBinding(Label.FormattedTextProperty, new Binding("DueDateFormat"));
            var imgAction = new Image()
            {
                WidthRequest = 20,
                HeightRequest = 20,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start,
                Aspect = Aspect.AspectFit,
            };
            imgAction.SetBinding(Image.SourceProperty, new Binding("ActionIcon"));

            var imgDueDate = new Image()
            {
                WidthRequest = 20,
                HeightRequest = 20,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start,
                Aspect = Aspect.AspectFit,
            };
            imgDueDate.SetBinding(Image.SourceProperty, new Binding("DueDateIcon"));

            gridInfo.Children.Add(lblRef);
            gridInfo.Children.Add(imgRef);
            gridInfo.Children.Add(lblAction);
            gridInfo.Children.Add(lblDueDate);
            gridInfo.Children.Add(imgAction);
            gridInfo.Children.Add(imgDueDate);
            gridInfo.Children.Add(lblStatus);


            // Each row pairs an icon in the icon column with its label in the text column.
            // rowIndex steps 1, 2, 3 and ends at 4 for the status pill.
            gridInfo.SetRow(imgRef, rowIndex);
            gridInfo.SetColumn(imgRef, isShowThumb ? 1 : 0);

            gridInfo.SetRow(lblRef, rowIndex);
            gridInfo.SetColumn(lblRef, isShowThumb ? 2 : 1);
            rowIndex++;

            gridInfo.SetRow(imgAction, rowIndex);
            gridInfo.SetColumn(imgAction, isShowThumb ? 1 : 0);

            gridInfo.SetRow(lblAction, rowIndex);
            gridInfo.SetColumn(lblAction, isShowThumb ? 2 : 1);

            // lblStatus shares the action row's icon cell with imgAction.
            gridInfo.SetRow(lblStatus, rowIndex);
            gridInfo.SetColumn(lblStatus, isShowThumb ? 1 : 0);
            rowIndex++;


            gridInfo.SetRow(imgDueDate, rowIndex);
            gridInfo.SetColumn(imgDueDate, isShowThumb ? 1 : 0);

            gridInfo.SetRow(lblDueDate, rowIndex);
            gridInfo.SetColumn(lblDueDate, isShowThumb ? 2 : 1);
            rowIndex++;

            // The indicator starts at spacer row 0 and spans down through the due date row in the
            // last column, which is column 3 with thumbnails or 2 without.
            if (isUploading)
            {
                var imgUploading = new SfCircularProgressBar
                {
                    VerticalOptions = LayoutOptions.Center,
                    BackgroundColor = CXColors.SystemWhite,
                    HorizontalOptions = LayoutOptions.End,
                    IsIndeterminate = true,
                    Content = new Label
                    {
                        Text = "Uploading",
                        HorizontalTextAlignment = TextAlignment.Center,
                        VerticalOptions = LayoutOptions.Start,
                        FontSize = fonSize,
                        TextColor = CXColors.CXBlue
                    }
                };
                gridInfo.Children.Add(imgUploading);
                gridInfo.SetRow(imgUploading, 0);
                // The column index matches the column added just above: with thumbnails the
                // columns are 105, 30, star, star, so the last one is index 3.
                gridInfo.SetColumn(imgUploading, isShowThumb ? 3 : 2);
                gridInfo.SetRowSpan(imgUploading, 4);
            }


            grid.Add(gridInfo);
            grid.SetRow(gridInfo, 1);
            if (isShowThumb) grid.SetColumn(gridInfo, 1);
            else grid.SetColumn(gridInfo, 0);


            // Status pill with a fixed 185 width. Its background comes from StatusColor and both
            // its border and text come from StatusTextColor.
            var _statusFrame = new Frame();
            _statusFrame.CornerRadius = 10;

            _statusFrame.HeightRequest = 35;
            _statusFrame.WidthRequest = 185;
            _statusFrame.Padding = new Thickness(5, 0, 10, 2);
            _statusFrame.VerticalOptions = LayoutOptions.Center;

            _statusFrame.HasShadow = false;

            _statusFrame.SetBinding(VisualElement.BackgroundColorProperty, new Binding("StatusColor"));
            _statusFrame.SetBinding(Frame.BorderColorProperty, new Binding("StatusTextColor"));

            var statusLabel = new Label
            {
                TextColor = CXColors.SystemBlack,
                FontSize = fonSize,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                HeightRequest = 30,
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Colors.Transparent,
                FontAttributes = FontAttributes.Bold
            };
            statusLabel.SetBinding(Label.TextProperty, new Binding("StatusName"));
            statusLabel.SetBinding(Label.TextColorProperty, new Binding("StatusTextColor"));

            _statusFrame.HorizontalOptions = LayoutOptions.Start;
            _statusFrame.Content = statusLabel;

            gridInfo.Add(_statusFrame);
            // Placed in row 4, starting at the icon column and spanning into the text column, so
            // the pill lines up under the icons rather than the thumbnail.
            gridInfo.SetRow(_statusFrame, rowIndex);
            gridInfo.SetColumn(_statusFrame, isShowThumb ? 1 : 0);
            gridInfo.SetColumnSpan(_statusFrame, 2);


            // Rounded card that becomes the cell's root view and wraps the title and info grid.
            var frame = new Border { Stroke = CXColors.SystemGray };
            frame.BackgroundColor = CXColors.SystemWhite;
            frame.Padding = new Thickness(10, 5, 10, 4);
            frame.HorizontalOptions = LayoutOptions.Fill;
            frame.StrokeShape = new RoundRectangle
            {
                CornerRadius = new CornerRadius(15, 15, 15, 15)
            };

            frame.Content = grid;
            return frame;
        });


    }

    /// <summary>
    /// Items that are not a DocumentModel, or are null, make the null-conditional check false and
    /// get the default template.
    /// </summary>
    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
    {
        var data = item as DocumentModel;
        if (data?.IsUploading == true)
        {
            return _uploadingTemplate;
        }
        else
        {
            return _defaultTemplate;
        }
    }
}
