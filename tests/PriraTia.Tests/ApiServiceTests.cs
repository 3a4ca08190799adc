using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using PriraTia.Services;
using Server;
using Xunit;

namespace PriraTia.Tests
{
    // ApiService, as App builds it, against the backend stand-in: the request's values shape the answers.
    public class ApiServiceTests : IDisposable
    {
        readonly BackendServer server = BackendServer.Start(0);
        readonly ApiService api;
        // Mondays SU 2578 and SU 2582 fly Moscow-London; Tuesdays SU 2578 and BA 233. A fixed date keeps the seats fixed.
        static readonly DateTime Monday = new DateTime(2030, 5, 6);

        public ApiServiceTests()
        {
            App.ApiUrl = server.Url;
            App.AnalyticsUrl = server.Url + "analytics";
            api = new ApiService();
        }

        public void Dispose()
        {
            server.Dispose();
        }

        /// <summary>
        /// Fixes what these tests never vary: automatic non-direct mode, EUR, en, US and token tk.
        /// The default version 2.1 draws no Alert.
        /// </summary>
        Task<ExtendedResult> Search(string from, string to, DateTime date, string permit = "", int pax = 1, bool transfers = false, string ver = "2.1")
        {
            return api.ExtendedSearch(from, to, date, permit, transfers, GetNonDirectType.Auto, pax, "EUR", "en", "US", "tk", false, ver, "--");
        }

        static string Names(ExtendedResult r) => string.Join(" ", r.DirectRes.Select(f => f.MarketingCarrier + f.FlightNumber));

        [Fact]
        public async Task ListsMatchTheBundledFileAndPermitsFollowTheAirline()
        {
            Assert.Contains("\"Aeroflot\"", await api.LoadAirlines());
            // Compared as JSON trees, so spacing and property order in the served copy do not
            // matter, only content.
            string bundled = new StreamReader(typeof(App).Assembly.GetManifestResourceStream("PriraTia.locations.json")).ReadToEnd();
            Assert.True(JToken.DeepEquals(JToken.Parse(bundled), JToken.Parse(await api.LoadLocations())));
            Assert.Contains("AF", (await api.GetPermittedAC("SU")).Select(p => p.Permit));
            Assert.Empty(await api.GetPermittedAC("TK"));
        }

        [Fact]
        public async Task DirectFlightsFollowDatePointsPermitAndVersion()
        {
            var monday = await Search("1", "7", Monday);
            Assert.Equal("SU2578 SU2582", Names(monday));
            Assert.All(monday.DirectRes, f => Assert.True(f.DepartureDateTime.Date == Monday && f.Origin == "SVO" && f.Destination == "LHR"));
            Assert.Contains(Monday.ToString("yyyy-MM-dd"), monday.DirectInfo.Link);
            Assert.Null(monday.Alert);
            Assert.Equal("SU2578 BA233", Names(await Search("1", "8", Monday.AddDays(1))));
            Assert.Equal("BA233", Names(await Search("3", "7", Monday.AddDays(1))));
            // The permit is split on '-' and keeps only routes operated by BA or AY, so SU2578
            // drops out.
            Assert.Equal("BA233", Names(await Search("1", "7", Monday.AddDays(1), "BA-AY")));
            // Points 1 and 18 share no direct flight on Monday, so the Amount is 0.
            Assert.Equal(0, (await Search("1", "18", Monday)).DirectInfo.Amount);
            Assert.Equal("Old version api", (await Search("1", "7", Monday, ver: "1.9.5")).Alert);
        }

