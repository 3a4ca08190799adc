using System;
using System.Collections.Generic;
using PriraTia;
using Xunit;

namespace PriraTia.Tests
{
    public class SomeFunctionsTests
    {
        [Fact]
        public void NamesAndTimesReadAsTheTitlesAndRowsShowThem()
        {
            Assert.Equal("CDG", SomeFunctions.GetShortLocation("CDG", "Paris"));
            Assert.Equal("Paris", SomeFunctions.GetShortLocation("", "Paris"));
            Assert.Equal("Paris, France", SomeFunctions.GetNameWithoutCode("Paris, France (CDG)"));
            Assert.Equal("Paris, France", SomeFunctions.GetNameWithoutCode("Paris, France"));
            Assert.Equal("02h 15m", SomeFunctions.GetTimeAsHM2(135));
            Assert.Equal("00h 05m", SomeFunctions.GetTimeAsHM2(5));
        }
    }
}
