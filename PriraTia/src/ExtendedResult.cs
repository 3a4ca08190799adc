using System.Collections.Generic;

namespace PriraTia
{
    /// <summary>
    /// Answer of the extended search: direct flights with their fare, and the stopover cities
    /// with the transfer results found so far.
    /// </summary>
    public class ExtendedResult
    {
        public string Alert { get; set; }
        public List<Flight> DirectRes { get; set; }
        public PriceInfo DirectInfo { get; set; }
        public List<TransferPoint> TransferPoints { get; set; }
        public List<TransferPoint> ResultTransferPoints { get; set; }
        public List<NonDirectResult> NonDirectRes { get; set; }
    }
}
