/*
 * Shows the details of one flight, chosen from FirstFlight and SecondFlight according to Mode and
 * takeFirstFlight, and offers subscribe, favourite, FlyZED and navigation actions for it. The
 * creator sets the public fields before the page appears, and OnAppearing reads them to fill every
 * label, send an analytics event and pick the action button text. The click handlers pick the
 * flight again the same way, so the flight shown is the one that is subscribed, favourited or
 * passed on. The count of remaining subscriptions lives in App.Remain and is refreshed here at
 * construction and after a successful subscribe. ZedUrl and ZedAC are filled in OnAppearing and
 * only read by the FlyZED handler.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Net.Http;
using RestSharp;

using Xamarin.Forms.Internals;
using YandexMetrica;
using System.Net.Http.Headers;

namespace PriraTia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DirectFlightPage : ContentPage
    {
        /// <summary>
        /// First segment, and the only segment in Direct and ToTransfer modes; FromTransfer shows
        /// it only when takeFirstFlight is set.
        /// </summary>
        public Flight FirstFlight;
        /// <summary>
        /// Second segment of a transfer, shown in FromTransfer mode unless takeFirstFlight is set,
        /// and passed with FirstFlight to the TransferResult page.
        /// </summary>
        public Flight SecondFlight;
        /// <summary>
        /// Not read here except to be handed on unchanged to the next ResultPage.
        /// </summary>
        public string Change = "";
        /// <summary>
        /// Search parameters: Pax goes to subscriptions and favourites, and origin, destination and
        /// date build the next page's title, so this must be set before any action button is
        /// pressed.
        /// </summary>
        public SearchParam sp;
        /// <summary>
        /// Handed to the FromTransfer ResultPage in ToTransfer mode; the TransferResult page gets
        /// null instead.
        /// </summary>
        public ExtendedResult Exres { get; set; }
        /// <summary>
        /// Decides which flight is shown, which analytics event is sent and what the action button
        /// says and does.
        /// </summary>
        public ResultMode Mode;
        /// <summary>
        /// Sent as the "screen" property of the favourite add and remove analytics events.
        /// </summary>
        public string DescPage = "detail";
        public bool takeFirstFlight = false;
        /// <summary>
        /// Built from the marketing carrier in OnAppearing and opened by ZED_Clicked.
        /// </summary>
        public string ZedUrl = "";
        /// <summary>
        /// Marketing carrier code reported in the FlyZED click analytics event.
        /// </summary>
        public string ZedAC = "";
        public bool isModal;

        public DirectFlightPage()
        {
            // Must run before GetSubLost, because GetSubLost writes to lbSubLost, which exists
            // only after the XAML is loaded.
            InitializeComponent();

            GetSubLost();
        }

        /// <summary>
        /// Splits a count of minutes into days, hours and minutes and leaves out zero parts.
        /// Example: 1565 gives h = 26, d = 1, hDays = 2, m = 1565 - 1440 - 120 = 5, so "1d 2h
        /// 5min"; 120 gives "2h", and 0 gives an empty string.
        /// </summary>
        private string GetTimeAsHM2(int minutes)
        {

            int h = minutes / 60;
            int d = h / 24;
            int hDays = h - d * 24;
            int m = minutes - d * 24 * 60 - hDays * 60;

            List<string> sl = new List<string> { };
            if (d > 0) { sl.Add(d.ToString() + "d"); };
            if (hDays > 0) { sl.Add(hDays.ToString() + "h"); };
            if (m > 0) { sl.Add(m.ToString() + "min"); };

            return string.Join(" ", sl);
        }

        /// <summary>
        /// Runs as fire-and-forget from the constructor, so App.Remain may still hold an older
        /// value when OnAppearing copies it into lbSubLost; the label is refreshed once the count
        /// arrives.
        /// </summary>
        private async void GetSubLost()
        {
            // Stores the count of remaining subscriptions globally, so later pages and OnAppearing
            // can show it without asking the server again.
            App.Remain = (await App.ApiServ.Remain(App.Token)).Count;
            lbSubLost.Text = App.Remain.ToString();
        }

        /// <summary>
        /// Shows the "on" icon when the flight is already in the favourites and the "off" icon
        /// otherwise; it is called again after every toggle so the icon follows the list.
        /// </summary>
        private void SetFavouritesSwitch(Flight fl)
        {
            if (SomeFunctions.FlightInFavourites(fl))
            {
                btFavSwitch.Source = "favon.png";
            }
            else
            {
                btFavSwitch.Source = "favoff.png";
            }
        }

        /// <summary>
        /// Fills every label from the flight chosen by Mode, every time the page appears. Direct
        /// and ToTransfer show FirstFlight. FromTransfer shows FirstFlight when takeFirstFlight
        /// is set, and SecondFlight otherwise.
        /// </summary>
        protected override async void OnAppearing()
        {
            Flight DirectFlight;
            if (Mode == ResultMode.FromTransfer)
            {
                if (takeFirstFlight)
                {
                    DirectFlight = FirstFlight;
                }
                else
                {
                    DirectFlight = SecondFlight;
                }
            }
            else
            {
                DirectFlight = FirstFlight;
            }
            // The icon is set from the favourites list each time the page appears, so a change
            // made on another page shows up here.
            SetFavouritesSwitch(DirectFlight);

            if (Mode == ResultMode.Direct)
            {
                // device_id is the device ID in production and the token otherwise. Any rating
                // that is neither Green nor Red is reported as Yellow, the same mapping the other
                // events in this file use.
                if (DirectFlight != null)
                    await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Details show direct\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"},\"event_properties\":{\"Rating\":\"" + (DirectFlight.Rating == RType.Green ? "Green" : (DirectFlight.Rating == RType.Red ? "Red" : "Yellow")) + "\",\"Ac\":\"" + DirectFlight.OperatingCarrier + "\"}}]");
            }
            else
            if (Mode == ResultMode.ToTransfer)
            {
                // Same event shape as the Direct case, with its own event type for the first
                // segment of a transfer.
                if (DirectFlight != null) await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Details show nondirect first\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"},\"event_properties\":{\"Rating\":\"" + (DirectFlight.Rating == RType.Green ? "Green" : (DirectFlight.Rating == RType.Red ? "Red" : "Yellow")) + "\",\"Ac\":\"" + DirectFlight.OperatingCarrier + "\"}}]");
            }
            else
            if (Mode == ResultMode.FromTransfer)
            {
                // Same event shape again, for the segment shown in FromTransfer mode.
                if (DirectFlight != null) await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Details show nondirect second\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"},\"event_properties\":{\"Rating\":\"" + (DirectFlight.Rating == RType.Green ? "Green" : (DirectFlight.Rating == RType.Red ? "Red" : "Yellow")) + "\",\"Ac\":\"" + DirectFlight.OperatingCarrier + "\"}}]");
            }

            // Title is the route plus the departure date as yyyy-MM-dd.
            Title = DirectFlight.Origin + " - " + DirectFlight.Destination + ", " + DirectFlight.DepartureDateTime.ToString("yyyy-MM-dd");

            ImageSource _imgsrc = null;
            // The resource name is also the cache key, so each carrier's logo ImageSource is
            // created once and reused from App.ImageSourceList after that.
            string iskey = $"PriraTia.logo._{DirectFlight.MarketingCarrier}.png";

            if (App.ImageSourceList.Exists(i => i.key == iskey))
            {
                _imgsrc = App.ImageSourceList.First(i => i.key == iskey).source;
            }
            else
            {
                _imgsrc = ImageSource.FromResource($"PriraTia.logo._{DirectFlight.MarketingCarrier}.png");
                App.ImageSourceList.Add(new ImageSourceStr { source = _imgsrc, key = iskey });
            }
            ACLogo.Source = _imgsrc;
            
            ACName.Text = DirectFlight.MarketingName;
            btZed.Text = "FlyZED info for " + DirectFlight.MarketingName;
            // The URL and carrier code are stored for ZED_Clicked, which uses whatever the last
            // OnAppearing set.
            ZedUrl = "http://www.flyzed.info/" + DirectFlight.MarketingCarrier + "#index";
            ZedAC = DirectFlight.MarketingCarrier;

            FlightNumber.Text = DirectFlight.MarketingCarrier + " " + DirectFlight.FlightNumber;
            // Shows whatever App.Remain holds now; GetSubLost or a subscribe overwrites the label
            // when a newer count arrives.
            lbSubLost.Text = App.Remain.ToString();

            FormattedString fs = new FormattedString();

            fs.Spans.Add(new Span { Text = DirectFlight.EquipmentName, TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Small, (typeof(Label))) });
            // A grey "Operated by" line is added only for codeshares, where the operating carrier
            // differs from the marketing one.
            if (DirectFlight.OperatingCarrier != DirectFlight.MarketingCarrier)
            {
                fs.Spans.Add(new Span { Text = Environment.NewLine + "Operated by " + DirectFlight.OperatingCarrier + " (" + DirectFlight.OperatingName + ")", TextColor = Color.FromRgb(184, 184, 184), FontSize = Device.GetNamedSize(NamedSize.Small, (typeof(Label))) });
            }

            FlightEngine.FormattedText = fs;

            spanTimeDeparture.Text = DirectFlight.DepartureDateTime.ToString("HH:mm");
            spanDateDeparture.Text = Environment.NewLine + DirectFlight.DepartureDateTime.ToString("dd MMM, ddd", App.cultureDate);
            FormattedString fsd = new FormattedString();
            // Built as "City, Airport (Code), Terminal T"; the city and terminal parts are left
            // out when empty, giving for example "Airport (Code)".
            string DepartureCity = (!string.IsNullOrEmpty(DirectFlight.DepartureCityName) ? DirectFlight.DepartureCityName + ", " : "") + DirectFlight.DepartureName + " (" + DirectFlight.Origin + ")" + (!string.IsNullOrEmpty(DirectFlight.DepartureTerminal) ? ", Terminal " + DirectFlight.DepartureTerminal : "");
            fsd.Spans.Add(new Span { Text = DepartureCity, TextColor = Color.Black });
            // The distance is appended in light grey only when the flight has a value for it.
            if (DirectFlight.OriginDistance != null)
            {
                fsd.Spans.Add(new Span { Text = " " + DirectFlight.OriginDistance.Value.ToString() + " km", TextColor = Color.FromHex("#BBBBBB") });
            }
            labDeparture.FormattedText = fsd;

            spanTimeArrival.Text = DirectFlight.ArrivalDateTime.ToString("HH:mm");
            FormattedString fsa = new FormattedString();
            string ArrivalCity = (!string.IsNullOrEmpty(DirectFlight.ArrivalCityName) ? DirectFlight.ArrivalCityName + ", " : "") + DirectFlight.ArrivalName + " (" + DirectFlight.Destination + ")" + (!string.IsNullOrEmpty(DirectFlight.ArrivalTerminal) ? ", Terminal " + DirectFlight.ArrivalTerminal : "");
            fsa.Spans.Add(new Span { Text = ArrivalCity, TextColor = Color.Black });
            // Same rule as the departure side: the distance span is added only when a value
            // exists.
            if (DirectFlight.DestinationDistance != null)
            {
                fsa.Spans.Add(new Span { Text = " " + DirectFlight.DestinationDistance.Value.ToString() + " km", TextColor = Color.FromHex("#BBBBBB") });
            }
            labArrival.FormattedText = fsa;
            spanDateArrival.Text = Environment.NewLine + DirectFlight.ArrivalDateTime.ToString("dd MMM, ddd", App.cultureDate);

            // Duration is in minutes; for example 95 shows as "1h 35min".
            TimeFlight.Text = GetTimeAsHM2(DirectFlight.Duration);

            Color ratetype;
            // Green and Yellow get their own colours; any other rating gets the red-orange used
            // for bad status.
            if (DirectFlight.Rating == RType.Green) ratetype = Color.FromHex("#92C55A");
            else if (DirectFlight.Rating == RType.Yellow) ratetype = Color.FromHex("#F9AA33");
            else ratetype = Color.FromHex("#FF643B");

            Color forcecolor = Color.Default;
            string forcetype = "";
            // Forecast thresholds: up to 1 is Bad, above 1 up to 2 is So-so, and anything above 2
            // is Good, so exactly 2 shows So-so.
            if (DirectFlight.Forecast <= 1)
            {
                forcecolor = Color.FromHex("#FF643B"); forcetype = "Bad";
            }
            else if (DirectFlight.Forecast <= 2)
            {
                forcecolor = Color.FromHex("#F9AA33"); forcetype = "So-so";
            }
            else
            {
                forcecolor = Color.FromHex("#92C55A"); forcetype = "Good";
            }

            Color accuracycolor = Color.Default;
            // Low accuracy is coloured green and Medium amber; any other value, including null,
            // gets red-orange.
            if (DirectFlight.Accuracy == "Low")
            {
                accuracycolor = Color.FromHex("#92C55A");
            }
            else if (DirectFlight.Accuracy == "Medium")
            {
                accuracycolor = Color.FromHex("#F9AA33");
            }
            else
            {
                accuracycolor = Color.FromHex("#FF643B");
            }

            // Each entry's second character is checked below, so "X0" would be drawn grey and "X5"
            // black.
            String[] services = DirectFlight.NumSeatsForBookingClass;

            FormattedString fsClass = new FormattedString();
            fsClass.Spans.Add(new Span { Text = "Classes available" + Environment.NewLine, TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Small, (typeof(Label))) });
            foreach (string i in services)
            {

                Color cl = new Color();
                // A '0' in the second position shows the class greyed out; any other character
                // shows it in black.
                if (i[1] == '0') { cl = Color.FromHex("#BBBBBB"); } else { cl = Color.Black; }
                fsClass.Spans.Add(new Span { Text = i + " ", TextColor = cl, FontSize = Device.GetNamedSize(NamedSize.Micro, (typeof(Label))) });
            }
            SeatsInfo.FormattedText = fsClass;

            // Seat total shown after the status word, for example "Good, 42 seats".
            string ttl = DirectFlight.AllPlaces + " seats";

            FormattedString fs0 = new FormattedString();
            fs0.Spans.Add(new Span { Text = "Status: ", TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Micro, (typeof(Label))), FontAttributes = FontAttributes.Bold });
            // The status word uses the same Red, Green and other split as the colour: Red is Bad,
            // Green is Good and anything else is Medium.
            fs0.Spans.Add(new Span { Text = (DirectFlight.Rating == RType.Red ? "Bad" : (DirectFlight.Rating == RType.Green ? "Good" : "Medium")) + ", " + ttl, TextColor = ratetype, FontSize = Device.GetNamedSize(NamedSize.Micro, (typeof(Label))), FontAttributes = FontAttributes.Bold });

            RatingInfo.FormattedText = fs0;

            // When the staff standby count is null, a request to contact support is shown instead
            // of a number.
            StaffInfo.Text = "Staff standby: " + (DirectFlight.CntSAPassenger != null ? DirectFlight.CntSAPassenger.Value.ToString() : "No data, please contact us.");

            // The forecast block is filled only when C is positive; otherwise the whole forecast
            // area is hidden.
            if (DirectFlight.C > 0)
            {
                FormattedString fs01 = new FormattedString();
                fs01.Spans.Add(new Span { Text = "NEW FEATURE", TextColor = Color.Red, FontSize = Device.GetNamedSize(NamedSize.Micro, (typeof(Label))) });
                fs01.Spans.Add(new Span { Text = "" + Environment.NewLine + "Status (forecast): ", TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Micro, (typeof(Label))), FontAttributes = FontAttributes.Bold });
                fs01.Spans.Add(new Span { Text = forcetype, TextColor = forcecolor, FontSize = Device.GetNamedSize(NamedSize.Micro, (typeof(Label))), FontAttributes = FontAttributes.Bold });
                fs01.Spans.Add(new Span { Text = Environment.NewLine + "Accuracy: ", TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Micro, (typeof(Label))) });
                fs01.Spans.Add(new Span { Text = DirectFlight.Accuracy, TextColor = accuracycolor, FontSize = Device.GetNamedSize(NamedSize.Micro, (typeof(Label))) });
                fs01.Spans.Add(new Span { Text = Environment.NewLine + Environment.NewLine + "We show forecast only for flights where we have enough historical data. Please note that forecast just an experimental feature and can be inaccurate.", TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Small, (typeof(Label))) });
                ForecastInfo.FormattedText = fs01;
            }
            else
            {
                ForecastStack.IsVisible = false;
            }

            // The button is hidden first, so TransferResult (view only) leaves no action button at all.
            btAction.IsVisible = false;
            // Direct offers a new search, and both transfer modes offer selecting the flight
            // shown; Action_Clicked decides where each leads.
            if (Mode == ResultMode.Direct)
            {
                btAction.IsVisible = true;
                btAction.Text = "NEW SEARCH";
            }
            else if (Mode == ResultMode.ToTransfer)
            {
                btAction.IsVisible = true;
                btAction.Text = "SELECT FLIGHT";
            }
            else if (Mode == ResultMode.FromTransfer)
            {
                btAction.IsVisible = true;
                btAction.Text = "SELECT FLIGHT";
            }
        }

        void ClosePage(object sender, EventArgs e)
        {
            // Closes the page when it was pushed modally.
            Navigation.PopModalAsync();
        }

        async void BackSearch(object sender, EventArgs e)
        {
            // The dialog is shown on the application's main page, not on this page.
            bool answer = await Application.Current.MainPage.DisplayAlert("Get to search page", "Do you want to get to the Search page to start new search?", "SURE", "NO");
            if (answer == true)
            {
                // The modal is closed first and then the main navigation stack goes back to its
                // root, so the user lands on the search page.
                await Navigation.PopModalAsync();
                await App.Nav.PopToRootAsync();
            }
        }

        /// <summary>
        /// Subscribes to the flight shown: like the other handlers, FromTransfer takes SecondFlight
        /// unless takeFirstFlight is set.
        /// </summary>
        async void Subsribe_Clicked(object sender, EventArgs e)
        {
            Flight DirectFlight;
            if (Mode == ResultMode.FromTransfer && !takeFirstFlight)
                DirectFlight = SecondFlight;
            else
                DirectFlight = FirstFlight;

            // Each step of the subscribe flow writes a server log entry, whatever the user
            // answers.
            await App.ApiServ.SaveLog("Subscribe Clicked");
            // Flight code is the carrier code joined to the number with no space, for example "XX"
            // and "123" give "XX123".
            string flight = DirectFlight.MarketingCarrier + DirectFlight.FlightNumber;
            bool answer = await Application.Current.MainPage.DisplayAlert("", "Do you want to subscribe to this flight?", "YES", "NO");
            if (answer == true)
            {
                // The overlay blocks the page while the server call runs, and is hidden again
                // after both the token-error and the Create branches.
                overlay.IsVisible = true;
                // Without a token no subscription is attempted; the user sees an error and the
                // attempt is logged.
                if (string.IsNullOrEmpty(App.Token))
                {
                    await Application.Current.MainPage.DisplayAlert("An error occured", "The token is not defined", "OK");
                    await App.ApiServ.SaveLog("Token is not defined!");
                }
                else
                {
                    await App.ApiServ.SaveLog("Subscribe Create");
                    // Departure time is sent as "yyyy-MM-dd HH:mm" with the passenger count from
                    // the search parameters.
                    SubscribeWithRemainResult subresult = await App.ApiServ.Create(App.Token, flight, DirectFlight.Origin, DirectFlight.Destination, sp.Pax, DirectFlight.DepartureDateTime.ToString("yyyy-MM-dd HH:mm"));

                    // The analytics result is "Success" when Alert is empty and otherwise the
                    // alert text itself.
                    await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Subscribe\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"},\"event_properties\":{\"Result\":\"" + (string.IsNullOrEmpty(subresult.Alert) ? "Success" : subresult.Alert) + "\"}}]");

                    // An empty Alert is the success signal; any text in it is shown to the user as
                    // the error.
                    if (string.IsNullOrEmpty(subresult.Alert))
                    {
                        // Before_push is treated as minutes and formatted the same way as the
                        // flight duration, for example 90 becomes "1h 30min".
                        string st = GetTimeAsHM2(subresult.Before_push);
                        await App.ApiServ.SaveLog("Subscribe Success. Beforepush=" + subresult.Before_push.ToString() + ". Remain=" + subresult.Remain.ToString());
                        await App.ApiServ.SaveLog("Subscribe next in " + st);
                        await Application.Current.MainPage.DisplayAlert("Success", "You've successfully subscribed to this flight. We will send you the first push with load info in " + st, "OK");
                        // The server's new remaining count replaces the global value and the label
                        // at once.
                        App.Remain = subresult.Remain;
                        lbSubLost.Text = App.Remain.ToString();
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert("An error occured", subresult.Alert, "OK");
                        await App.ApiServ.SaveLog(subresult.Alert);
                    }
                }
                overlay.IsVisible = false;
            }
        }

        /// <summary>
        /// In ToTransfer and FromTransfer the user moves on to a ResultPage. ToTransfer passes
        /// Exres and the first segment, so matching second legs can be chosen. FromTransfer passes
        /// both segments for the combined result. Direct returns to the root search page.
        /// </summary>
        async void Action_Clicked(object sender, EventArgs e)
        {
            // f is used only for the analytics event; the pages pushed below take FirstFlight and
            // SecondFlight directly.
            Flight f;
            if (Mode == ResultMode.FromTransfer)
            {
                if (takeFirstFlight)
                {
                    f = FirstFlight;
                }
                else
                {
                    f = SecondFlight;
                }
            }
            else
            {
                f = FirstFlight;
            }

            if (Mode == ResultMode.Direct)
            {
                // In Direct mode the action button means a new search, so it goes straight back to
                // the root page.
                await App.Nav.PopToRootAsync();
            }
            else
            if (Mode == ResultMode.ToTransfer)
            {
                // The next page's title comes from the search parameters, not from the flight
                // shown, so it names the whole trip.
                string NewTitle = SomeFunctions.GetShortLocation(sp.Origin, sp.OriginName) + " - " + SomeFunctions.GetShortLocation(sp.Destination, sp.DestinationName) + ", " + sp.SearchDate.ToString("yyyy-MM-dd");
                if (f != null)
                    await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"First segment selected\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"},\"event_properties\":{\"Rating\":\"" + (f.Rating == RType.Green ? "Green" : (f.Rating == RType.Red ? "Red" : "Yellow")) + "\",\"Ac\":\"" + f.OperatingCarrier + "\"}}]");
                // This always passes FirstFlight as the first segment, whichever flight f refers
                // to.
                await App.Nav.PushAsync(new NavigationPage(new ResultPage(ResultMode.FromTransfer, Exres, Change, sp, FirstFlight, null)) { Title = NewTitle });
            }
            else
            {
                string NewTitle = SomeFunctions.GetShortLocation(sp.Origin, sp.OriginName) + " - " + SomeFunctions.GetShortLocation(sp.Destination, sp.DestinationName) + ", " + sp.SearchDate.ToString("yyyy-MM-dd");
                if (f != null)
                    await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Second segment selected\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"},\"event_properties\":{\"Rating\":\"" + (f.Rating == RType.Green ? "Green" : (f.Rating == RType.Red ? "Red" : "Yellow")) + "\",\"Ac\":\"" + f.OperatingCarrier + "\"}}]");
                // Any mode other than Direct and ToTransfer lands here, passing both segments with
                // no extended result to the combined transfer view.
                await App.Nav.PushAsync(new NavigationPage(new ResultPage(ResultMode.TransferResult, null, Change, sp, FirstFlight, SecondFlight)) { Title = NewTitle });
            }
        }

        private async void btFavSwitch_Clicked(object sender, System.EventArgs e)
        {
            Flight DirectFlight;
            if (Mode == ResultMode.FromTransfer)
            {
                if (takeFirstFlight)
                {
                    DirectFlight = FirstFlight;
                }
                else
                {
                    DirectFlight = SecondFlight;
                }
            }
            else
            {
                DirectFlight = FirstFlight;
            }
            // Pax comes from the current search and InfoTime records when the flight was saved.
            FlightWithPax f = new FlightWithPax { Item = DirectFlight, Pax = sp.Pax, InfoTime = DateTime.Now };
            // Pressing the button toggles membership: add when the flight is absent, remove when
            // it is present.
            if (!SomeFunctions.FlightInFavourites(DirectFlight))
            {
                App.FavouritesList.Add(f);
                // The favourites count reported is the count after adding.
                await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Add favorite\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"favorites\":" + App.FavouritesList.Count + "},\"event_properties\":{\"screen\":\"" + DescPage + "\",\"swipe\":\"none\"}}]");
                SetFavouritesSwitch(DirectFlight);
            }
            else
            {
                // RemoveFromList returns the list that is assigned back to App.FavouritesList, and
                // the count sent next is taken after removal.
                App.FavouritesList = SomeFunctions.RemoveFromList(f);
                await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Remove favorite\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"favorites\":" + App.FavouritesList.Count + "},\"event_properties\":{\"screen\":\"" + DescPage + "\",\"swipe\":\"none\"}}]");
                SetFavouritesSwitch(DirectFlight);
            }
            // The favourites are saved after both branches, so the stored list matches
            // App.FavouritesList after each toggle.
            SomeFunctions.SaveFavourites(SomeFunctions.GetFavouritesString());
        }

        private async void ZED_Clicked(object sender, EventArgs e)
        {
            await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Сlick ZED button\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"Aircompany\":\"" + App.UserAC + "\"},\"event_properties\":{\"Ac\":\"" + ZedAC + "\"}}]");
            // Opens the FlyZED page at the carrier URL built in the last OnAppearing.
            await App.Nav.PushAsync(new ZedPage(ZedUrl));
        }
    }
}
