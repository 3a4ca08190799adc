/*
 * Shows the transfer cities found for a flight search and opens the connecting-flight results for
 * the city the user taps. SetContent is the entry point: it does work only when ClickTransfer is
 * set, and it searches only once, while First is still true. SearchTransfer stores the
 * extended-search result in exres. ShowTransferPoints then builds one tappable row per transfer
 * point from exres. A tap runs OnFrameClicked, which reuses or fetches the non-direct flights for
 * that city, caches them in exres.NonDirectRes, redraws the rows and pushes a ResultPage. sp must
 * be set before SetContent runs, because every request and analytics event reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace PriraTia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransfersPage : ContentPage
    {
        /// <summary>
        /// Result of the extended search. It stays null until SearchTransfer gets a non-null
        /// response, and OnFrameClicked adds fetched non-direct results to its NonDirectRes list.
        /// </summary>
        public ExtendedResult exres;
        /// <summary>
        /// Search parameters (origin, destination, date, passenger count) used by both the extended
        /// search and the per-city search, so it must be assigned before SetContent is awaited.
        /// </summary>
        public SearchParam sp;
        public TransfersPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // Starting with First set lets the first ClickTransfer-triggered SetContent call run
            // the search.
            First = true;

        }
        /// <summary>
        /// ClickTransfer is consumed by SetContent on each call, and First stays false once the
        /// first search has finished.
        /// </summary>
        public bool First, ClickTransfer;
        /// <summary>
        /// Calls without ClickTransfer return at once. The flag is cleared before anything else, so
        /// a second call without setting it again does nothing. After the first search, later calls
        /// only clear the flag.
        /// </summary>
        public async Task SetContent()
        { if (ClickTransfer)
            {
                ClickTransfer = false;
                if (First)
                {
                    await SearchTransfer();
                    // Either list being non-empty counts as having transfers. A null exres,
                    // meaning the search returned nothing, falls through to the "No transfer
                    // flights" message.
                    if (exres != null && ((exres.TransferPoints != null && exres.TransferPoints.Count>0) || (exres.ResultTransferPoints!=null && exres.ResultTransferPoints.Count>0)))
                    {
                        // ResultTransferPoints wins when it has entries. For example, with
                        // ResultTransferPoints empty and three TransferPoints, all three
                        // TransferPoints are shown.
                        ShowTransferPoints(exres.ResultTransferPoints == null || exres.ResultTransferPoints.Count==0 ? exres.TransferPoints : exres.ResultTransferPoints);
                        // The event reports the total of TransferPoints and the count of
                        // ResultTransferPoints, or 0 when that list is null.
                        if (exres.TransferPoints != null)
                        {
                            await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Transfer show\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"},\"event_properties\":{\"Transfers total\":" + exres.TransferPoints.Count().ToString() + ",\"Transfers with results\":" + (exres.ResultTransferPoints!=null ? exres.ResultTransferPoints.Count() : 0).ToString() + "}}]");      
                        }

                    }
                    else
                    {
                        // Reached when the search returned null or both lists are null or empty.
                        // The message replaces the rows, and the first tab's result page is
                        // flagged with NoFindTransfer.
                        Label lbAlert = new Label
                        {
                            Text = "No transfer flights",
                            FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                            TextColor = Color.Black,
                            Margin = new Thickness(0, 50, 0, 0),
                            FontAttributes = FontAttributes.Bold,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            HorizontalOptions = LayoutOptions.CenterAndExpand
                        };
                        stackList.Children.Add(lbAlert);
                        ((ResultPage)((NavigationPage)((TabbedPage)((NavigationPage)Parent).Parent).Children[0]).CurrentPage).NoFindTransfer = true;
                    }
                    // Set even when nothing was found, so a later SetContent call never repeats
                    // the search.
                    First = false;
                }
            }
        }
        /// <summary>
        /// Rebuilds stackList from the given list. The counts shown on each row come from whatever
        /// non-direct results are cached in exres at the time.
        /// </summary>
        void ShowTransferPoints(List<TransferPoint> list)
        {
            // Keeps the part of the parent page's title before the first comma. A title like "AAA
            // - BBB, …" yields "AAA - BBB". That part must contain '-', or the index [1] on the
            // next lines is out of range.
            var locs = ((TabbedResultPage)((NavigationPage)Parent).Parent).ResultTitle.Split(new char[] { ',' })[0];
            var OrigCode = locs.Split(new char[] { '-' })[0].Replace(" ", "");
            var DestCode = locs.Split(new char[] { '-' })[1].Replace(" ", "");
            // A null or empty list leaves the current rows in place.
            if (list != null && list.Count > 0)
            {
                // Clearing first keeps the redraw after a tap from duplicating rows.
                stackList.Children.Clear();
                foreach (var tp in list)
                {
                    var labelcity = new Label
                    {
                        Text = tp.Name + " (" + tp.Origin + "), " + tp.CountryName,
                        FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                        TextColor = Color.Black,
                        Margin = new Thickness(0, 0, 0, 0),
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.CenterAndExpand
                    };
                    var RightArrow = new Label
                    {
                        Text = "›",
                        FontSize = 28,
                        TextColor = Color.Black,
                        FontAttributes = FontAttributes.Bold,
                        Margin = new Thickness(0, 0, 16, 4),
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        VerticalOptions = LayoutOptions.CenterAndExpand
                    };
                    // Hidden label that carries the transfer code inside the row, tagged with the
                    // AutomationId "code".
                    var code = new Label { Text = tp.Origin };
                    code.IsVisible = false;
                    code.AutomationId = "code";

                    NonDirectResult ndr = null;
                    int greenCount = 0, yellowCount = 0, redCount = 0;
                    // Counts come from the cached result whose Transfer equals this point's
                    // Origin. A city that has not been searched yet gets an empty label rather
                    // than three zeros.
                    if (exres.NonDirectRes != null)
                    {
                        ndr = exres.NonDirectRes.FirstOrDefault(x => x.Transfer == tp.Origin);
                        if (ndr != null)
                        {
                            greenCount = ndr.GreenCount;
                            yellowCount = ndr.YellowCount;
                            redCount = ndr.RedCount;
                        }
                    }
                    var s = new FormattedString();
                    if (ndr != null)
                    {
                        // Three spans of green, yellow and red counts separated by spaces, e.g. 4,
                        // 2 and 0 render as "4 2 0".
                        s.Spans.Add(new Span { Text = greenCount.ToString(), TextColor = Color.FromHex("#92C55A") });
                        s.Spans.Add(new Span { Text = " " + yellowCount.ToString(), TextColor = Color.FromHex("#F9AA33") });
                        s.Spans.Add(new Span { Text = " " + redCount.ToString(), TextColor = Color.FromHex("#FF643B") });
                    }

                    var labelRes = new Label() { FormattedText = s, FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) };
                    labelRes.Margin = new Thickness(0);
                    labelRes.Padding = new Thickness(0);
                    labelRes.VerticalOptions = LayoutOptions.CenterAndExpand;
                    labelRes.HorizontalOptions = LayoutOptions.StartAndExpand;
                    var sl0 = new StackLayout
                    {
                        Children = { labelcity },
                        Margin = new Thickness(0),
                        Padding = new Thickness(0, 0, 0, 0),
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    };
                    var sl3 = new StackLayout
                    {
                        Children = { labelRes },
                        Margin = new Thickness(0),
                        Padding = new Thickness(4, 0, 0, 0),
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalOptions = LayoutOptions.End,
                        WidthRequest = 60,
                        MinimumWidthRequest = 60
                    };
                    // Fixed 36-unit column for the arrow, next to the 60-unit count column, so
                    // every row lines up.
                    var sl2 = new StackLayout
                    {
                        Children = { RightArrow },
                        Margin = new Thickness(0),
                        Padding = new Thickness(0),
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalOptions = LayoutOptions.End,
                        WidthRequest = 36,            
                        MinimumWidthRequest = 36
                    };

                    // The row's AutomationId is the transfer code, and OnFrameClicked reads it
                    // back from the tapped row to know which city was chosen.
                    var sl = new StackLayout()
                    {
                        Children = { sl0, sl3 ,sl2, code },
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 5,
                        Margin = new Thickness(0),
                        Padding = new Thickness(15, 0, 0, 0),
                        VerticalOptions = LayoutOptions.StartAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        AutomationId = tp.Origin,
                        HeightRequest = 50
                    };

                    // The recognizer is attached to the row, so the sender in OnFrameClicked is
                    // this StackLayout.
                    var frameclick = new TapGestureRecognizer();
                    frameclick.Tapped += (sender, ee) => OnFrameClicked(sender, ee);
                    sl.GestureRecognizers.Add(frameclick);
                    stackList.Children.Add(sl);
                    // One-pixel separator after each row.
                    stackList.Children.Add(new BoxView { BackgroundColor = Color.FromHex("#EDEDED"), HeightRequest = 1, HorizontalOptions = LayoutOptions.Fill, Margin = new Thickness(0) });

                }
            }
        }
        /// <summary>
        /// Shows the overlay, posts a "started" analytics event, runs the extended search,
        /// increments a Yandex Metrica profile counter, and posts a results event only when a
        /// response arrives. The overlay and the prompt text are reset afterwards either way.
        /// </summary>
        async Task SearchTransfer()
        {
            lbActionText.Text = "Searching for optimal stopovers...";
            stackList.Children.Clear();
            overlay.IsVisible = true;
            string LangForQuery = "";
            // CultureCode must contain '_', or Clt[1] is out of range. "en_US" gives language "en"
            // and country "US". "en_RU" gives language "RU", because either part being RU forces
            // Russian.
            string[] Clt = App.CultureCode.Split(new char[] { '_' });
            if (Clt[0].ToUpper() == "RU" || Clt[1].ToUpper() == "RU")
            {
                LangForQuery = "RU";
            }
            else
            {
                LangForQuery = Clt[0];
            }
            var CountryForQuery = Clt[1];
            // Date is sent as whole days from today: a search date three days ahead gives 3.
            await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Extended search started\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"},\"event_properties\":{\"Origin\":\"" + (string.IsNullOrEmpty(sp.Origin) ? sp.OriginId : sp.Origin) + "\",\"Destination\":\"" + (string.IsNullOrEmpty(sp.Destination) ? sp.DestinationId : sp.Destination) + "\",\"Date\":" + (Convert.ToInt32((sp.SearchDate - DateTime.Today).TotalDays)).ToString() + ",\"Passengers\":" + sp.Pax.ToString() + ",\"Country origin\":\"" + sp.OriginCountry + "\",\"Country destination\":\"" + sp.DestinationCountry + "\"}}]");

            ExtendedResult exres0 = await App.ApiServ.ExtendedSearch(sp.OriginId, sp.DestinationId, sp.SearchDate, App.UserPermit, true, GetNonDirectType.Auto,
              sp.Pax, App.CurrencyCode, LangForQuery, CountryForQuery, App.Token, false, App.AppVer, "--");

            var userProfile = new YandexMetricaPCL.YandexMetricaUserProfile();
            var searchCounter = YandexMetricaPCL.YandexMetricaAttribute.CustomCounter("search counter");
            // Each extended search adds 1 to the "search counter" attribute of the profile keyed
            // by the device ID.
            userProfile.Apply(searchCounter.WithDelta(1));

            YandexMetricaPCL.YandexMetrica.Implementation.SetUserProfileID(App.DeviceID);
            YandexMetricaPCL.YandexMetrica.Implementation.ReportUserProfile(userProfile);
            if (exres0 != null)
            {
                await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Results of extended search\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"},\"event_properties\":{\"Directs\":" + (exres0.DirectRes != null ? exres0.DirectRes.Count : 0).ToString() + ",\"Transfers total\":" + (exres0.TransferPoints != null ? exres0.TransferPoints.Count : 0).ToString() + ",\"Transfers with results\":" + (exres0.ResultTransferPoints != null ? exres0.ResultTransferPoints.Count() : 0).ToString() + "}}]");

                // A null response leaves exres unchanged. On the first search it stays null, which
                // SetContent treats as no transfers.
                exres = exres0;
            }
            overlay.IsVisible = false;
            lbActionText.Text = "Choose a city to get a list of transfer flights";

        }
        /// <summary>
        /// Tap handler for a transfer row. It reuses cached flights for the city or requests them.
        /// Only on success does it redraw the rows and open a ResultPage in ToTransfer mode for
        /// that city.
        /// </summary>
        async void OnFrameClicked(object sender, EventArgs e)
        {
            string LangForQuery = "";
            string[] Clt = App.CultureCode.Split(new char[] { '_' });
            // Same language rule as SearchTransfer. No country is needed for this request.
            if (Clt[0].ToUpper() == "RU" || Clt[1].ToUpper() == "RU")
            {
                LangForQuery = "RU";
            }
            else
            {
                LangForQuery = Clt[0];
            }
            overlay.IsVisible = true;
            StackLayout sl = (StackLayout)sender;
            string change = sl.AutomationId;
            // "With results" only says whether any non-direct results were cached before this tap,
            // not whether this city has any.
            await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Transfer location selected\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"},\"event_properties\":{\"Transfer location selected\":\"" + change + "\",\"With results\":" + (exres.NonDirectRes != null ? "true" : "false") + "}}]");
            // Creating the list here lets the lookup below and the later Add work on the first
            // tap.
            if (exres.NonDirectRes == null)
            {
                exres.NonDirectRes = new List<NonDirectResult>();
            }
            NonDirectResult ndr_ = exres.NonDirectRes.FirstOrDefault(x => x.Transfer == change);
            bool success = true;
            // A cached entry with no flights to the transfer airport counts as a miss, so the city
            // is requested again.
            if (ndr_ == null || ndr_.To_airport_transfer.Count == 0)
            {
                success = false;
                await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Nondirect search started\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"},\"event_properties\":{\"Origin\":\"" + (string.IsNullOrEmpty(sp.Origin) ? sp.OriginId : sp.Origin) + "\",\"Destination\":\"" + (string.IsNullOrEmpty(sp.Destination) ? sp.DestinationId : sp.Destination) + "\",\"Date\":" + (Convert.ToInt32((sp.SearchDate - DateTime.Today).TotalDays)).ToString() + ",\"Passengers\":" + sp.Pax.ToString() + ",\"Location for transfer\":\"" + change + "\",\"Country origin\":\"" + sp.OriginCountry + "\",\"Country destination\":\"" + sp.DestinationCountry + "\"}}]");
                var nondirectres = await App.ApiServ.GetNonDirectFlights(sp.OriginId, sp.DestinationId, change, sp.SearchDate,
                  App.UserPermit, sp.Pax, App.CurrencyCode, LangForQuery, App.Token, "1.0");
                if (nondirectres != null)
                    await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Results of nondirect search\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"},\"event_properties\":{\"Variants_1\":" + (nondirectres.To_airport_transfer != null ? nondirectres.To_airport_transfer.Count : 0).ToString() + ",\"Variants_2\":" + (nondirectres.From_airport_transfer != null ? nondirectres.From_airport_transfer.Count : 0).ToString() + "}}]");

                // Success requires a response naming its transfer city and having at least one
                // flight to the transfer airport. Flights onward from the transfer are not
                // checked.
                if (nondirectres != null && !string.IsNullOrEmpty(nondirectres.Transfer) && nondirectres.To_airport_transfer != null && nondirectres.To_airport_transfer.Count > 0)
                {
                    success = true;
                }
                if (success)
                {
                    // Only successful results are cached, so a failed city is requested again on
                    // its next tap. A stale entry without outbound flights gives way to the new one.
                    exres.NonDirectRes.Remove(ndr_);
                    exres.NonDirectRes.Add(nondirectres);
                }
            }
            if (success)
            {
                // Redraws the rows so the tapped city now shows its green, yellow and red counts.
                ShowTransferPoints(exres.ResultTransferPoints == null || exres.ResultTransferPoints.Count == 0 ? exres.TransferPoints : exres.ResultTransferPoints);
            }
            overlay.IsVisible = false;
            // The title is the short origin and destination plus the date, e.g. "AAA - BBB,
            // 2024-01-31" for that search date.
            var title = SomeFunctions.GetShortLocation(sp.Origin, sp.OriginName) + " - " + SomeFunctions.GetShortLocation(sp.Destination, sp.DestinationName) + ", " + sp.SearchDate.ToString("yyyy-MM-dd");
            // A failed search only hides the overlay. No page is opened and the user stays on this
            // list.
            if (success)
                await App.Nav.PushAsync(new NavigationPage(new ResultPage(ResultMode.ToTransfer, exres, change, sp, null, null))
                {
                    Title = title,
                    BarBackgroundColor = Color.FromRgb(52, 73, 85)
                });
        }
        /// <summary>
        /// Does nothing when the page appears. Content is built only through SetContent.
        /// </summary>
        protected override void OnAppearing()
        {
        }
    }
}
