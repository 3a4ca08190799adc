/*
 * Builds in code the cell used for each flight search result: a ViewCell holding a SwipeView that
 * wraps a two-row grid. The first grid row, whose height is bound to HeightRow0, shows a clock
 * icon and transfer text across five columns. The second row holds the airline logo and name,
 * departure details, duration under a plane icon, arrival details and a seat-count badge, with a
 * colored bar spanning both rows at the far left. Item values come from bindings, so the cell
 * picks up its data from whatever BindingContext it is given. Swiping either way shows the
 * FavSource image and raises SwipeItemView_Invoked, and the grid is registered under the name
 * "FlightGrid".
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace PriraTia
{
    public partial class ResultPage : ContentPage
    {
        /// <summary>
        /// Each call builds a completely new view tree and shares no controls with earlier calls,
        /// so every cell gets its own grid, spans and swipe items.
        /// </summary>
        private object LoadFlightTemplate()
        {
                    // This row definition is created on its own so its Height can be bound to the
                    // item's HeightRow0 before it goes into the grid's RowDefinitions; that lets
                    // each item set the size of its own header row.
                    var rowDefinition0 = new RowDefinition();
                    rowDefinition0.SetBinding(RowDefinition.HeightProperty, "HeightRow0");

                    var layoutResultDataGrid = new Grid
                    {
                        Margin = new Thickness(1, 0, 0, 0),
                        Padding = new Thickness(0),
                        BackgroundColor = Color.White,
                        VerticalOptions = LayoutOptions.Fill,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        ColumnSpacing = 0,
                        RowSpacing = 0,
                        ColumnDefinitions = {
                            new ColumnDefinition {
                                // The outer columns are fixed at 8 (mark bar) and 40 (seat badge),
                                // and the middle four split what is left in the ratio 1.4:1:1:1.
                                // For example, a 348-wide grid leaves 300, which is 4.4 stars of
                                // about 68.2 each, so the logo column gets about 95.5.
                                Width = new GridLength(8)
                            },
                            new ColumnDefinition {
                                Width = new GridLength(1.4, GridUnitType.Star)
                            },
                            new ColumnDefinition {
                                Width = GridLength.Star
                            },
                            new ColumnDefinition {
                                Width = GridLength.Star
                            },
                            new ColumnDefinition {
                                Width = GridLength.Star
                            },
                            new ColumnDefinition {
                                Width = new GridLength(40)
                            },
                        },
                        RowDefinitions = {
                            rowDefinition0,
                            new RowDefinition() { Height = GridLength.Star },
                        },
                    };
                    // The left bar is placed in column 0 and spans both rows further down. Its
                    // color comes from MarkColor, the same property that colors the seat badge's
                    // border and text, so all three always match.
                    var mark1 = new BoxView
                    {
                        Margin = new Thickness(0),
                        WidthRequest = 8,
                        VerticalOptions = LayoutOptions.Fill,
                        HorizontalOptions = LayoutOptions.Start,
                    };
                    mark1.SetBinding(BoxView.BackgroundColorProperty, "MarkColor");

                    // Header content for row 0: the clock icon followed by the transfer text, kept
                    // together at the start of the row.
                    var layoutDepartureText = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 0,
                        Margin = new Thickness(5, 0, 0, 0),
                        Padding = new Thickness(0),
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalOptions = LayoutOptions.Start,
                    };

                    // The clock icon uses a fixed image source and has no binding, so it looks the
                    // same in every cell.
                    var imgClock1 = new Image
                    {
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        VerticalOptions = LayoutOptions.Center,
                        Margin = new Thickness(0),
                        HeightRequest = 16,
                        Source = "clock0.png",
                    };

                    layoutDepartureText.Children.Add(imgClock1);

                    var labelDepartureText = new Label
                    {
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        Margin = new Thickness(5, 0, 0, 0),
                        TextColor = Color.FromHex("#888888"),
                    };
                    labelDepartureText.SetBinding(Label.TextProperty, "TransText");
                    // Device.GetNamedSize returns a font size for the current platform, so the
                    // text size can differ from one device to another.
                    labelDepartureText.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

                    layoutDepartureText.Children.Add(labelDepartureText);

                // Logo column in row 1: the airline logo image above the marketing name, centered
                // in column 1 and padded 5 on each side.
                var layoutCompanyLogo = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Spacing = 0,
                    Margin = new Thickness(0),
                    Padding = new Thickness(5,0,5,0),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    BackgroundColor = Color.White,
                };

                // AspectFit scales the bound logo down to fit the available space while keeping
                // its proportions.
                var imageCo = new Image
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0, 5, 0, 0),
                    Aspect = Aspect.AspectFit,
                };
                imageCo.SetBinding(Image.SourceProperty, "AircompanyLogo");
                layoutCompanyLogo.Children.Add(imageCo);

                var labelCo = new Label
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.Black,
                    Margin = new Thickness(0, 0, 0, 5),
                };
                labelCo.SetBinding(Label.TextProperty, "MarketingName");
                labelCo.FontSize = Device.GetNamedSize(NamedSize.Caption, typeof(Label));
                layoutCompanyLogo.Children.Add(labelCo);

                var labelFlightDetailsInfo = new Label
                {
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Margin = new Thickness(0, 2, 0, 2),
                };

                // The departure details are built as one label with several spans. Bound value
                // spans alternate with fixed "\n" spans, so each value sits on its own line inside
                // a single label.
                var flightDetailsText = new FormattedString();
                // The leading " \n" span uses the small Micro size, which adds a short blank line
                // above the departure time.
                flightDetailsText.Spans.Add(new Span { Text = " \n", TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)) });

                // Each Span gets its own binding. The separator that follows a span uses that
                // span's font size, so line heights stay consistent.
                var spanDepartureDateTime = new Span { TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label)) };
                spanDepartureDateTime.SetBinding(Span.TextProperty, "DepartureDateTime");
                flightDetailsText.Spans.Add(spanDepartureDateTime);
                flightDetailsText.Spans.Add(new Span { Text = "\n", FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label)) });

                var spanOriginName = new Span { TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label)) };
                spanOriginName.SetBinding(Span.TextProperty, "OriginName");
                flightDetailsText.Spans.Add(spanOriginName);
                flightDetailsText.Spans.Add(new Span { Text = "\n", FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label)) });

                var spanOriginDistance = new Span { TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Caption, typeof(Label)) };
                spanOriginDistance.SetBinding(Span.TextProperty, "OriginDistance");
                flightDetailsText.Spans.Add(spanOriginDistance);
                // FormattedText is assigned once all spans have been added, so the label gets the
                // complete string in one step.
                labelFlightDetailsInfo.FormattedText = flightDetailsText;

                // Duration column: a plane icon stacked above the bound Duration text, with 10 of
                // right padding to keep it clear of the arrival column.
                var layoutDepartureDuration = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0),
                    Padding = new Thickness(0, 0, 10, 0),
                    Spacing = 0,
                 };

                var imagePlain = new Image
                {
                    Source = "plane1.png",
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    HeightRequest = 15,
                    Margin = new Thickness(0),
                };
                layoutDepartureDuration.Children.Add(imagePlain);

                var labelDepartureDuration = new Label
                {
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Margin = new Thickness(0, 0, 0, 5),
                    TextColor = Color.Black,
                };
                labelDepartureDuration.SetBinding(Label.TextProperty, "Duration");
                labelDepartureDuration.FontSize = Device.GetNamedSize(NamedSize.Caption, typeof(Label));
                layoutDepartureDuration.Children.Add(labelDepartureDuration);

                // Arrival details follow the same span layout as departure. The first line is the
                // bound NextDay value at Micro size instead of a blank line.
                var layoutArrivalData = new Label
                {
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Margin = new Thickness(0),
                };

                var arrivalDataText = new FormattedString();

                var spanNextDay = new Span { TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)) };
                spanNextDay.SetBinding(Span.TextProperty, "NextDay");
                arrivalDataText.Spans.Add(spanNextDay);
                arrivalDataText.Spans.Add(new Span { Text = "\n", FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)) });

                var spanArrivalDateTime = new Span { TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label)) };
                spanArrivalDateTime.SetBinding(Span.TextProperty, "ArrivalDateTime");
                arrivalDataText.Spans.Add(spanArrivalDateTime);
                arrivalDataText.Spans.Add(new Span { Text = "\n", FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label)) });

                var spanDestinationName = new Span { TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label)) };
                spanDestinationName.SetBinding(Span.TextProperty, "DestinationName");
                arrivalDataText.Spans.Add(spanDestinationName);
                arrivalDataText.Spans.Add(new Span { Text = "\n", FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label)) });

                var spanDestinationDistance = new Span { TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Caption, typeof(Label)) };
                spanDestinationDistance.SetBinding(Span.TextProperty, "DestinationDistance");
                arrivalDataText.Spans.Add(spanDestinationDistance);
                // SetValue on FormattedTextProperty has the same effect as assigning the
                // FormattedText property directly.
                layoutArrivalData.SetValue(Label.FormattedTextProperty, arrivalDataText);

                // Seat badge: a 25 by 25 frame with a transparent fill and a corner radius of 3,
                // whose border follows MarkColor. Its 15 right margin keeps it away from the cell
                // edge inside the 40-wide last column.
                var layoutSeatsCount1 = new Frame
                {
                    WidthRequest = 25,
                    HeightRequest = 25,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    Padding = new Thickness(0),
                    Margin = new Thickness(0, 0, 15, 0),
                    BackgroundColor = Color.Transparent,
                    HasShadow = false
                };
                layoutSeatsCount1.SetBinding(Frame.BorderColorProperty, "MarkColor");
                layoutSeatsCount1.CornerRadius = 3;

                var labelSeats1 = new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0),
                };
                labelSeats1.SetBinding(Label.TextProperty, "Seats");
                // Text color uses the same MarkColor binding as the border, so the number and the
                // outline always change together.
                labelSeats1.SetBinding(Label.TextColorProperty, "MarkColor");
                labelSeats1.FontSize = Device.GetNamedSize(NamedSize.Caption, typeof(Label));

                layoutSeatsCount1.Content = labelSeats1;

                // Children.Add takes the column before the row, so (0, 0) means column 0, row 0.
                // The row span of 2 lets the bar run down both rows.
                layoutResultDataGrid.Children.Add(mark1, 0, 0);
                Grid.SetRowSpan(mark1, 2);

                layoutResultDataGrid.Children.Add(layoutDepartureText, 1, 0);
                // A column span of 5 starting at column 1 covers columns 1 to 5, so the header
                // text can use the whole width beside the bar.
                Grid.SetColumnSpan(layoutDepartureText, 5);
                // Row 1 gets one view per column, in order: logo, departure, duration, arrival,
                // seats.
                layoutResultDataGrid.Children.Add(layoutCompanyLogo, 1, 1);
                layoutResultDataGrid.Children.Add(labelFlightDetailsInfo, 2, 1);
                layoutResultDataGrid.Children.Add(layoutDepartureDuration, 3, 1);
                layoutResultDataGrid.Children.Add(layoutArrivalData, 4, 1);
                layoutResultDataGrid.Children.Add(layoutSeatsCount1, 5, 1);

                // The grid is wrapped in a white vertical stack, and that stack becomes the
                // SwipeView's content.
                var resultStackLayout = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Spacing = 0,
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    BackgroundColor = Color.White
                };
                resultStackLayout.Children.Add(layoutResultDataGrid);

                // Left swipe content is the FavSource image between two 15-wide white boxes, which
                // act as horizontal padding around the image.
                var layoutFavLeft = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                };
                var swipeFavLeft = new BoxView
                {
                    WidthRequest = 15,
                    BackgroundColor = Color.White,
                    Color = Color.White
                };
                var markLeft = new Image
                {
                    BackgroundColor = Color.White,
                    HeightRequest = 40,
                };
                markLeft.SetBinding(Image.SourceProperty, "FavSource");
                var swipeFavLeft2 = new BoxView
                {
                    WidthRequest = 15,
                    BackgroundColor = Color.White,
                    Color = Color.White
                };
                layoutFavLeft.Children.Add(swipeFavLeft);
                layoutFavLeft.Children.Add(markLeft);
                layoutFavLeft.Children.Add(swipeFavLeft2);

                // This item and the right-side one both call SwipeItemView_Invoked and differ only
                // in AutomationId, "right" here and "left" there. The CommandParameter binding
                // uses the path AutomationId on the binding context.
                var swipeLeftItemView = new SwipeItemView
                {
                    Content = layoutFavLeft,
                    AutomationId = "right",
                };
                swipeLeftItemView.SetBinding(SwipeItemView.CommandParameterProperty, "AutomationId");
                swipeLeftItemView.Invoked += SwipeItemView_Invoked;
                // In Execute mode, a full swipe invokes the item straight away rather than leaving
                // it shown for a tap.
                var leftSwipeItems = new SwipeItems
                {
                    Mode = SwipeMode.Execute
                };
                leftSwipeItems.Add ( swipeLeftItemView);

            // Right swipe items repeat the left-side layout: the same FavSource image, the same
            // white padding boxes and the same handler.
            var layoutFav = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
            };
            var swipeFavw = new BoxView
            {
                WidthRequest = 15,
                BackgroundColor = Color.White,
                Color = Color.White
            };

            // Here the image properties are set after the object is created instead of in the
            // initializer; the result is the same as on the left side.
            var mark2 = new Image
            {
            };
            mark2.SetBinding(Image.SourceProperty, "FavSource");
            mark2.BackgroundColor = Color.White;
            mark2.HeightRequest = 40;

            var swipeFav2w = new BoxView
            {
                WidthRequest = 15,
                BackgroundColor = Color.White,
                Color = Color.White
            };

            layoutFav.Children.Add(swipeFavw);
            layoutFav.Children.Add(mark2);
            layoutFav.Children.Add(swipeFav2w);
            var swipeRightItemView = new SwipeItemView
            {
                Content = layoutFav,
                AutomationId = "left",
            };
            swipeRightItemView.SetBinding(SwipeItemView.CommandParameterProperty, "AutomationId");
            swipeRightItemView.Invoked += SwipeItemView_Invoked;
            var rightSwipeItems = new SwipeItems
            {
                Mode = SwipeMode.Execute
            };
            rightSwipeItems.Add(swipeRightItemView);

            // LeftItems show when the cell is swiped from left to right, and RightItems show for
            // the opposite direction.
            var swipeView = new SwipeView
            {
                BackgroundColor = Color.White,
                LeftItems = leftSwipeItems,
                RightItems = rightSwipeItems,
                Content = resultStackLayout,
            };
            // The ViewCell is the object this method returns, with the whole swipe view as its
            // single View.
            var templateCell = new ViewCell
            {
                View = swipeView
            };
            // The name scope is attached to this cell alone, so each cell's grid can be found by
            // the name "FlightGrid" without clashing with the grids in other cells.
            INameScope nameScope = new NameScope();
            NameScope.SetNameScope(templateCell, nameScope);
            nameScope.RegisterName("FlightGrid", layoutResultDataGrid);
            // StyleId is only filled in when it is still null, so a value that was already set is
            // kept.
            if (layoutResultDataGrid.StyleId == null)
            {
                layoutResultDataGrid.StyleId = "FlightGrid";
            }
                // The finished cell is returned as object, and all of its content is still waiting
                // for a BindingContext to supply its values.
                return templateCell;
        }

    }
}
