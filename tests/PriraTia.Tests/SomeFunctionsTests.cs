/*
 * Unit checks of the SomeFunctions helpers without the host: short location and name text,
 * hour-minute text, flight identity in the favourites, finding a list flight from its row, and
 * removing and serializing favourites. Tests set App.FavouritesList directly; it is static state,
 * so the assembly attribute runs the tests one at a time.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using PriraTia;
using Xunit;

// App's state is static and the host runs one app at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PriraTia.Tests
{
    public class SomeFunctionsTests
    {
        /// <summary>
        /// Flights built here differ only by number and by the minute of a 10:00 departure on
        /// 2030-05-01.
        /// </summary>
        static Flight NewFlight(string number, int minute)
        {
            return new Flight { MarketingCarrier = "LH", FlightNumber = number, DepartureDateTime = new DateTime(2030, 5, 1, 10, minute, 0) };
        }

        [Fact]
        public void NamesAndTimesReadAsTheTitlesAndRowsShowThem()
        {
            // The code is used when present; an empty code falls back to the name.
            Assert.Equal("CDG", SomeFunctions.GetShortLocation("CDG", "Paris"));
            Assert.Equal("Paris", SomeFunctions.GetShortLocation("", "Paris"));
            Assert.Equal("Paris, France", SomeFunctions.GetNameWithoutCode("Paris, France (CDG)"));
            Assert.Equal("Paris, France", SomeFunctions.GetNameWithoutCode("Paris, France"));
            // 135 minutes gives 2 h and 15 m, and both parts are padded to two digits.
            Assert.Equal("02h 15m", SomeFunctions.GetTimeAsHM2(135));
            Assert.Equal("00h 05m", SomeFunctions.GetTimeAsHM2(5));
        }

        [Fact]
        public void AFlightIsTheSameByCarrierNumberAndDeparture()
        {
            App.FavouritesList = new List<FlightWithPax> { new FlightWithPax { Item = NewFlight("100", 30), Pax = 2 } };
            // A match needs carrier, number and departure all equal; minute 31 or number 101
            // misses.
            Assert.True(SomeFunctions.FlightInFavourites(NewFlight("100", 30)));
            Assert.False(SomeFunctions.FlightInFavourites(NewFlight("100", 31)));
            Assert.False(SomeFunctions.FlightInFavourites(NewFlight("101", 30)));

            var row = new FlightXAML { MarketingCarrier = "LH", FlightNumber = "101", DepartureDT = new DateTime(2030, 5, 1, 10, 30, 0) };
            // The row's AutomationId is carrier|number|departure to the minute, the same text
            // FlightInFavByStr looks up.
            Assert.Equal("LH|101|2030-05-01 10:30", row.AutomationId);
            var list = new List<Flight> { NewFlight("100", 30), NewFlight("101", 30) };
            // The lookup returns the list's own instance, not a copy.
            Assert.Same(list[1], SomeFunctions.GetFlightFromXAMLList(list, row));
            Assert.Equal(2, SomeFunctions.FlightInFavByStr("LH|100|2030-05-01 10:30").Pax);
        }

        [Fact]
        public void RemovingAFavouriteGivesANewListAndTheTextReadsBack()
        {
            var kept = new FlightWithPax { Item = NewFlight("200", 0), Pax = 3, InfoTime = new DateTime(2030, 4, 30, 8, 0, 0) };
            App.FavouritesList = new List<FlightWithPax> { new FlightWithPax { Item = NewFlight("100", 30) }, kept };
            var old = App.FavouritesList;
            // Removal matches a new instance by value and returns a new list, leaving the old one
            // with both entries.
            App.FavouritesList = SomeFunctions.RemoveFromList(new FlightWithPax { Item = NewFlight("100", 30) });
            Assert.Equal(2, old.Count);
            // The text round trip keeps both InfoTime and the departure time.
            var back = JsonConvert.DeserializeObject<List<FlightWithPax>>(SomeFunctions.GetFavouritesString());
            Assert.Equal("200", Assert.Single(back).Item.FlightNumber);
            Assert.Equal(kept.InfoTime, back[0].InfoTime);
            Assert.Equal(kept.Item.DepartureDateTime, back[0].Item.DepartureDateTime);
        }
    }
}