        [Fact]
        public async Task MorePassengersLowerTheRatingAndFlightInfoAgrees()
        {
            bool lowered = false;
            for (int d = 0; d < 7; d++)
            {
                var one = (await Search("1", "7", Monday.AddDays(d))).DirectRes;
                var four = (await Search("1", "7", Monday.AddDays(d), pax: 4)).DirectRes;
                Assert.Equal(one.Select(f => f.AllPlaces), four.Select(f => f.AllPlaces));
                Assert.All(one.Zip(four), p => Assert.True(p.Second.Rating <= p.First.Rating));
                lowered |= one.Zip(four).Any(p => p.Second.Rating < p.First.Rating);
                // The single-flight lookup for the same flight and pax must agree with the search
                // on seats and rating.
                var info = (await api.GetFlightInfo("SVO", "LHR", four[0].DepartureDateTime, 4, "SU", four[0].FlightNumber, "tk")).Flight;
                Assert.Equal(four[0].NumSeatsForBookingClass, info.NumSeatsForBookingClass);
                Assert.Equal(four[0].Rating, info.Rating);
            }
            Assert.True(lowered);
            // SU2578 leaves at 10:05, so an 11:00 lookup matches no flight.
            Assert.Equal("Flight not found", (await api.GetFlightInfo("SVO", "LHR", Monday.AddHours(11), 1, "SU", "2578", "tk")).Alert);
        }

        [Fact]
        public async Task TransfersListStopoversAndSecondLegsOnTwoDays()
        {
            // With no direct flight, the candidate stopovers come back in this order. The one
            // non-direct result goes through the first point that produced results.
            var ny = await Search("1", "18", Monday, transfers: true);
            Assert.Empty(ny.DirectRes);
            Assert.Equal("CDG LHR FRA AMS HEL IST", string.Join(" ", ny.TransferPoints.Select(t => t.Origin)));
            Assert.Equal(ny.ResultTransferPoints[0].Origin, ny.NonDirectRes.Single().Transfer);
            var london = await Search("1", "7", Monday, "SU-LH", transfers: true);
            Assert.Equal(3, london.TransferPoints.Count);
            Assert.Equal("FRA", london.ResultTransferPoints.Single().Origin);

            // These are both legs via FRA for 2 passengers. First legs leave on the search day for
            // FRA, and second legs leave that day or the next. Each first leg falls into exactly
            // one of the green, yellow and red totals.
            var fra = await api.GetNonDirectFlights("1", "7", "FRA", Monday, "", 2, "EUR", "en", "tk", "1.0");
            Assert.All(fra.To_airport_transfer, f => Assert.True(f.DepartureDateTime.Date == Monday && f.Destination == "FRA"));
            Assert.Equal(new[] { Monday, Monday.AddDays(1) }, fra.From_airport_transfer.Select(f => f.DepartureDateTime.Date).Distinct());
            Assert.Equal(fra.To_airport_transfer.Count, fra.GreenCount + fra.YellowCount + fra.RedCount);
            Assert.Contains("to=FRA", fra.ToTransferInfo.Link);
        }

        [Fact]
        public async Task SubscriptionsAreCountedPerTokenAndLogsAndEventsAreKept()
        {
            string inThreeDays = DateTime.Now.AddDays(3).ToString("yyyy-MM-dd HH:mm");
            var first = await api.Create("a", "SU2578", "SVO", "LHR", 1, inThreeDays);
            Assert.Equal((null, 4), (first.Alert, first.Remain));
            // Before_push comes out near 2880 minutes, two days. The 2-minute slack covers the
            // seconds dropped by the format and the time the call takes.
            Assert.InRange(first.Before_push, 2 * 24 * 60 - 2, 2 * 24 * 60);
            Assert.Equal("Already subscribed", (await api.Create("a", "SU2578", "SVO", "LHR", 1, inThreeDays)).Alert);
            // Counts are per token: a's fell from 5 to 4 while untouched b still has 5.
            Assert.Equal((4, 5), ((await api.Remain("a")).Count, (await api.Remain("b")).Count));
            Assert.Equal("Unknown token", (await api.Create("", "SU2578", "SVO", "LHR", 1, inThreeDays)).Alert);

            await api.SaveLog("Subscribe Clicked");
            Assert.Equal(new[] { "Subscribe Clicked" }, server.Logs);
            await SomeFunctions.AmplitudePOST("[{\"event_type\":\"A\"},{\"event_type\":\"B\"}]");
            // A cut-off JSON body adds no event, and each element of the valid array was kept as
            // its own event.
            await SomeFunctions.AmplitudePOST("[{\"event_type\":");
            Assert.Equal(new[] { "{\"event_type\":\"A\"}", "{\"event_type\":\"B\"}" }, server.Events);
        }
    }
}
