using System.Collections.Generic;

namespace PriraTia
{
    /// <summary>
    /// Flights through one stopover: first legs to it, second legs from it, their fares and the
    /// counts of green, yellow and red first legs.
    /// </summary>
    public class NonDirectResult
    {
        public string Transfer { get; set; }
        public List<Flight> To_airport_transfer { get; set; }
        public List<Flight> From_airport_transfer { get; set; }
        public PriceInfo ToTransferInfo { get; set; }
        public PriceInfo FromTransferInfo { get; set; }
        public int GreenCount { get; set; }
        public int YellowCount { get; set; }
        public int RedCount { get; set; }
    }
}
