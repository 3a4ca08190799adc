/*
 * Covers transfer trips leg by leg and the commercial fare links of the direct list and of each
 * leg. Session and Search come from FavouritesTests through the using static directive. The last
 * test pushes a ResultPage straight onto App.Nav with a hand-built ExtendedResult, so the window
 * for second legs is checked without the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Host;
using Xunit;
using static PriraTia.Tests.FavouritesTests;

namespace PriraTia.Tests
{
    // Transfers leg by leg, and the commercial fares of the direct list and each leg.
    public class TransfersTests
    {
        [Fact]
        public void ATransferTripIsChosenLegByLegWithTheWaitingTimeAndEachListOpensItsFares()
        {
            using (var s = Session())
            {
                // City searches put city names in the fares link, airport searches put codes.
                string fares = s.Host.Server.Url + "fares?from=";
                Search(s, "mos", "lon");
                Assert.Contains("[link] " + fares + "Moscow&to=London&date=2030-05-06", s.Run("tap Commercial"));
                string cities = s.Run("tab 1");
                // Frankfurt is listed with its counts, Amsterdam and Helsinki without any.
                Assert.Contains("<Frankfurt (FRA), Germany  1 0 1  ›>", cities);
                Assert.Contains("<Amsterdam (AMS), Netherlands  ›>", cities);
                Assert.Contains("<Helsinki (HEL), Finland  ›>", cities);

                // A cached stopover without first legs is asked for again, and the answer replaces it.
                s.Host.OnUi(() => { ((TransfersPage)PageTracker.Chain(s.Host.App).Last()).exres.NonDirectRes[0].To_airport_transfer.Clear(); return 0; });
                string first = s.Run("tap Frankfurt");
                Assert.Contains("Choose a FIRST FLIGHT Moscow-FRA", first);
                Assert.Contains("#0 Aeroflot  08:00", first);
                Assert.Contains("[link] " + fares + "Moscow&to=FRA&date=2030-05-06", s.Run("tap Commercial"));
                Assert.Contains("SU 2300", s.Run("pick 0"));

                // Arrival 09:15: 07:30 and 10:00 that day are too early, 10:00 the next day too late.
                string second = s.Run("tap SELECT FLIGHT");
                Assert.Contains("Choose a SECOND FLIGHT FRA-London", second);
                // From the 09:15 arrival, 17:50 waits 8 h 35 m, 21:15 waits 12 h and 07:30 the
                // next day waits 22 h 15 m.
                Assert.Contains("-- 06 May, 2030\n#1 Waiting time 08h 35m  Lufthansa  17:50", second);
                Assert.Contains("#2 Waiting time 12h 00m  British Airways  21:15", second);
                Assert.Contains("-- 07 May, 2030\n#3 Waiting time 22h 15m  Lufthansa  07:30", second);
                Assert.DoesNotContain("#4", second);
                Assert.Contains("[link] " + fares + "FRA&to=London&date=2030-05-06", s.Run("tap Commercial"));

                // Row #2 is the 21:15 British Airways flight.
                Assert.Contains("BA 905", s.Run("pick 2"));
                string trip = s.Run("tap SELECT FLIGHT");
                Assert.Contains("Your trip from Moscow to London, 06 May, 2030", trip);
                Assert.Contains("Waiting time in Frankfurt (FRA) 12h 00m", trip);
                // The chosen trip page offers no commercial fares link.
                Assert.DoesNotContain("Commercial", trip);
                Assert.Contains("(FlightsPage)", s.Run("tap NEW SEARCH"));
                Assert.Equal(1, s.Events("Selected variant show"));
            }
        }

        [Fact]
        public void NoStopoverSaysNoTransferFlightsAndAStopoverWithoutFirstLegsOpensNothing()
        {
            // A permit without LH and BA, so which stopovers show depends on the permitted
            // carriers.
            using (var s = Session("SU", "SU-AF-KL-AY-TK"))
            {
                Search(s, "mos", "par");
                // This route has no stopover, so checking transfer flights says so.
                Assert.Contains("No transfer flights", s.Run("tap Check transfer flights"));
                Assert.DoesNotContain("Check transfer flights", s.Run("tab 0"));

                // LH, the only carrier into FRA from DME, is not permitted: FRA is listed without counts.
                s.Run("back");
                Search(s, "dme", "lhr", "2030-05-08");
                Assert.Contains("[link] " + s.Host.Server.Url + "fares?from=DME&to=LHR&date=2030-05-08", s.Run("tap View commercial fares"));
                Assert.Contains("<Frankfurt (FRA), Germany  ›>", s.Run("tab 1"));
                Assert.Contains("(TransfersPage)", s.Run("tap Frankfurt"));
                // The stopover search runs, but with no first legs nothing opens, so no first list
                // is shown.
                Assert.Equal(1, s.Events("Results of nondirect search"));
                Assert.Equal(0, s.Events("Non direct show first"));
            }
        }

        /// <summary>
        /// A 100-minute FRA-LHR leg whose name is also its number, so each row can be found by that
        /// text.
        /// </summary>
        static Flight Leg(string name, DateTime dep) => new Flight { MarketingCarrier = "LH", MarketingName = name, FlightNumber = name,
            Origin = "FRA", Destination = "LHR", DepartureDateTime = dep, ArrivalDateTime = dep.AddMinutes(100), Duration = 100, NumSeatsForBookingClass = new[] { "Y9" } };

        [Fact]
        public void SecondLegsLeaveFrom80MinutesTo24HoursAfterTheFirstArrives()
        {
            using (var s = Session())
            {
                // The first leg arrives at 10:00, the point the window is counted from.
                var first = new Flight { MarketingCarrier = "SU", MarketingName = "First", FlightNumber = "1", Origin = "SVO", Destination = "FRA",
                    DepartureDateTime = new DateTime(2030, 5, 6, 7, 0, 0), ArrivalDateTime = new DateTime(2030, 5, 6, 10, 0, 0), NumSeatsForBookingClass = new[] { "Y9" } };
                var day = first.ArrivalDateTime;
                // Second legs leave 79, 80, 1440 and 1441 minutes after that arrival.
                var exres = new ExtendedResult { NonDirectRes = new List<NonDirectResult> { new NonDirectResult { Transfer = "FRA",
                    From_airport_transfer = new[] { 79, 80, 24 * 60, 24 * 60 + 1 }.Select(m => Leg("After" + m, day.AddMinutes(m))).ToList() } } };
                var sp = new SearchParam { Origin = "SVO", Destination = "LHR", SearchDate = day.Date, Pax = 1 };
                s.Host.OnUi(() => App.Nav.PushAsync(new ResultPage(ResultMode.FromTransfer, exres, "FRA", sp, first, null)));
                string list = s.Run("help");
                // 80 minutes shows as 01h 20m and 1440 as 24h 00m; both ends are kept while 79 and
                // 1441 fall outside.
                Assert.Contains("Waiting time 01h 20m  After80", list);
                Assert.Contains("Waiting time 24h 00m  After1440", list);
                Assert.DoesNotContain("After79", list);
                Assert.DoesNotContain("After1441", list);

                // A stopover without second legs shows no results; a fare without its link opens nothing.
                exres.NonDirectRes[0].From_airport_transfer = null;
                // A fare amount is set while there are no second legs, so the fares button shows a
                // price with no link behind it.
                exres.NonDirectRes[0].FromTransferInfo = new PriceInfo { Amount = 100, Currency = "USD" };
                s.Host.OnUi(() => App.Nav.PushAsync(new ResultPage(ResultMode.FromTransfer, exres, "FRA", sp, first, null)));
                Assert.Contains("No results", s.Run("help"));
                string fares = s.Run("tap Commercial");
                Assert.Contains("[Commercial fares from 100 USD]", fares);
                Assert.DoesNotContain("[error]", fares);
            }
        }
    }
}
