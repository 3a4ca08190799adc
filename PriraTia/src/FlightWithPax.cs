using System;

namespace PriraTia
{
    /// <summary>
    /// A favourite: the flight, the passengers it was saved for and when its seat data was read.
    /// </summary>
    public class FlightWithPax
    {
        public Flight Item { get; set; }
        public int Pax { get; set; }
        public DateTime InfoTime { get; set; }
    }
}
