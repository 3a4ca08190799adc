/*
 * Shows the saved favourite flights grouped under their departure dates, drops entries that
 * departed over a day ago, and lets the user tap a flight for details or swipe it away. InitItems
 * rebuilds the grouped list from the shared App.FavouritesList on construction, on every
 * appearance, on refresh and after a removal, so the list always reflects the current time and
 * list contents. A tap fetches live flight info and opens a DirectFlightPage. A swipe removes the
 * matching favourite, sends an analytics event, then rebuilds and saves the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.ObjectModel;


namespace PriraTia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FavouritesPage : ContentPage
    {
        /// <summary>
        /// Rebuilt from scratch by each InitItems call and bound as MyListView's ItemsSource.
        /// </summary>
        private ObservableCollection<GroupedFlightXAMLModel> grouped { get; set; }

        public FavouritesPage()
        {
            InitializeComponent();
            InitItems();
        }

        protected override void OnAppearing()
        {
            Title = "Favourites";

            // Rebuilding here makes the pruning and the freshness markers follow the clock each
            // time the page is shown.
            InitItems();
        }

        /// <summary>
        /// Binds a flat array directly, replacing the grouped source until InitItems runs again.
        /// </summary>
        public void RefreshListView(HistoryElement[] Items_)
        {
            this.MyListView.ItemsSource = Items_;
        }

        private void InitItems() {
            string curDate = "";

            // Mutates the shared list: a flight that departed 25 hours ago is removed, while one
            // that departed 23 hours ago stays.
            App.FavouritesList.RemoveAll(f => (DateTime.Now - f.Item.DepartureDateTime).TotalHours > 24);

            grouped = new ObservableCollection<GroupedFlightXAMLModel>();
            // The empty name marks a group that has not been started yet, so the check below never
            // adds this placeholder mid-loop.
            var group = new GroupedFlightXAMLModel
            {
                GroupedDateName = ""
            };

            // Grouping depends on this sort, because a group closes as soon as the formatted date
            // changes between consecutive items.
            foreach (var f in App.FavouritesList.OrderBy(f => f.Item.DepartureDateTime) )
            {
                FlightXAML m = new FlightXAML();


                string departureDate = f.Item.DepartureDateTime.ToString("dd MMMM, yyyy");
                if (curDate != departureDate)
                {
                    curDate = departureDate;
                    if(group.GroupedDateName != "")
                    {
                        grouped.Add(group);
                    }

                    group = new GroupedFlightXAMLModel
                    {
                        GroupedDateName = curDate
                    };
                }

                bool isInfo = true;
                // Hours until departure, rounded to a whole number and negative for flights
                // already gone.
                int timeToFlight = Convert.ToInt32((f.Item.DepartureDateTime - DateTime.Now).TotalHours);
                int infoNeededMinutes = 0;
                // Info is treated as fresh for 5 minutes near or after departure and for 15
                // minutes otherwise.
                if (timeToFlight <= 24)
                {
                    infoNeededMinutes = 5;
                }
                else
                {
                    infoNeededMinutes = 15;
                }

                // For example, with a flight 30 hours out and info fetched 10 minutes ago, the
                // 15-minute window still holds and isInfo stays true.
                if (
                    (DateTime.Now - f.InfoTime).TotalMinutes > infoNeededMinutes || f.Item.DepartureDateTime < DateTime.Now
                    )
                {
                    isInfo = false;
                }

                Color tmpC = new Color();
                // Green and Yellow get their own colours, and any other rating falls to the last
                // colour.
                if (f.Item.Rating == RType.Green)
                {
                    tmpC = Color.FromHex("#92C55A");
                }
                else if (f.Item.Rating == RType.Yellow)
                {
                    tmpC = Color.FromHex("#F9AA33");
                }
                else
                {
                    tmpC = Color.FromHex("#FF643B");
                }

                m.MarkColor = tmpC;
                m.MarkColor2 = tmpC;
                // Stale entries show a black first mark and hide the second.
                if (!isInfo)
                {
                    m.MarkColor = Color.Black;
                    m.MarkColor2 = Color.Transparent;
                }


                // The padding placed before "+1 day" is narrower on screens under 500 wide.
                string micro = "               ";
                if (App.ScreenWidth < 500)
                {
                    micro = "           ";
                }

                ImageSource ms = null;

                var iskey = @"PriraTia.logo._" + f.Item.MarketingCarrier + ".png";
                // Each logo key is loaded from resources once and then reused from
                // App.ImageSourceList.
                if (App.ImageSourceList.Exists(i => i.key == iskey))
                {
                    ms = App.ImageSourceList.Where(i => i.key == iskey).First().source;
                }
                else
                {
                    ms = ImageSource.FromResource(iskey);
                    App.ImageSourceList.Add(new ImageSourceStr { source = ms, key = iskey });
                }

                    m.AircompanyLogo = ms;
                    m.MarketingName = f.Item.MarketingName;
                    m.MarketingCarrier = f.Item.MarketingCarrier;
                    m.FlightNumber = f.Item.FlightNumber;
                m.Pax = f.Pax;
                    m.DepartureDateTime = f.Item.DepartureDateTime.ToString("HH:mm");
                    m.DepartureDT = f.Item.DepartureDateTime;
                    m.Origin = f.Item.Origin;
                    m.OriginName = f.Item.Origin + (!string.IsNullOrEmpty(f.Item.DepartureTerminal) ? (" (" + f.Item.DepartureTerminal + ")") : "");
                    m.OriginDistance = f.Item.OriginDistance.HasValue ? (f.Item.OriginDistance.ToString() + " km") : " ";
                    m.Duration = SomeFunctions.GetTimeAsHM2(f.Item.Duration);
                    // Only the day-of-month numbers are compared here.
                    m.NextDay = ((f.Item.DepartureDateTime.Day != f.Item.ArrivalDateTime.Day) ? (micro + "+1 day") : " ");
                    m.ArrivalDateTime = f.Item.ArrivalDateTime.ToString("HH:mm");
                    m.Destination = f.Item.Destination;
                    m.DestinationName = f.Item.Destination + (!string.IsNullOrEmpty(f.Item.ArrivalTerminal) ? (" (" + f.Item.ArrivalTerminal + ")") : "");
                    m.DestinationDistance = f.Item.DestinationDistance.HasValue ? (f.Item.DestinationDistance.ToString() + " km") : " ";

                    if (isInfo)
                    {
                    // Each entry is a class letter followed by a count. Entries before the first
                    // one starting with 'Y' form arrJ and the rest form arrY. With no 'Y' entry,
                    // IndexOf gives -1, Take yields nothing, arrJ becomes "J0" and every entry
                    // lands in arrY.
                    string[] arr = f.Item.NumSeatsForBookingClass;
                    string firstY = arr.FirstOrDefault(x => x[0] == 'Y');
                    int indexOfY = Array.IndexOf(arr, firstY);
                    string[] arrJ = arr.Take(indexOfY).ToArray();
                    if (arrJ.Length == 0)
                    {
                        arrJ = new string[] { "J0" };
                    }
                    string[] arrY = arr.Except(arrJ).ToArray();
                    if (arrY.Length == 0)
                    {
                        arrY = new string[] { "Y0" };
                    }
                    // The leading letter is dropped and the largest count is taken. For example,
                    // "J4","C2","Y9","B3" gives jMax 4 and yMax 9.
                    int jMax = arrJ.Max(x => int.Parse(x.Remove(0, 1)));
                    int yMax = arrY.Max(x => int.Parse(x.Remove(0, 1)));

                    // The sum is reduced by CntSAPassenger when it is present and clamped at 0.
                    // Sums below 4 show as plain numbers, and larger ones get "+", so 13 shows as
                    // "13+".
                    int sum = jMax + yMax - (!f.Item.CntSAPassenger.HasValue ? 0 : f.Item.CntSAPassenger.Value);
                    if (sum < 0)
                    {
                        sum = 0;
                    }

                    m.Seats = sum < 4 ? sum.ToString() : (sum.ToString() + "+");
                }
                    else
                    {
                        // Seat counts are hidden when the info is stale or the flight has
                        // departed.
                        m.Seats = "?";
                    }

                    group.Add(m);
            }

            // Closes the last group. With no favourites, this adds one empty, unnamed group.
            grouped.Add(group);
            MyListView.ItemsSource = grouped;
        }

        /// <summary>
        /// Clearing the selection means the row no longer stays highlighted.
        /// </summary>
        void DeselectItem(object sender, SelectedItemChangedEventArgs e)
        {
            (sender as ListView).SelectedItem = null;
        }

        async void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null)
                return;

            if(e.Item is FlightXAML item)
            {
                // The overlay stays up while the request runs, and every branch below hides it
                // before navigating or alerting.
                overlay.IsVisible = true;

                FlightInfo flApi = await App.ApiServ.GetFlightInfo(item.Origin, item.Destination, item.DepartureDT, item.Pax, item.MarketingCarrier, item.FlightNumber, App.Token);
                if (flApi != null)
                {
                    if (flApi.Flight != null)
                    {
                        // The fetched seats, rating and a new InfoTime are written into the
                        // FlightWithPax returned for this flight, which is what later InitItems
                        // passes read to judge freshness.
                        FlightWithPax fl = SomeFunctions.GetFlightWithPaxFromFavourites(flApi.Flight);
                        fl.Item.NumSeatsForBookingClass = flApi.Flight.NumSeatsForBookingClass;
                        fl.Item.Rating = flApi.Flight.Rating;
                        fl.InfoTime = DateTime.Now;


                        // All properties are set before the push, so the detail page has them when
                        // it is shown.
                        var df = new DirectFlightPage();
                        df.FirstFlight = flApi.Flight;
                        df.SecondFlight = null;
                        df.sp = new SearchParam() { Origin = item.Origin, Destination = item.Destination, Pax = item.Pax, SearchDate = item.DepartureDT };
                        df.Mode = ResultMode.TransferResult;
                        df.DescPage = "detail_favorites";
                        df.isModal = false;

                        overlay.IsVisible = false;
                    await App.Nav.PushAsync(df);
                    }
                    else
                    {
                        overlay.IsVisible = false;
                        // A response without a flight shows its Alert text instead.
                        await Application.Current.MainPage.DisplayAlert("Alert", flApi.Alert, "OK");
                    }
                }
                else
                {
                    // A null response only hides the overlay.
                    overlay.IsVisible = false;
                }
            }

            (sender as ListView).SelectedItem = null;
        }

        public void RefreshListView()
        {
            InitItems();
        }

        private void RemoveFromFavourites(string param)
        {
            
            // The parameter is expected as carrier|flight number|date and time, with the date
            // written as year-month-day and the time as hour:minute, separated by a space. Seconds
            // are fixed at 0 when the date is rebuilt.
            var pars = param.Split(new[] { '|' });
            var depDate = pars[2].Split(new[] { ' ' });
            var date = depDate[0].Split(new[] { '-' });
            var time = depDate[1].Split(new[] { ':' });

            DateTime dep = new DateTime(int.Parse(date[0]), int.Parse(date[1]), int.Parse(date[2]), int.Parse(time[0]), int.Parse(time[1]), 0);
            FlightWithPax flWithPax = App.FavouritesList.Where(f => f.Item.FlightNumber == pars[1] && f.Item.DepartureDateTime == dep && f.Item.MarketingCarrier == pars[0]).FirstOrDefault();

            if(flWithPax != null)
            {
                // The shared list is replaced by whatever RemoveFromList returns.
                App.FavouritesList = SomeFunctions.RemoveFromList(flWithPax);
            }
           
        }

        async private void SwipeItemView_Invoked(object sender, EventArgs e)
        {
            var s = sender as SwipeItemView;
            if(s != null)
            {
                RemoveFromFavourites(s.CommandParameter.ToString());
                // The analytics JSON is built by string concatenation. Its device_id is DeviceID
                // in production and Token otherwise, and it reports the favourites count after the
                // removal.
                await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Remove favorite\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"favorites\":" + App.FavouritesList.Count.ToString() + "},\"event_properties\":{\"screen\":\"favorites\",\"swipe\":\"" + s.AutomationId + "\"}}]");
                // The list is rebuilt before saving, so the pruning done in InitItems is also
                // included in what is persisted.
                InitItems();
                SomeFunctions.SaveFavourites(SomeFunctions.GetFavouritesString());
            }
        }
    }
}
