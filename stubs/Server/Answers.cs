// Stand-in for the backend's search service: the answers to search, nondirect and flight (the
// app's ExtendedResult, NonDirectResult and FlightInfo) and the fare links, from the request.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Net;

namespace Server
{
    public sealed class Answers
    {
        readonly Timetable t;
        readonly string url;

        public Answers(Timetable timetable, string url)
        {
            t = timetable;
            this.url = url;
        }

        public object Search(NameValueCollection q)
        {
            HashSet<string> from = t.Codes(q["originId"]), to = t.Codes(q["destinationId"]);
            var direct = t.Flights(Day(q), from, to, q["permit"], Pax(q));
            List<Place> stops = null, withFlights = null;
            if (bool.TryParse(q["transfers"], out bool transfers) && transfers)
            {
                // A stopover is an airport outside both end cities with routes from the origin and to the destination.
                var ends = t.Places.Where(p => from.Contains(p.Code) || to.Contains(p.Code)).Select(p => p.CityId).ToList();
                stops = t.Places.Where(p => p.Code != "" && !ends.Contains(p.CityId) && t.Routes.Any(r => from.Contains(r.From) && r.To == p.Code)
                    && t.Routes.Any(r => r.From == p.Code && to.Contains(r.To))).ToList();
                withFlights = stops.Where(p => Legs(q, p.Code).All(l => l.Count > 0)).ToList();
            }
            return new
            {
                Alert = Below(q["appVer"], t.MinAppVer) ? "Old version api" : null,
                DirectRes = direct,
                DirectInfo = Fare(direct, Label(q["originId"]), Label(q["destinationId"]), q),
                TransferPoints = stops?.Select(Point),
                ResultTransferPoints = withFlights?.Select(Point),
                // "Auto" works out the first stopover at once; the app asks for the others on a tap.
                NonDirectRes = q["nonDirect"] == "Auto" && withFlights?.Count > 0 ? new[] { NonDirect(q, withFlights[0].Code) } : null
            };
        }

        public object NonDirect(NameValueCollection q)
        {
            return NonDirect(q, q["transfer"] ?? "");
        }

        object NonDirect(NameValueCollection q, string stop)
        {
            var legs = Legs(q, stop);
            return new
            {
                Transfer = stop,
                To_airport_transfer = legs[0],
                From_airport_transfer = legs[1],
                ToTransferInfo = Fare(legs[0], Label(q["originId"]), stop, q),
                FromTransferInfo = Fare(legs[1], stop, Label(q["destinationId"]), q),
                GreenCount = legs[0].Count(f => f.Rating == 2),
                YellowCount = legs[0].Count(f => f.Rating == 1),
                RedCount = legs[0].Count(f => f.Rating == 0)
            };
        }

        /// <summary>First legs that day to the stopover; second legs from it that day and the next.</summary>
        List<Flight>[] Legs(NameValueCollection q, string stop)
        {
            var via = new[] { stop };
            HashSet<string> to = t.Codes(q["destinationId"]);
            return new[]
            {
                t.Flights(Day(q), t.Codes(q["originId"]), via, q["permit"], Pax(q)),
                t.Flights(Day(q), via, to, q["permit"], Pax(q)).Concat(t.Flights(Day(q).AddDays(1), via, to, q["permit"], Pax(q))).ToList()
            };
        }

        public object FlightInfo(NameValueCollection q)
        {
            var dep = Departure(q);
            var r = t.Routes.FirstOrDefault(x => x.Carrier == q["carrier"] && x.Number == q["number"] && x.From == q["origin"]
                && x.To == q["destination"] && x.Departure == dep.TimeOfDay && x.Runs(dep));
            return r == null ? new { Alert = "Flight not found" } : (object)new { Flight = t.Make(r, dep.Date, Pax(q)) };
        }

        /// <summary>The lowest fare of the flights for all passengers, in the currency asked, and the fares page; Amount 0 without flights.</summary>
        object Fare(List<Flight> flights, string from, string to, NameValueCollection q)
        {
            string currency = string.IsNullOrEmpty(q["currency"]) ? "EUR" : q["currency"];
            double rate = t.Rates.TryGetValue(currency, out double r) ? r : 1;
            double eur = flights.Count == 0 ? 0 : flights.Min(f => 30 + 0.6 * f.Duration + Timetable.Hash(f.FlightNumber + f.DepartureDateTime.ToString("yyyy-MM-dd")) % 40);
            return new
            {
                Amount = Math.Round(eur * Pax(q) * rate),
                Currency = currency,
                Link = url + "fares?from=" + Uri.EscapeDataString(from) + "&to=" + Uri.EscapeDataString(to) + "&date=" + Day(q).ToString("yyyy-MM-dd")
                    + "&pax=" + Pax(q) + "&currency=" + Uri.EscapeDataString(currency)
            };
        }

        public static string FaresPage(NameValueCollection q)
        {
            string E(string name) => WebUtility.HtmlEncode(q[name] ?? "");
            return "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>Fares</title></head><body><h1>Commercial fares " + E("from") + " - " + E("to")
                + "</h1><p>" + E("date") + ", " + E("pax") + " passenger(s), prices in " + E("currency") + ".</p></body></html>";
        }

        object Point(Place p)
        {
            return new { Name = p.NameEn, Origin = p.Code, CountryName = p.Country };
        }

        /// <summary>An airport's code or a city's name, for fare links.</summary>
        string Label(string id)
        {
            var p = t.Place(id);
            return p == null ? id ?? "" : p.Code != "" ? p.Code : p.NameEn;
        }

        static DateTime Day(NameValueCollection q)
        {
            return DateTime.ParseExact(q["date"] ?? "", "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>A flight's departure as the app sends it: "yyyy-MM-dd HH:mm".</summary>
        public static DateTime Departure(NameValueCollection q)
        {
            return DateTime.ParseExact(q["departure"] ?? "", "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
        }

        static int Pax(NameValueCollection q)
        {
            return int.TryParse(q["pax"], out int pax) && pax > 0 ? pax : 1;
        }

        /// <summary>Compares versions number by number ("2.10" is above "2.9"); a missing part counts as 0.</summary>
        static bool Below(string version, string min)
        {
            string[] a = (version ?? "").Split('.'), b = min.Split('.');
            for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
            {
                int x = i < a.Length && int.TryParse(a[i], out int m) ? m : 0, y = i < b.Length && int.TryParse(b[i], out int n) ? n : 0;
                if (x != y)
                    return x < y;
            }
            return false;
        }
    }
}
