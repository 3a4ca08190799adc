using System;
using System.Collections.Generic;
using System.Linq;
using Plugin.Settings;
using Xunit;

namespace PriraTia.Tests
{
    // Favourites added on details and result rows, listed on tab 1, refreshed by a tap.
    public class FavouritesTests
    {
        /// <summary>
        /// Settings are written before Start so the started app reads this airline and permit.
        /// </summary>
        internal static HostSession Session(string ac = "AY", string permit = "AY-BA-LH-SU")
        {
            var s = new HostSession();
            CrossSettings.Current.AddOrUpdateValue("userac", ac);
            CrossSettings.Current.AddOrUpdateValue("userpermit", permit);
            s.Start();
            return s;
        }

        internal static string Search(HostSession s, string from, string to, string date = "2030-05-06")
        {
            // Each point is typed into tbOrigin0 after focusing its own field, and pick 0 takes
            // the first match. The default date is the Monday the timetable tests use.
            return s.Run("tab 0", "focus tbOrigin", "type tbOrigin0 " + from, "pick 0", "focus tbDestination", "type tbOrigin0 " + to, "pick 0", "date " + date, "tap SEARCH");
        }

        /// <summary>
        /// Single throws unless exactly one listed row, a line starting with #, holds the name, so
        /// names must differ on a screen.
        /// </summary>
        static string Row(string screen, string name) => screen.Split('\n').Single(l => l.StartsWith("#") && l.Contains(name));

        /// <summary>
        /// InfoTime lies minutesOld in the past and sets the age of the seat figures. Seats are a
        /// class letter plus a count, split on spaces.
        /// </summary>
        static FlightWithPax Fav(string name, string number, DateTime dep, int minutesOld, string seats = "Y9", int? listed = null)
        {
            return new FlightWithPax
            {
                Pax = 1, InfoTime = DateTime.Now.AddMinutes(-minutesOld),
                Item = new Flight { MarketingCarrier = "SU", MarketingName = name, FlightNumber = number, Origin = "SVO", Destination = "LHR",
                    DepartureDateTime = dep, ArrivalDateTime = dep.AddMinutes(250), Duration = 250, NumSeatsForBookingClass = seats.Split(' '), CntSAPassenger = listed }
            };
        }

        [Fact]
        public void StarAndSwipeAddFavouritesThatTheTabListsOpensAndKeepsAfterARestart()
        {
            using (var s = Session())
            {
                Search(s, "mos", "lon");
                // The star on the details and a right swipe on result row 1 each add one, which
                // gives the two Add favorite events.
                Assert.Contains("[btFavSwitch favon.png]", s.Run("pick 0", "tap btFavSwitch"));
                Assert.Contains("Flight set as your favorite!", s.Run("back", "swipe 1 right"));
                string tab = s.Run("yes", "back", "tab 1");
                Assert.Contains("-- 06 May, 2030", tab);
                Assert.Contains("#0 Aeroflot  10:05", tab);
                Assert.Contains("#1 Aeroflot  18:30", tab);
                Assert.DoesNotContain("?", tab);
                Assert.Equal(2, s.Events("Add favorite"));

                string details = s.Run("pick 1");
                Assert.Contains("SU 2582", details);
                Assert.DoesNotContain("[SELECT FLIGHT]", details);
                Assert.DoesNotContain("[NEW SEARCH]", details);

                // A second Start models a restart: the list must come back from settings.
                s.Start();
                tab = s.Run("tab 1");
                Assert.Contains("#0 Aeroflot  10:05", tab);
                Assert.Contains("#1 Aeroflot  18:30", tab);
            }
        }

