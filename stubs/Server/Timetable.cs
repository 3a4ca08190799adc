// Stand-in for the backend's flight data: loads data.json and makes the flights of a day, with
// seats, staff listed and forecast worked out from the date and the flight (the same every time).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Server
{
    public sealed class Timetable
    {
        public readonly List<Place> Places = new List<Place>();
        public readonly List<Route> Routes = new List<Route>();
        public Dictionary<string, string> Airlines;
        public Dictionary<string, string[]> Permits, Equipment;
        public Dictionary<string, double> Rates;
        public string MinAppVer;

        public static Timetable Load()
        {
            var t = new Timetable();
            using (var stream = typeof(Timetable).Assembly.GetManifestResourceStream("Server.data.json"))
            {
                var d = JsonNode.Parse(stream, null, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip });
                t.MinAppVer = (string)d["MinAppVer"];
                t.Airlines = d["Airlines"].Deserialize<Dictionary<string, string>>();
                t.Permits = d["Permits"].Deserialize<Dictionary<string, string[]>>();
                t.Rates = d["Rates"].Deserialize<Dictionary<string, double>>();
                t.Equipment = d["Equipment"].Deserialize<Dictionary<string, string[]>>();
                foreach (var c in d["Cities"].AsArray())
                {
                    var city = new Place { Id = (int)c["Id"], Name = (string)c["Name"], NameEn = (string)c["Name_en"], Code = "", Country = (string)c["Country"], Utc = (int)c["Utc"] };
                    city.CityId = city.Id;
                    t.Places.Add(city);
                    foreach (var a in c["Airports"].AsArray())
                        t.Places.Add(new Place { Id = (int)a["Id"], Name = (string)a["Name"], NameEn = city.NameEn, Code = (string)a["Code"], Country = city.Country, CityId = city.Id, Utc = city.Utc, Km = (int?)a["Km"] });
                }
                t.Routes.AddRange(d["Routes"].AsArray().Select(r => Route.Parse((string)r)));
            }
            return t;
        }

        public Place Airport(string code)
        {
            return Places.FirstOrDefault(p => p.Code == code && code != "");
        }

        /// <summary>The city or airport of a location id, or null.</summary>
        public Place Place(string id)
        {
            return Places.FirstOrDefault(x => x.Id.ToString() == id);
        }

        /// <summary>The airport codes a location id stands for: a city's airports, or the airport itself.</summary>
        public HashSet<string> Codes(string id)
        {
            var p = Place(id);
            return new HashSet<string>(p == null ? new string[0] : p.Code != "" ? new[] { p.Code } : Places.Where(x => x.CityId == p.Id && x.Code != "").Select(x => x.Code));
        }

        /// <summary>Flights leaving on that day between the airports, by carriers operating in permit (all when empty).</summary>
        public List<Flight> Flights(DateTime day, ICollection<string> from, ICollection<string> to, string permit, int pax)
        {
            var allowed = (permit ?? "").Split('-', StringSplitOptions.RemoveEmptyEntries);
            return Routes.Where(r => from.Contains(r.From) && to.Contains(r.To) && r.Runs(day) && (allowed.Length == 0 || allowed.Contains(r.Operator)))
                .Select(r => Make(r, day, pax)).OrderBy(f => f.DepartureDateTime).ToList();
        }

        /// <summary>
        /// The route's flight on that day. Free seats per class (at most 9 shown) come from a hash of the
        /// day and the flight; AllPlaces adds the best business and economy counts. Rating: green when
        /// the seats left after the staff already listed leave 4 to spare over pax, yellow when they cover pax.
        /// </summary>
        public Flight Make(Route r, DateTime day, int pax)
        {
            Place from = Airport(r.From), to = Airport(r.To);
            var key = day.ToString("yyyy-MM-dd") + " " + r.Carrier + r.Number;
            var seats = new List<string>();
            int business = 0, economy = 0, last = 9;
            bool inEconomy = false;
            foreach (var c in Equipment[r.Equipment][1].Split(' '))
            {
                if (c[0] == 'Y')
                {
                    inEconomy = true;
                    last = 9;
                }
                // A cheaper class of a cabin never shows more seats than the dearer one before it.
                int free = Math.Clamp((int)(Hash(key + c[0]) % 14) - 4, 0, Math.Min(last, int.Parse(c.Substring(1))));
                last = free;
                seats.Add(c[0] + free.ToString());
                if (inEconomy)
                    economy = Math.Max(economy, free);
                else
                    business = Math.Max(business, free);
            }
            uint h = Hash(key);
            int? listed = h % 5 == 0 ? (int?)null : (int)(h / 5 % 4);
            int net = business + economy - (listed ?? 0);
            var dep = day.Date + r.Departure;
            return new Flight
            {
                MarketingCarrier = r.Carrier, MarketingName = Airlines[r.Carrier], OperatingCarrier = r.Operator, OperatingName = Airlines[r.Operator],
                FlightNumber = r.Number, EquipmentName = Equipment[r.Equipment][0], Origin = r.From, Destination = r.To,
                DepartureName = from.Name, ArrivalName = to.Name, DepartureCityName = from.NameEn, ArrivalCityName = to.NameEn,
                DepartureTerminal = r.FromTerminal == "" ? null : r.FromTerminal, ArrivalTerminal = r.ToTerminal == "" ? null : r.ToTerminal,
                OriginDistance = from.Km, DestinationDistance = to.Km, DepartureDateTime = dep,
                ArrivalDateTime = dep.AddMinutes(r.Minutes + (to.Utc - from.Utc) * 60), Duration = r.Minutes,
                Rating = net >= pax + 4 ? 2 : net >= pax ? 1 : 0, AllPlaces = (business + economy).ToString(),
                NumSeatsForBookingClass = seats.ToArray(), CntSAPassenger = listed,
                C = h % 3 == 0 ? 1 + h / 3 % 9 : 0, Forecast = h % 3 == 0 ? h / 7 % 31 / 10.0 : 0,
                Accuracy = h % 3 == 0 ? new[] { "Low", "Medium", "High" }[h / 11 % 3] : null
            };
        }

        /// <summary>FNV-1a: a stable hash, unlike string.GetHashCode.</summary>
        public static uint Hash(string s)
        {
            uint h = 2166136261;
            foreach (char c in s)
                h = (h ^ c) * 16777619;
            return h;
        }
    }
}
