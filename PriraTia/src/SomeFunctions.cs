using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Plugin.Settings;
using Xamarin.Forms;

namespace PriraTia
{
    /// <summary>
    /// Helpers the pages share: analytics posts, name and time texts, and the favourites list.
    /// A flight is the same flight when carrier, number and departure match.
    /// </summary>
    public static class SomeFunctions
    {
        static readonly HttpClient Http = new HttpClient();

        /// <summary>
        /// Posts one analytics event (a JSON array) to the analytics address. A failure is
        /// swallowed so that no page breaks on it.
        /// </summary>
        public static async Task AmplitudePOST(string json)
        {
            try
            {
                await Http.PostAsync(App.AnalyticsUrl, new StringContent(json, Encoding.UTF8, "application/json"));
            }
            catch { }
        }

        /// <summary>
        /// The device and app members of an event, without braces, e.g.
        /// "os_name":"Android","app_version":"2.1","language":"en","country":"US".
        /// </summary>
        public static string GetDeviceInfo()
        {
            string[] cut = (App.CultureCode + "_").Split('_');
            return "\"os_name\":" + JsonConvert.ToString(Device.RuntimePlatform) + ",\"app_version\":" + JsonConvert.ToString(App.AppVer)
                + ",\"language\":" + JsonConvert.ToString(cut[0]) + ",\"country\":" + JsonConvert.ToString(cut[1]);
        }

        /// <summary>
        /// The code of a point, or its name when it has none (a city).
        /// </summary>
        public static string GetShortLocation(string code, string name)
        {
            return string.IsNullOrEmpty(code) ? name : code;
        }

        /// <summary>
        /// Drops a trailing " (CODE)": "Paris, France (CDG)" gives "Paris, France".
        /// </summary>
        public static string GetNameWithoutCode(string name)
        {
            int i = name.LastIndexOf(" (", StringComparison.Ordinal);
            return i >= 0 && name.EndsWith(")") ? name.Substring(0, i) : name;
        }

        /// <summary>
        /// Whole minutes as hours and minutes padded to two digits: 135 gives "02h 15m".
        /// </summary>
        public static string GetTimeAsHM2(int minutes)
        {
            return (minutes / 60).ToString().PadLeft(2, '0') + "h " + (minutes % 60).ToString().PadLeft(2, '0') + "m";
        }

        /// <summary>
        /// "carrier|number|yyyy-MM-dd HH:mm", the key of a flight in rows and swipes.
        /// </summary>
        public static string GetFlightKey(string carrier, string number, DateTime departure)
        {
            return carrier + "|" + number + "|" + departure.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
        }

        static string GetFlightKey(Flight fl)
        {
            return GetFlightKey(fl.MarketingCarrier, fl.FlightNumber, fl.DepartureDateTime);
        }

        public static bool FlightInFavourites(Flight fl)
        {
            return GetFlightWithPaxFromFavourites(fl) != null;
        }

        public static FlightWithPax GetFlightWithPaxFromFavourites(Flight fl)
        {
            return FlightInFavByStr(GetFlightKey(fl));
        }

        public static FlightWithPax FlightInFavByStr(string key)
        {
            return App.FavouritesList.FirstOrDefault(f => GetFlightKey(f.Item) == key);
        }

        public static Flight FlightInListByStr(List<Flight> list, string key)
        {
            return list?.FirstOrDefault(f => f != null && GetFlightKey(f) == key);
        }

        public static Flight GetFlightFromXAMLList(List<Flight> list, FlightXAML fxml)
        {
            return FlightInListByStr(list, fxml.AutomationId);
        }

        /// <summary>
        /// The favourites without the given flight, as a new list.
        /// </summary>
        public static List<FlightWithPax> RemoveFromList(FlightWithPax fl)
        {
            string key = GetFlightKey(fl.Item);
            return App.FavouritesList.Where(f => GetFlightKey(f.Item) != key).ToList();
        }

        /// <summary>
        /// The favourites as JSON, the form App reads back at start.
        /// </summary>
        public static string GetFavouritesString()
        {
            return JsonConvert.SerializeObject(App.FavouritesList);
        }

        public static void SaveFavourites(string favourites)
        {
            CrossSettings.Current.AddOrUpdateValue("userfavourites", favourites);
        }
    }
}