        [Fact]
        public void SeatFiguresShowWhileFreshAndAQuestionMarkOnceStaleUntilATapRefreshesThem()
        {
            using (var s = Session())
            {
                // Now is cut to the minute and serves as the base for the near departures below.
                var now = DateTime.Now.Date.AddHours(DateTime.Now.Hour).AddMinutes(DateTime.Now.Minute);
                s.Host.OnUi(() => App.FavouritesList = new List<FlightWithPax>
                {
                    Fav("Aeroflot", "2578", new DateTime(2030, 5, 6, 10, 5, 0), 20),
                    Fav("Business", "1", new DateTime(2030, 5, 7, 12, 0, 0), 14, "J4 C2 Y9 B3", 2),
                    Fav("Four", "2", new DateTime(2030, 5, 7, 13, 0, 0), 0, "Y4"),
                    Fav("Three", "3", new DateTime(2030, 5, 7, 14, 0, 0), 0, "J1 Y3", 1),
                    Fav("Overbooked", "4", new DateTime(2030, 5, 7, 15, 0, 0), 0, "Y1", 3),
                    Fav("Soon", "5", now.AddHours(20), 10),
                    Fav("Later", "6", now.AddHours(30), 10),
                    Fav("Departed", "7", now.AddHours(-2), 0),
                    Fav("LongGone", "8", now.AddHours(-25), 0)
                });
                string tab = s.Run("tab 1");
                Assert.Contains("-- 07 May, 2030", tab);
                // Age and nearness decide staleness. On a far flight, 20 minutes old shows ? while
                // 14 does not. Ten minutes is stale 20 hours before departure but fresh 30 hours
                // before.
                Assert.Contains("  ?  (swipe", Row(tab, "Aeroflot"));
                // The figures fit best business plus best economy minus listed staff: J4 C2 Y9 B3
                // with 2 listed gives 4+9-2=11, J1 Y3 with 1 listed gives 3, and Y1 with 3 listed
                // shows 0, not -2.
                Assert.Contains("  11+  (swipe", Row(tab, "Business"));
                Assert.Contains("  4+  (swipe", Row(tab, "Four"));
                Assert.Contains("  3  (swipe", Row(tab, "Three"));
                Assert.Contains("  0  (swipe", Row(tab, "Overbooked"));
                Assert.Contains("  ?  (swipe", Row(tab, "Soon"));
                Assert.Contains("  9+  (swipe", Row(tab, "Later"));
                // A flight that left 2 hours ago stays listed with ?, while one gone 25 hours is
                // dropped.
                Assert.Contains("  ?  (swipe", Row(tab, "Departed"));
                Assert.DoesNotContain("LongGone", tab);

                // The row's first token, its #index, is what pick takes. Opening the details
                // refreshes the figures, so the row loses its ? on return.
                Assert.Contains("SU 2578", s.Run("pick " + Row(tab, "Aeroflot").Split(' ')[0]));
                Assert.DoesNotContain("?", Row(s.Run("back"), "Aeroflot"));
            }
        }

        [Fact]
        public void AFlightTheServerDoesNotKnowIsToldAndSwipesOrTheStarRemoveFavouritesAndSaveTheRest()
        {
            using (var s = Session())
            {
                s.Host.OnUi(() => App.FavouritesList = new List<FlightWithPax>
                {
                    Fav("Aeroflot", "2578", new DateTime(2030, 5, 6, 10, 5, 0), 0),
                    Fav("Aeroflot", "2582", new DateTime(2030, 5, 6, 18, 30, 0), 0),
                    Fav("Ghost", "2582", new DateTime(2030, 5, 7, 18, 30, 0), 0)
                });
                Assert.Contains("Flight not found", s.Run("tab 1", "pick 2"));
                string tab = s.Run("yes", "swipe 2 left");
                Assert.DoesNotContain("Ghost", tab);
                Assert.Contains("#1 Aeroflot  18:30", tab);
                Assert.DoesNotContain("2030-05-07", CrossSettings.Current.GetValueOrDefault("userfavourites"));

                Search(s, "mos", "lon");
                // A right swipe on a row that is already a favourite removes it, and the star on
                // the details removes the other.
                Assert.Contains("Flight unset as your favorite.", s.Run("swipe 1 right"));
                Assert.Contains("[btFavSwitch favoff.png]", s.Run("yes", "pick 0", "tap btFavSwitch"));
                Assert.Empty(App.FavouritesList);
                Assert.Equal("[]", CrossSettings.Current.GetValueOrDefault("userfavourites"));
                // Three removals: the left swipe, the right swipe and the star.
                Assert.Equal(3, s.Events("Remove favorite"));
            }
        }
    }
}
