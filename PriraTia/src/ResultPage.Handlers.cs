/*
 * Event handlers for a flight result page. A tap on the first flight opens the shared detail page
 * set up for a transfer result. Swipe actions add or remove a flight in the app-wide favourites
 * list, post an analytics event, rebuild the list view, show an alert and save the favourites. The
 * price button opens a fare link chosen by Mode and the transfer that matches Change.
 * GetListFlight reads the same Exres, Mode and Change state to decide which list a swipe searches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace PriraTia
{
    public partial class ResultPage : ContentPage
    {
        /// <summary>
        /// The detail page instance dfPage is reused across taps, so every field it reads is
        /// reassigned here; SecondFlight is nulled so a leg left from an earlier navigation is not
        /// shown.
        /// </summary>
        async void Handle_FirstFlightItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null) return;
            // The page is pushed only for a FlightXAML item while FirstFlight is set; afterwards
            // the row selection is cleared either way, so the same row can be tapped again.
            if (e.Item is FlightXAML && FirstFlight != null)
            {
                dfPage.FirstFlight = FirstFlight;
                dfPage.SecondFlight = null;
                dfPage.sp = sp;
                dfPage.Mode = ResultMode.TransferResult;
                dfPage.isModal = false;
                await App.Nav.PushAsync(dfPage);
            }
            ((ListView)sender).SelectedItem = null;
        }

        /// <summary>
        /// Returns the flight list that swipe lookups search. The returned list is the same
        /// reference held in Exres, not a copy, and can be null if the chosen transfer list is
        /// null.
        /// </summary>
        private List<Flight> GetListFlight()
        {
            List<Flight> lf = new List<Flight>();
            if (Exres != null)
            {
                if (Exres.DirectRes != null)
                {
                    // DirectRes is the default; a matching transfer list below replaces it. For
                    // example, with Mode FromTransfer and a match, From_airport_transfer is
                    // returned.
                    lf = Exres.DirectRes;
                }
                if (Exres.NonDirectRes != null)
                {
                    // FirstOrDefault takes the first entry whose Transfer equals Change; with no
                    // match, ndr is null and the earlier choice stays.
                    var ndr = Exres.NonDirectRes.FirstOrDefault(x => x.Transfer == Change);
                    if (Mode == ResultMode.ToTransfer && ndr != null)
                    {
                        lf = ndr.To_airport_transfer;
                    }
                    else if (Mode == ResultMode.FromTransfer && ndr != null)
                    {
                        lf = ndr.From_airport_transfer;
                    }
                }
            }
            else
            {
                // With no Exres the list holds only SecondFlight, which may itself be null.
                lf.Add(SecondFlight);
            }
            return lf;
        }
        /// <summary>
        /// Toggles the swiped flight in or out of the favourites, using CommandParameter as the
        /// lookup key.
        /// </summary>
        async void SwipeItemView_Invoked(object sender, EventArgs e)
        {
            var lf = GetListFlight();
            if (sender is SwipeItemView sviw)
            {
                // Acts only when the swipe item sits in SwipeItems inside a SwipeView; otherwise
                // only the save step below runs.
                if (sviw.Parent is SwipeItems si && si.Parent is SwipeView)
                {
                    // A non-null match means the flight is already a favourite, so this swipe
                    // removes it.
                    FlightWithPax fl = SomeFunctions.FlightInFavByStr(sviw.CommandParameter.ToString());
                    if (fl == null)
                    {
                        var lv = SomeFunctions.FlightInListByStr(lf, sviw.CommandParameter.ToString());
                        if (lv != null)
                        {
                            // Stores the passenger set from sp and the current time together with
                            // the flight.
                            FlightWithPax fp = new FlightWithPax { Item = lv, Pax = sp.Pax, InfoTime = DateTime.Now };
                            App.FavouritesList.Add(fp);
                            // The favourites count in the event is taken after the add.
                            await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Add favorite\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"favorites\":" + App.FavouritesList.Count + "},\"event_properties\":{\"screen\":\"result\",\"swipe\":\"" + sviw.AutomationId + "\"}}]");
                        }
                    }
                    else
                    {
                        // RemoveFromList returns the list that replaces the app-wide favourites.
                        App.FavouritesList = SomeFunctions.RemoveFromList(fl);
                        await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Remove favorite\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"favorites\":" + App.FavouritesList.Count + "},\"event_properties\":{\"screen\":\"result\",\"swipe\":\"" + sviw.AutomationId + "\"}}]");
                    }
                    // Rebuilds the list before the alert, so favourite markers already show the
                    // change.
                    InitListView();
                    if (fl == null)
                    {
                        await Application.Current.MainPage.DisplayAlert("Alert", "Flight set as your favorite!", "OK");
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert("Alert", "Flight unset as your favorite.", "OK");
                    }
                }
                // Saving sits outside the parent check, so it runs on every invoke by a
                // SwipeItemView.
                SomeFunctions.SaveFavourites(SomeFunctions.GetFavouritesString());
            }
        }
        /// <summary>
        /// Works like SwipeItemView_Invoked, except that the flight added is FirstFlight rather
        /// than a match from GetListFlight.
        /// </summary>
        async void FirstFlightSwipeItemView_Invoked(object sender, EventArgs e)
        {
            if (sender is SwipeItemView sviw)
            {
                if (sviw.Parent is SwipeItems si && si.Parent is SwipeView)
                {
                    FlightWithPax fl = SomeFunctions.FlightInFavByStr(sviw.CommandParameter.ToString());
                    if (fl == null)
                    {
                        var lv = FirstFlight;
                        if (lv != null)
                        {
                            FlightWithPax fp = new FlightWithPax { Item = lv, Pax = sp.Pax, InfoTime = DateTime.Now };
                            App.FavouritesList.Add(fp);
                            await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Add favorite\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"favorites\":" + App.FavouritesList.Count + "},\"event_properties\":{\"screen\":\"result\",\"swipe\":\"" + sviw.AutomationId + "\"}}]");
                        }
                    }
                    else
                    {
                        App.FavouritesList = SomeFunctions.RemoveFromList(fl);
                        await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"Remove favorite\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"user_properties\":{\"favorites\":" + App.FavouritesList.Count + "},\"event_properties\":{\"screen\":\"result\",\"swipe\":\"" + sviw.AutomationId + "\"}}]");
                    }
                    InitListView();
                    if (fl == null)
                    {
                        await Application.Current.MainPage.DisplayAlert("Alert", "Flight set as your favorite!", "OK");
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert("Alert", "Flight unset as your favorite.", "OK");
                    }
                }
                SomeFunctions.SaveFavourites(SomeFunctions.GetFavouritesString());
            }
        }
        /// <summary>
        /// Does nothing when Exres is null. In Direct mode with no link, it falls to the transfer
        /// branch, where neither mode matches, so no link opens.
        /// </summary>
        [Obsolete]
        async void btPrice_Clicked(object sender, EventArgs e)
        {
            if (Exres != null)
            {
                if (Mode == ResultMode.Direct && Exres.DirectInfo != null && Exres.DirectInfo.Link != null)
                {
                    // Reports "no" for the price flag when the button shows the fallback label
                    // "View commercial fares".
                    await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"click ms button\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"event_properties\":{\"price from ms\":\"" + (btPrice.Text == "View commercial fares" ? "no" : "yes") + "\",\"flow\":\"direct\"}}]");
                    Device.OpenUri(new Uri(Exres.DirectInfo.Link));
                }
                else if (Exres.NonDirectRes != null)
                {
                    var ndr = Exres.NonDirectRes.FirstOrDefault(x => x.Transfer == Change);
                    if (Mode == ResultMode.ToTransfer && ndr != null)
                    {
                        // ToTransfer needs only a link, while the FromTransfer branch also
                        // requires Amount > 0.
                        if (ndr.ToTransferInfo != null && ndr.ToTransferInfo.Link != null)
                        {
                            await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"click ms button\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"event_properties\":{\"price from ms\":\"" + (btPrice.Text == "View commercial fares" ? "no" : "yes") + "\",\"flow\":\"transfer1\"}}]");
                            Device.OpenUri(new Uri(ndr.ToTransferInfo.Link));
                        }
                    }
                    else if (Mode == ResultMode.FromTransfer && ndr != null && ndr.FromTransferInfo != null && ndr.FromTransferInfo.Amount > 0 && ndr.FromTransferInfo.Link != null)
                    {
                        // The flow value separates the second transfer leg (transfer2) from the
                        // first (transfer1) in analytics.
                        await SomeFunctions.AmplitudePOST("[{\"device_id\":\"" + (App.IsProd ? App.DeviceID : App.Token) + "\",\"event_type\":\"click ms button\",\"platform\":\"Android\"," + SomeFunctions.GetDeviceInfo() + ",\"event_properties\":{\"price from ms\":\"" + (btPrice.Text == "View commercial fares" ? "no" : "yes") + "\",\"flow\":\"transfer2\"}}]");
                        Device.OpenUri(new Uri(ndr.FromTransferInfo.Link));
                    }
                }
            }
        }
    }
}
